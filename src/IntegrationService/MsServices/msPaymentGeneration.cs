/*
 * Client for the payment generation service. Every method passes its model to the inherited
 * Post<T> and gets back a typed list, never a raw string; GetPhoneModel alone sends a null payload
 * because it takes no input. GetPaymentFileDetails, GetPaymentStatus and UpdateFilePaymentStatus
 * share GetpaymentFileDetailsModel as both input and list element.
 */
using System.Collections.Generic;
using SelsaNor_ModelLayer;

namespace IntegrationService.MsServices
{
    public class msPaymentGeneration : BaseServices
    {
        /// <summary>
        /// The service root and controller path are joined by plain concatenation, with no
        /// separator handling.
        /// </summary>
        public msPaymentGeneration() : base(Config.PaymentGenerationServiceURL + "/api/PaymentGeneration/")
        {
        }

        /// <summary>
        /// The action string is spelled exactly as the method name, so renaming the method alone
        /// leaves the called action unchanged.
        /// </summary>
        public List<CustomerPaymentTypeModel> AddPAymentFileDetails(CustomerPaymentTypeModel obj)
        {
            return Post<List<CustomerPaymentTypeModel>>("AddPAymentFileDetails", obj);
        }

        public List<CustomerPaymentTypeModel> GetCustomerPaymentType(CustomerPaymentTypeModel obj)
        {
            return Post<List<CustomerPaymentTypeModel>>("GetCustomerPaymentType", obj);
        }

        public List<DownlaodExcelFileModel> GetPaymentDetails(DownlaodExcelFileModel obj)
        {
            return Post<List<DownlaodExcelFileModel>>("GetPaymentDetails", obj);
        }

        public List<GetpaymentFileDetailsModel> GetPaymentFileDetails(GetpaymentFileDetailsModel obj)
        {
            return Post<List<GetpaymentFileDetailsModel>>("GetPaymentFileDetails", obj);
        }

        public List<GetpaymentFileDetailsModel> GetPaymentStatus(GetpaymentFileDetailsModel obj)
        {
            return Post<List<GetpaymentFileDetailsModel>>("GetPaymentStatus", obj);
        }

        public List<CustomerPaymentTypeModel> GetPaymentTypes(CustomerPaymentTypeModel obj)
        {
            return Post<List<CustomerPaymentTypeModel>>("GetPaymentTypes", obj);
        }

        public List<PhoneModel> GetPhoneModel()
        {
            return Post<List<PhoneModel>>("GetPhoneModel", null);
        }

        public List<GetpaymentFileDetailsModel> UpdateFilePaymentStatus(GetpaymentFileDetailsModel obj)
        {
            return Post<List<GetpaymentFileDetailsModel>>("UpdateFilePaymentStatus", obj);
        }
    }
}
