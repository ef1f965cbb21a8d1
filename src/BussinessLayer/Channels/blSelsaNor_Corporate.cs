/*
 * Combines responses from three service clients into a single corporate-channel API: an
 * msTransaction_MS, an msEnterprisesConfiguration or an msDeviceMaster. Most methods pass their
 * argument to one client and return its reply unchanged. AddCustomer, GetCustomerDetails,
 * GetQuoteValue, GetQuoteHistory, GetInspectionHistory and GetInspectionResultDetails instead
 * deserialize JSON from two or three services and merge it with LINQ joins into lists of anonymous
 * objects. The class has no fields and every method builds its own clients, so no state is shared
 * between calls. The one required call order is inside AddCustomer: the customer is created in the
 * transaction service first, and only then are user details stored with the new ID.
 */
using BussinessLayer.IChannel;
using SelsaNor_ModelLayer;
using IntegrationService.MsServices;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BussinessLayer.Channels
{
    /// <summary>
    /// Implements ISelsaNor_Corporate and holds no fields, so calls can run in any order and on any
    /// instance without affecting each other.
    /// </summary>
    public class blSelsaNor_Corporate : ISelsaNor_Corporate
    {
        /// <summary>
        /// Returns the AddCustomerUserDetails reply when the transaction service reports the
        /// customer as added; otherwise it returns the raw transaction reply, so callers receive
        /// two different response shapes.
        /// </summary>
        public object AddCustomer(OnlineCustomerRequestModal obj)
        {
            msTransaction_MS _msTransaction_MS = new msTransaction_MS();
            var response = _msTransaction_MS.AddCustomer(obj);
            // The reply is read as a DataTable whose first row carries a status in its third
            // column and the new customer ID in its fourth; an empty table makes the Rows[0]
            // access below throw.
            System.Data.DataTable DataResponse = JsonConvert.DeserializeObject<System.Data.DataTable>(response);
            
            // The comparison is exact and case-sensitive, so any status text other than "Added"
            // skips the user-details step.
            if (DataResponse.Rows[0].ItemArray[2].ToString() == "Added")
            {
                msEnterprisesConfiguration _msEnterprisesConfiguration = new msEnterprisesConfiguration();
                // The ID must be copied onto obj before the next call so that the user-details
                // record is tied to the customer just created.
                obj.CustomerID = Convert.ToInt32(DataResponse.Rows[0].ItemArray[3]);
                response = _msEnterprisesConfiguration.AddCustomerUserDetails(obj);
            }
            return response;
        }
        /// <summary>
        /// Builds one row per customer present in both services, enriched with its country name.
        /// </summary>
        public object GetCustomerDetails(dynamic obj)
        {
            msEnterprisesConfiguration _msEnterprisesConfiguration = new msEnterprisesConfiguration();

            var response = _msEnterprisesConfiguration.GetCustomerDetails(obj);

            // Enterprise-side records carry the partner, store, supervisor and currency fields
            // that the transaction-side customer list lacks.
            List<CustomerModel> Master = JsonConvert.DeserializeObject<List<CustomerModel>>(response);

            msTransaction_MS _msTransaction_MS = new msTransaction_MS();

            var Customers = _msTransaction_MS.GetCustomerDetails(obj);

            List<CustomerModel> CustomerList = JsonConvert.DeserializeObject<List<CustomerModel>>(Customers);

            // The response variable is reused for the country list because the enterprise customer
            // JSON has already been parsed into Master.
            response = _msEnterprisesConfiguration.GetCountry(obj);
            List<CountryModel> Country = JsonConvert.DeserializeObject<List<CountryModel>>(response);
            
            // The first Join is inner, so a customer missing from either list is dropped, and
            // duplicate CustomerIDs yield one row per matching pair. The GroupJoin with
            // DefaultIfEmpty is a left join: customer 7 with CountryID 3 and no country 3 still
            // appears, with Country null.
            var item = CustomerList.Join(Master, e => e.CustomerID, f => f.CustomerID,
                    (e, f) => new { e, f })
                    .GroupJoin(Country, a => a.e.CountryID, w => w.CountryID,
                    (a, ej) => new { a.e, a.f, ej })
                    .SelectMany(a => a.ej.DefaultIfEmpty(), (a, w) => new {
                        a.e.CustomerID,
                        a.e.FirstName,
                        a.e.LastName,
                        a.e.EmailAddress,
                        a.e.ContactNumber,
                        a.e.Address1,
                        a.e.Address2,
                        a.e.Address3,
                        a.e.City,
                        a.e.PostCode,
                        a.f.QuoteQuantityLimit,
                        a.f.Supervisor_UserID,
                        a.f.StoreID,
                        a.f.EnterprisePartner,
                        a.f.EnterprisePartnerID,
                        a.f.EnterpriseID,
                        a.f.CurrencySymbol,
                        a.e.IsActive,
                        a.f.UserName,
                        a.e.CountryID,
                        a.f.CreateBy,
                        Country = w == null ? null : w.Country
                    }).ToList();
            return item;
            
        }
        /// <summary>
        /// Returned as the service sends it, without deserialization; the same holds for every
        /// single-call method below.
        /// </summary>
        public object GetPartnerDashboardData(dynamic obj)
        {
            msEnterprisesConfiguration _msEnterprisesConfiguration = new msEnterprisesConfiguration();
            return _msEnterprisesConfiguration.GetPartnerDashboardData(obj);
        }
        public object GetTransactionDashboardData(dynamic obj)
        {
            msTransaction_MS _msTransaction_MS = new msTransaction_MS();
            return _msTransaction_MS.GetTransactionDashboardData(obj);
          
        }
        public object AddCorporateEnterprise(dynamic obj)
        {
            msEnterprisesConfiguration _msEnterprisesConfiguration = new msEnterprisesConfiguration();

            return _msEnterprisesConfiguration.AddCorporateEnterprise(obj);
        }
        public object GetEnterprisePartnerDetails(dynamic obj)
        {
            msEnterprisesConfiguration _msEnterprisesConfiguration = new msEnterprisesConfiguration();
            return _msEnterprisesConfiguration.GetEnterprisePartnerDetails(obj);
        }
        public object AddEnterpriseMailSettings(dynamic obj)
        {
            msEnterprisesConfiguration _msEnterprisesConfiguration = new msEnterprisesConfiguration();
            return _msEnterprisesConfiguration.AddEnterpriseMailSettings(obj);
        }
        public object GetEnterpriseMailSettings(dynamic obj)
        {
            msEnterprisesConfiguration _msEnterprisesConfiguration = new msEnterprisesConfiguration();
            return _msEnterprisesConfiguration.GetEnterpriseMailSettings(obj);
        }
        public object GetPhoneModels()
        {
            msDeviceMaster _msDeviceMaster = new msDeviceMaster();

            return _msDeviceMaster.GetPhoneModels();
        }
        /// <summary>
        /// The quote-order, logistics and status methods that follow each forward obj to the
        /// transaction service and nothing else.
        /// </summary>
        public object QuoteOrderCompleteTransaction(dynamic obj)
        {
            msTransaction_MS _msTransaction_MS = new msTransaction_MS();

            return _msTransaction_MS.QuoteOrderCompleteTransaction(obj);
        }
        public object QuoteOrderConfirmComplete(dynamic obj)
        {

            msTransaction_MS _msTransaction_MS = new msTransaction_MS();

            return _msTransaction_MS.QuoteOrderConfirmComplete(obj);

        }
        public object LogisticTrackingNumber(dynamic obj)
        {
            msTransaction_MS _msTransaction_MS = new msTransaction_MS();

            return _msTransaction_MS.LogisticTrackingNumber(obj);

        }
        public object LogisticShipmentPickup(dynamic obj)
        {
            msTransaction_MS _msTransaction_MS = new msTransaction_MS();

            return _msTransaction_MS.LogisticShipmentPickup(obj);
        }
        public object LogisticShipmentTracking(dynamic obj)
        {
            msTransaction_MS _msTransaction_MS = new msTransaction_MS();

            return _msTransaction_MS.LogisticShipmentTracking(obj);
        }
        public object QuoteOrderTransact(dynamic obj)
        {
            msTransaction_MS _msTransaction_MS = new msTransaction_MS();

            return _msTransaction_MS.QuoteOrderTransact(obj);
        }
        /// <summary>
        /// Lists quotes whose partner name or customer first name contains the search text in
        /// obj.FirstName, adding partner and currency data to each quote.
        /// </summary>
        public object GetQuoteValue(dynamic obj)
        {
            msTransaction_MS _msTransaction_MS = new msTransaction_MS();
            var response = _msTransaction_MS.GetQuoteValue(obj);
            List<QuoteModel> Master = JsonConvert.DeserializeObject<List<QuoteModel>>(response);

            msEnterprisesConfiguration _msEnterprisesConfiguration = new msEnterprisesConfiguration();
            // This reuses the enterprise customer lookup, which supplies each customer's partner
            // name and currency symbol.
            var EnterprisePartner = _msEnterprisesConfiguration.GetCustomerDetails(obj);

            List<CustomerModel> EnterprisePartnerList = JsonConvert.DeserializeObject<List<CustomerModel>>(EnterprisePartner);
            // A second transaction client is created only to fetch customers; its response is used
            // for first names.
            msTransaction_MS _msTransactionCustomers = new msTransaction_MS();
            var Customers = _msTransactionCustomers.GetCustomerDetails(obj);
            List<CustomerModel> CustomerList = JsonConvert.DeserializeObject<List<CustomerModel>>(Customers);

            // Left join from enterprise records to transaction customers: an enterprise record
            // with no matching customer keeps a null FirstName. Distinct compares the anonymous
            // objects by all four values, so repeated identical pairs collapse into one.
            var CustomerEnterprise = EnterprisePartnerList.GroupJoin(CustomerList, e => e.CustomerID, f => f.CustomerID,
                    (e, ps) => new { e, ps })
                    .SelectMany(a => a.ps.DefaultIfEmpty(), (a, f) => new
                    {
                        CustomerID = a.e.CustomerID,
                        FirstName = f == null ? null : f.FirstName,
                        EnterprisePartner = a.e.EnterprisePartner,
                        CurrencySymbol = a.e.CurrencySymbol,
                    }
                    ).Distinct().ToList();

            // The filter value is read once and captured by the lambda below; it is dynamic, so
            // the Contains calls are bound at run time.
            var _FirstName = obj.FirstName.Value;
            // Inner join on CustomerID, so quotes for customers missing from CustomerEnterprise
            // are dropped. Contains on strings is ordinal and case-sensitive: "Ann" matches
            // "Annex" but not "Joanna". An empty search string keeps every joined quote.
            var result = Master.Join(CustomerEnterprise, e => e.CustomerID, f => f.CustomerID,
                    (e, f) => new { e, f })
                    .Where(a => (a.f.EnterprisePartner.Contains(_FirstName) || (a.f.FirstName != null && a.f.FirstName.Contains(_FirstName))))
                    .Select(a => new {
                        BasketID = a.e.BasketID,
                        OrderID = a.e.OrderID,
                        EnterprisePartnerID = a.e.EnterprisePartnerID,
                        EnterprisePartner = a.f.EnterprisePartner,
                        CustomerID = a.e.CustomerID,
                        StoreID = a.e.StoreID,
                        FirstName = a.f.FirstName,
                        OrderDate = a.e.OrderDate,
                        InspectedValue = a.e.InspectedValue,
                        Orderstatus = a.e.Orderstatus,
                        BasketOrderStatus = a.e.BasketOrderStatus,
                        CreatedDate = a.e.CreatedDate,
                        OrderStatusID = a.e.OrderStatusID,
                        BasketStatusID = a.e.BasketStatusID,
                        EnterpriseID = a.e.EnterpriseID,
                        QuotedValue = a.e.QuotedValue,
                        CurrencySymbol = a.f.CurrencySymbol,
                    })
                    .ToList();

            return result;
            
        }
        public object GetOrderStatus(dynamic obj)
        {
            msTransaction_MS _msTransaction_MS = new msTransaction_MS();

            return _msTransaction_MS.GetOrderStatus(obj);
        }
        public object GetBasketStatus(dynamic obj)
        {
            msTransaction_MS _msTransaction_MS = new msTransaction_MS();

            return _msTransaction_MS.GetBasketStatus(obj);
        }
        /// <summary>
        /// Pairs each quote-history row with its device from the phone model master list to produce
        /// a readable device name.
        /// </summary>
        public object GetQuoteHistory(dynamic obj)
        {
            msTransaction_MS _msTransaction_MS = new msTransaction_MS();
            var response = _msTransaction_MS.GetQuoteHistory(obj);

            List<QuoteHistoryModel> Master = JsonConvert.DeserializeObject<List<QuoteHistoryModel>>(response);


            msDeviceMaster _msDeviceMaster = new msDeviceMaster();

            var Devices = _msDeviceMaster.GetPhoneModels();

            // The device service wraps its list in an object whose Table property holds the rows.
            List<PhoneModel> DeviceList = JsonConvert.DeserializeObject<MasterPhoneModelList>(Devices).Table;



            // Inner join on SKUID, so history rows whose SKU is not in the device list are left
            // out. DeviceName for vendor "V", model "M1", capacity 64 and unit "GB" is "V M1 64
            // GB"; with capacity 0 it is "V M1 " with a trailing space.
            var item = Master.Join(DeviceList, e => e.SKUID, f => f.SKUID,
                (e, f) => new {
                    e.OrderID,
                    e.CreatedDate,
                    e.QuotedValue,
                    e.InspectedValue,
                    e.Orderstatus,
                    e.ModifiedDate,
                    e.DeviceQuantity,
                    e.CustomerID,
                    e.SKUID,
                    f.ProductType,
                    f.DeviceVendor,
                    f.DeviceModel,
                    f.StorageCapacity,
                    DeviceName = f.DeviceVendor + " " + f.DeviceModel + " " + (f.StorageCapacity == 0 ? "" : f.StorageCapacity + " " + f.MeasurementUnitType)
            }).ToList();

            return item;
        }
        public object GetInspectionDetails(dynamic obj)
        {
            msTransaction_MS _msTransaction_MS = new msTransaction_MS();
            return _msTransaction_MS.GetInspectionDetails(obj);
           
        }
        /// <summary>
        /// Follows the same device join as GetQuoteHistory, but over inspection history rows and
        /// with inspection fields.
        /// </summary>
        public object GetInspectionHistory(dynamic obj)
        {
            msTransaction_MS _msTransaction_MS = new msTransaction_MS();

            var response = _msTransaction_MS.GetInspectionHistory(obj);

            List<InspectionHistoryModel> Master = JsonConvert.DeserializeObject<List<InspectionHistoryModel>>(response);


            msDeviceMaster _msDeviceMaster = new msDeviceMaster();

            var Devices = _msDeviceMaster.GetPhoneModels();

            List<PhoneModel> DeviceList = JsonConvert.DeserializeObject<MasterPhoneModelList>(Devices).Table;

         

            // Rows with an unknown SKUID are dropped, and the DeviceName rule is the same as in
            // GetQuoteHistory.
            var item = Master.Join(DeviceList, e => e.SKUID, f => f.SKUID,
                (e, f) => new {
                    e.OrderID,
                    e.OrderDetailID,
                    e.OrderDetailStatus,
                    e.QuoteDate,
                    e.QuotedValue,
                    e.OrderDetailBoxID,
                    e.InspectedDate,
                    e.InspectedValue,
                    e.InspectedTest,
                    DeviceName = f.DeviceVendor + " " + f.DeviceModel+" " + (f.StorageCapacity == 0 ? "" : f.StorageCapacity + " " + f.MeasurementUnitType)
            }).ToList();

            return item;
        }
        public object GetTrackingDetails(dynamic obj)
        {
            msTransaction_MS _msTransaction_MS = new msTransaction_MS();
            return _msTransaction_MS.GetTrackingDetails(obj);
        }
        /// <summary>
        /// Forwarded to the enterprise configuration service, like the other user and supervisor
        /// calls here.
        /// </summary>
        public object ChangeUserPass(dynamic obj)
        {
            msEnterprisesConfiguration _msEnterprisesConfiguration = new msEnterprisesConfiguration();
            return _msEnterprisesConfiguration.ChangeUserPass(obj);
        }
        public object GetCountry(dynamic obj)
        {
            msEnterprisesConfiguration _msEnterprisesConfiguration = new msEnterprisesConfiguration();

            return _msEnterprisesConfiguration.GetCountry(obj);
        }

        /// <summary>
        /// Pairs each inspection test result with its test definition, including parent, detail,
        /// image and type.
        /// </summary>
        public object GetInspectionResultDetails(dynamic obj)
        {
            msTransaction_MS _msTransaction_MS = new msTransaction_MS();

            var response = _msTransaction_MS.GetInspectionResultDetails(obj);
            List<InspectionResultModel> Master = JsonConvert.DeserializeObject<List<InspectionResultModel>>(response);

            msEnterprisesConfiguration _msEnterprisesConfiguration = new msEnterprisesConfiguration();

            // The empty list is only a placeholder; it is replaced by the deserialized definitions
            // further down.
            List<WarehouseGrading> WareHouseTestDetails = new List<WarehouseGrading>();
            // Both IDs are converted from obj's dynamic values to int and the device category is
            // fixed to mobile phones; the remaining arguments are passed as constants.
            var TestDetails = _msEnterprisesConfiguration.InspectionTestDetails(Convert.ToInt32(obj.EnterpriseID.Value),
                                                            Convert.ToInt32(obj.EnterprisePartnerID.Value),
                                                            0,
                                                            (int)Enums.DeviceCategory.MobilePhones,
                                                            0,
                                                            ""
                                                            );

            WareHouseTestDetails = JsonConvert.DeserializeObject<List<WarehouseGrading>>(TestDetails);

            // Inner join on TestID, so a result without a matching definition is omitted, and
            // duplicate TestIDs in the definitions produce one row per match.
            var item = Master.Join(WareHouseTestDetails, e => e.TestID, f => f.TestID,
                (e, f) => new {
                    e.TestID,
                    e.TestResult,
                    Test = f.Test,
                    TestParentID = f.TestParentID,
                    TestDetail = f.TestDetail,
                    TestImageID = f.TestImageID,
                    TestTypeID = f.TestTypeID,
                }).ToList();

            return item;
        }
        public object AddCorporateSupervisor(dynamic obj)
        {
            msEnterprisesConfiguration _msEnterprisesConfiguration = new msEnterprisesConfiguration();
            return _msEnterprisesConfiguration.AddCorporateSupervisor(obj);
        }
        public object GetSupervisorDetails(dynamic obj)
        {
            msEnterprisesConfiguration _msEnterprisesConfiguration = new msEnterprisesConfiguration();
            return _msEnterprisesConfiguration.GetSupervisorDetails(obj);
        }
        public object IsAllSellerAllow(dynamic obj)
        {
            msEnterprisesConfiguration _msEnterprisesConfiguration = new msEnterprisesConfiguration();
            return _msEnterprisesConfiguration.IsAllSellerAllow(obj);
        }
        public object LinkCustomerToSupervisor(dynamic obj)
        {
            msEnterprisesConfiguration _msEnterprisesConfiguration = new msEnterprisesConfiguration();
            return _msEnterprisesConfiguration.LinkCustomerToSupervisor(obj);
        }
        public object DeleteSupervisor(dynamic obj)
        {
            msEnterprisesConfiguration _msEnterprisesConfiguration = new msEnterprisesConfiguration();
            return _msEnterprisesConfiguration.DeleteSupervisor(obj);
        }
        /// <summary>
        /// This goes to the transaction service only, while AddCustomer also writes user details to
        /// the enterprise configuration service.
        /// </summary>
        public object DeleteCustomer(dynamic obj)
        {
            msTransaction_MS _msTransaction_MS = new msTransaction_MS();
            return _msTransaction_MS.DeleteCustomer(obj);
        }
        public object DeleteUser(dynamic obj)
        {
            msEnterprisesConfiguration _msEnterprisesConfiguration = new msEnterprisesConfiguration();
            return _msEnterprisesConfiguration.DeleteUser(obj);
        }
        /// <summary>
        /// Unlike the other methods, this one unpacks obj: the partner ID is cast to int, and the
        /// language ID is cast to int?, so a null language value passes through as null.
        /// </summary>
        public object GetCurrency(dynamic obj)
        {
            msEnterprisesConfiguration _msEnterprisesConfiguration = new msEnterprisesConfiguration();
            return _msEnterprisesConfiguration.GetCurrency((int)obj.EnterprisePartnerID, (int?)obj.LanguageID);
        }
    }
}
