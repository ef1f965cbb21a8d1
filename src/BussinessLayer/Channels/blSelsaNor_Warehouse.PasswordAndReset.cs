/*
 * Passes warehouse requests to service clients, creating a new client on each call. Resetting a
 * password also parses the service's JSON reply, decrypts the returned password and mails it
 * through SendPasswordMail before returning the reply text.
 */
using System;
using BussinessLayer.IChannel;
using SelsaNor_ModelLayer;
using Newtonsoft.Json;
using System.Security.Cryptography;
using FileLogger;
using IntegrationService.MsServices;


namespace BussinessLayer.Channels
{
    public partial class blSelsaNor_Warehouse : ISelsaNorWarehouse
    {
        public object ResetWarehousePassword(dynamic obj)
        {
            msEnterprisesConfiguration dbObj = new msEnterprisesConfiguration();
            dynamic result = dbObj.ResetWarehousePassword(obj);
            // Without a target type the reply becomes a dynamic JSON object, so the fields below
            // are read by name.
            dynamic returnObj = JsonConvert.DeserializeObject(result);

            ResetPasswordModel objResetPasswordModel = new ResetPasswordModel();

            objResetPasswordModel.EmailAddress = returnObj.EmailAddress;
            objResetPasswordModel.UserName = returnObj.UserName;
            // The reply carries the password encrypted; it is decrypted before it goes into the
            // mail model.
            objResetPasswordModel.Password = CryptoLib.Crypto.DecryptString(System.Convert.ToString(returnObj.Password));
            // This flag comes from the incoming request, not from the service reply.
            objResetPasswordModel.IsResendButtonClicked = System.Convert.ToBoolean(obj.IsResendButtonClicked);

            SendPasswordMail(objResetPasswordModel);

            // The caller gets the service's raw reply string, not the model.
            return result;
        }

        public dynamic GetWarehouseData()
        {
            msEnterprisesConfiguration dbObj = new msEnterprisesConfiguration();
            return dbObj.GetWarehouseData();

        }

        public dynamic WarehouseResetDevice(dynamic obj)
        {
            msTransaction_MS dbObj = new msTransaction_MS();

            // The service's reply is returned as is.
            return  (dbObj.WarehouseResetDevice(obj));
            
        }

        public dynamic WarehouseDeviceReInspection(dynamic obj)
        {
            msTransaction_MS dbObj = new msTransaction_MS();

            return (dbObj.WarehouseDeviceReInspection(obj));

        }
    }
}
