/*
 * Part of the channel class that passes partner, device-tracking, grading, pricing, image and
 * due-diligence requests to service objects. Every forwarding method creates a new service object
 * for each call and hands it the caller's dynamic argument unchanged, so no state is shared
 * between calls. Only the IMEI duplicate check does work of its own: it parses the service's JSON
 * reply and turns the first row into a validation result.
 */
using System.Data;
using IntegrationService.MsServices;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SelsaNor_ModelLayer;
using System.Net.Http;


namespace BussinessLayer.Channels
{
    public partial class blCellDe_Common : IChannel.ICellDe_Common
    {
        /// <summary>
        /// The forwarding methods below all follow this pattern, and their results are returned
        /// exactly as the service produced them.
        /// </summary>
        public object GetPartnerDetail(dynamic obj)
        {
            msEnterprisesConfiguration enterprise = new msEnterprisesConfiguration();
            return enterprise.GetPartnerDetail(obj);
        }

        public object getTrackIP(dynamic obj)
        {
            msDeviceMaster msDevice = new msDeviceMaster();
            return msDevice.getTrackIP(obj);
        }

        public object GetMcheckPhoneGradingDetail(dynamic obj)
        {
            msEnterprisesConfiguration enterprise = new msEnterprisesConfiguration();
            return enterprise.GetMcheckPhoneGradingDetail(obj);
        }

        public object GetMcheckMapTestResult(dynamic obj)
        {
            msTransaction_MS transaction_MS = new msTransaction_MS();
            return transaction_MS.GetMcheckMapTestResult(obj);
        }

        public object GetMcheckDefaultPricing(dynamic obj)
        {
            msEnterprisesConfiguration enterprise = new msEnterprisesConfiguration();
            return enterprise.GetMcheckDefaultPricing(obj);
        }

        public object GetDeviceImage(dynamic obj)
        {
            msDeviceMaster msDevice = new msDeviceMaster();
            return msDevice.GetDeviceImage(obj);
        }

        /// <summary>
        /// Unlike its neighbours, this method returns the service's reply as a string.
        /// </summary>
        public string GetApplicationDetailsduediligence(dynamic obj)
        {
            msEnterprisesConfiguration enterprise = new msEnterprisesConfiguration();
            return enterprise.GetApplicationDetailsduediligence(obj);
        }

        public object GetApplicationDuediligenceConstraints(dynamic obj)
        {
            msDeviceMaster msDevice = new msDeviceMaster();
            return msDevice.GetApplicationDuediligenceConstraints(obj);
        }


        public object SETDuediligenceMaster(dynamic obj)
        {
            msEnterprisesConfiguration enterprise = new msEnterprisesConfiguration();
            return enterprise.SETDuediligenceMaster(obj);
        }

        public ValidateResult IMEIDuplicateValidate(dynamic obj)
        {
            ValidateResult result = new ValidateResult();
            msTransaction_MS transaction_MS = new msTransaction_MS();
            string response = transaction_MS.IMEIDuplicateValidate(obj);
            // The reply is expected to be a JSON array of row objects, which becomes a table with
            // one column per property.
            DataTable table = JsonConvert.DeserializeObject<DataTable>(response);
            IMEIDuplicacyModel orderDetail = new IMEIDuplicacyModel();
            // Only the first row is mapped, and any further rows are ignored. With no rows, the
            // result keeps no order detail.
            if (table.Rows.Count > 0)
            {
                result.OrderDetail = ObjectToDatable.ToObject<IMEIDuplicacyModel>(table.Rows[0]);                
                orderDetail = result.OrderDetail;
            }

            // A negative day count marks the IMEI as a blocking duplicate. For example,
            // RemainingDays = -1 copies the row's message into the result, while 0 or more leaves
            // the result as constructed.
            if (orderDetail != null && orderDetail.RemainingDays < 0)
            {
                result.IsValid = false;
                result.ErrorMessage = orderDetail.ErrorMessage;
            }
            return result;
        }
    }
}
