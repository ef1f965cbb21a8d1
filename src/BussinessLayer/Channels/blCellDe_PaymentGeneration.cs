using System;
using System.Collections.Generic;
using FileLogger;
using SelsaNor_ModelLayer;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Net.Mime;
using IntegrationService.MsServices;
namespace BussinessLayer.Channels
{
    public class blCellDe_PaymentGeneration
    {
        private FileLogger.FileLogger logger = FileLogger.FileLogger.SingleInstance;
        public List<CustomerPaymentTypeModel> GetCustomerPaymentType(CustomerPaymentTypeModel obj)
        {
            msPaymentGeneration lblCellDe_PaymentGeneration = new msPaymentGeneration();
            return lblCellDe_PaymentGeneration.GetCustomerPaymentType(obj) as List<CustomerPaymentTypeModel>;
        }

        public List<CustomerPaymentTypeModel> AddPAymentFileDetails(CustomerPaymentTypeModel obj)
        {
            try
            {
                logger.LogMessage("**********************API:blCellDe_PaymentGeneration , AddPAymentFileDetails Start  ****************** ", MessageType.Informational);

                msPaymentGeneration lblCellDe_PaymentGeneration = new msPaymentGeneration();
                blSelsaNor_VATForm blSelsaNor_VATForm = new blSelsaNor_VATForm();
                List<CustomerPaymentTypeModel> lstObj = lblCellDe_PaymentGeneration.AddPAymentFileDetails(obj) as List<CustomerPaymentTypeModel>;

                logger.LogMessage("**********************API:blCellDe_PaymentGeneration , AddPAymentFileDetails End  ****************** ", MessageType.Informational);
                return lstObj;
            }
            catch (Exception ex)
            {
                logger.LogMessage("blCellDe_Common, Method: blCellDe_PaymentGeneration, AddPAymentFileDetails, Exception: " + ex.Message, MessageType.Error);
                return null;
            }
        }
        public List<DownlaodExcelFileModel> GetPaymentDetails(DownlaodExcelFileModel obj)
        {
            msPaymentGeneration lblCellDe_PaymentGeneration = new msPaymentGeneration();
            return lblCellDe_PaymentGeneration.GetPaymentDetails(obj) as List<DownlaodExcelFileModel>;
        }
        public List<GetpaymentFileDetailsModel> GetPaymentFileDetails(GetpaymentFileDetailsModel obj)
        {
            msPaymentGeneration lblCellDe_PaymentGeneration = new msPaymentGeneration();
            return lblCellDe_PaymentGeneration.GetPaymentFileDetails(obj) as List<GetpaymentFileDetailsModel>;
        }
        public List<GetpaymentFileDetailsModel> GetPaymentStatus(GetpaymentFileDetailsModel obj)
        {
            msPaymentGeneration lblCellDe_PaymentGeneration = new msPaymentGeneration();
            return lblCellDe_PaymentGeneration.GetPaymentStatus(obj) as List<GetpaymentFileDetailsModel>;
        }
        public List<GetpaymentFileDetailsModel> UpdateFilePaymentStatus(GetpaymentFileDetailsModel obj)
        {
            msPaymentGeneration lblCellDe_PaymentGeneration = new msPaymentGeneration();
            return lblCellDe_PaymentGeneration.UpdateFilePaymentStatus(obj) as List<GetpaymentFileDetailsModel>;
        }
        public List<CustomerPaymentTypeModel> GetPaymentTypes(CustomerPaymentTypeModel obj)
        {
            msPaymentGeneration lblCellDe_PaymentGeneration = new msPaymentGeneration();
            return lblCellDe_PaymentGeneration.GetPaymentTypes(obj) as List<CustomerPaymentTypeModel>;
        }
        public List<PhoneModel> GetPhoneModel()
        {
            msPaymentGeneration lblCellDe_PaymentGeneration = new msPaymentGeneration();
            return lblCellDe_PaymentGeneration.GetPhoneModel() as List<PhoneModel>;
        }
    }

}
