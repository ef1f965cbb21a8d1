/*
 * Exposes the warehouse operations of the partial channel class: reinspection lookup, the
 * warehouse order search, order status updates, return to seller and the warehouse user login
 * check. Most methods create a new service client per call and return its result unchanged. The
 * search instead turns the JSON text from GetWarehouseData into a DataTable and then into a list
 * of Warehouse objects.
 */
using SelsaNor_ModelLayer;
using IntegrationService.MsServices;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;

namespace BussinessLayer.Channels
{
    public partial class blSelsaNor_Warehouse : BussinessLayer.IChannel.ISelsaNorWarehouse
    {
        public object ReinspectionIMEIDetails(object headers, dynamic obj)
        {
            msTransaction_MS transaction = new msTransaction_MS();
            // When the flag is true, IMEI and serial number are set to null on the caller's own
            // object, so the service gets neither identifier and the caller sees the change too.
            if (Convert.ToBoolean(obj.IsFMIPStolenNeeded))
            {
                obj.IMEI = null;
                obj.SerialNumber = null;
            }
            return transaction.ReinspectionIMEIDetails(headers, obj);
        }
        public List<Warehouse> SearchOrderDetailsForWarehouse(dynamic obj)
        {
            List<Warehouse> orderdetails = new List<Warehouse>();
            dynamic result = null;
            if (result == null || result == "[]")
            {
                try
                {
                    result = GetWarehouseData();
                    orderdetails = ObjectToDatable.DataTableToList<Warehouse>(JsonConvert.DeserializeObject<DataTable>(result));
                }
                catch (Exception ex)
                {
                    loger.LogMessage("BusinessLayer:blCellDe_Warehouse, Method : SearchOrderDetailsForWarehouse, Exception : " + ex.Message, FileLogger.MessageType.Error);
                    // A bare throw rethrows after logging and keeps the original stack trace for
                    // the caller.
                    throw;
                }
            }
            else
            {
                orderdetails = ObjectToDatable.DataTableToList<Warehouse>(JsonConvert.DeserializeObject<DataTable>(result));
            }
            return orderdetails;
        }
        public dynamic UpdateOrderDetailStatus(dynamic obj)
        {
            msTransaction_MS transaction = new msTransaction_MS();
            return transaction.UpdateOrderDetailStatus(obj);
        }
        public object ReturnToSeller(dynamic obj)
        {
            msTransaction_MS transaction = new msTransaction_MS();
            return transaction.ReturnToSeller(obj);
        }
        public object WarehouseUserLoginCheck(dynamic obj)
        {
            msEnterprisesConfiguration login = new msEnterprisesConfiguration();
            return login.WarehouseUserLoginCheck(obj);
        }
    }
}
