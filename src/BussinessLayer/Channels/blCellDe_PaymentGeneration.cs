/*
 * Passes payment-generation requests to a new msPaymentGeneration instance for each call and
 * returns its list unchanged. Calls share no state except the logger field, so they can run in any
 * order. Only AddPAymentFileDetails logs and catches exceptions. In every other method, any
 * exception thrown by msPaymentGeneration goes straight to the caller.
 */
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
        /// <summary>
        /// The logger instance comes from FileLogger.SingleInstance, and only AddPAymentFileDetails
        /// uses it.
        /// </summary>
        private FileLogger.FileLogger logger = FileLogger.FileLogger.SingleInstance;
        public List<CustomerPaymentTypeModel> GetCustomerPaymentType(CustomerPaymentTypeModel obj)
        {
            msPaymentGeneration objPaymentGeneration = new msPaymentGeneration();
            return objPaymentGeneration.GetCustomerPaymentType(obj);
        }

        /// <summary>
        /// Start and end markers bracket the call. If the log has a start entry followed by an
        /// error entry instead of an end entry, msPaymentGeneration threw partway through.
        /// </summary>
        public List<CustomerPaymentTypeModel> AddPAymentFileDetails(CustomerPaymentTypeModel obj)
        {
            try
            {
                logger.LogMessage("**********************API:blCellDe_PaymentGeneration , AddPAymentFileDetails Start  ****************** ", MessageType.Informational);

                msPaymentGeneration objPaymentGeneration = new msPaymentGeneration();
                List<CustomerPaymentTypeModel> lstObj = objPaymentGeneration.AddPAymentFileDetails(obj);

                logger.LogMessage("**********************API:blCellDe_PaymentGeneration , AddPAymentFileDetails End  ****************** ", MessageType.Informational);
                return lstObj;
            }
            catch (Exception ex)
            {
                logger.LogMessage("blCellDe_Common, Method: blCellDe_PaymentGeneration, AddPAymentFileDetails, Exception: " + ex.Message, MessageType.Error);
                // On failure this returns null instead of throwing, so callers must check for null
                // before using the list. The exception message is only in the error log.
                return null;
            }
        }
        public List<DownlaodExcelFileModel> GetPaymentDetails(DownlaodExcelFileModel obj)
        {
            msPaymentGeneration objPaymentGeneration = new msPaymentGeneration();
            return objPaymentGeneration.GetPaymentDetails(obj);
        }
        public List<GetpaymentFileDetailsModel> GetPaymentFileDetails(GetpaymentFileDetailsModel obj)
        {
            msPaymentGeneration objPaymentGeneration = new msPaymentGeneration();
            return objPaymentGeneration.GetPaymentFileDetails(obj);
        }
        public List<GetpaymentFileDetailsModel> GetPaymentStatus(GetpaymentFileDetailsModel obj)
        {
            msPaymentGeneration objPaymentGeneration = new msPaymentGeneration();
            return objPaymentGeneration.GetPaymentStatus(obj);
        }
        /// <summary>
        /// The model is passed through unchanged, so any status it carries is read by
        /// msPaymentGeneration, not here.
        /// </summary>
        public List<GetpaymentFileDetailsModel> UpdateFilePaymentStatus(GetpaymentFileDetailsModel obj)
        {
            msPaymentGeneration objPaymentGeneration = new msPaymentGeneration();
            return objPaymentGeneration.UpdateFilePaymentStatus(obj);
        }
        public List<CustomerPaymentTypeModel> GetPaymentTypes(CustomerPaymentTypeModel obj)
        {
            msPaymentGeneration objPaymentGeneration = new msPaymentGeneration();
            return objPaymentGeneration.GetPaymentTypes(obj);
        }
        /// <summary>
        /// This is the only method that takes no input model. The phone model list comes entirely
        /// from msPaymentGeneration.
        /// </summary>
        public List<PhoneModel> GetPhoneModel()
        {
            msPaymentGeneration objPaymentGeneration = new msPaymentGeneration();
            return objPaymentGeneration.GetPhoneModel();
        }
    }

}
