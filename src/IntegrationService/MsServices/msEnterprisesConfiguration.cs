/*
 * Wraps the EnterprisesConfiguration service. Every method posts its argument as JSON to the path
 * named like the method. It returns either the reply text or that text deserialized into the
 * declared type. Arguments become bodies in three ways: a model or dynamic object is serialized as
 * is; a single int or string becomes a bare JSON value; several parameters are packed into an
 * anonymous object whose property names match the parameter names. Parameterless methods send the
 * JSON literal null. No state is kept beyond the base URL, and no request headers are forwarded.
 */
using System.Collections.Generic;
using ModelLayer_Transaction;
using ModelsLayer;
using SelsaNor_ModelLayer;

namespace IntegrationService.MsServices
{
    public class msEnterprisesConfiguration : BaseServices
    {
        public msEnterprisesConfiguration() : base(Config.EnterprisesConfigurationServiceURL + "/api/EnterprisesConfiguration/")
        {
        }

        /// <summary>
        /// The dynamic argument makes the Post call bind at run time, and its dynamic result is
        /// converted back to string on return.
        /// </summary>
        public string AddCorporateEnterprise(dynamic obj)
        {
            return Post("AddCorporateEnterprise", obj);
        }

        public string AddCorporateSupervisor(dynamic obj)
        {
            return Post("AddCorporateSupervisor", obj);
        }

        /// <summary>
        /// The reply must parse as a JSON array of PaymentIntegrationData. The list is built fresh
        /// from that text.
        /// </summary>
        public List<PaymentIntegrationData> AddCustomerPaymentInformation(PaymentInformation obj)
        {
            return Post<List<PaymentIntegrationData>>("AddCustomerPaymentInformation", obj);
        }

        public string AddCustomerUserDetails(OnlineCustomerRequestModal obj)
        {
            return Post("AddCustomerUserDetails", obj);
        }

        public string AddEnterpriseMailSettings(dynamic obj)
        {
            return Post("AddEnterpriseMailSettings", obj);
        }

        public string AddUpdateRoles(AddUpdateRolePermissionModel obj)
        {
            return Post("AddUpdateRoles", obj);
        }

        public string AddUpdateTeams(TeamModel obj)
        {
            return Post("AddUpdateTeams", obj);
        }

        public string AddUpdateUsers(Warehouse_UserModel obj)
        {
            return Post("AddUpdateUsers", obj);
        }

        public string ChangeUserPass(dynamic obj)
        {
            return Post("ChangeUserPass", obj);
        }

        public string CheckUserFromWhichEnterprise(dynamic obj)
        {
            return Post("CheckUserFromWhichEnterprise", obj);
        }

        public string CreateStore(dynamic obj)
        {
            return Post("CreateStore", obj);
        }

        public string CreateUsers(dynamic obj)
        {
            return Post("CreateUsers", obj);
        }

        public string DeleteResetRoles(RolesModel obj)
        {
            return Post("DeleteResetRoles", obj);
        }

        public string DeleteResetUsers(Warehouse_RequestModel obj)
        {
            return Post("DeleteResetUsers", obj);
        }

        public string DeleteSupervisor(dynamic obj)
        {
            return Post("DeleteSupervisor", obj);
        }

        public string DeleteUser(dynamic obj)
        {
            return Post("DeleteUser", obj);
        }

        public string GetAccountType(AccountTypeModel obj)
        {
            return Post("GetAccountType", obj);
        }

        public string GetAllPartnerChannelMappingDetails(EnterpriseChannelMappingDetails obj)
        {
            return Post("GetAllPartnerChannelMappingDetails", obj);
        }

        public string GetAllPartners(dynamic obj)
        {
            return Post("GetAllPartners", obj);
        }

        public string GetAllTeams(Warehouse_UserModel user)
        {
            return Post("GetAllTeams", user);
        }

        public string GetAllUsers(Warehouse_UserModel obj)
        {
            return Post("GetAllUsers", obj);
        }

        public string GetAllUsersByUserID(Warehouse_UserModel obj)
        {
            return Post("GetAllUsersByUserID", obj);
        }

        public string GetApplicationDetailsduediligence(dynamic obj)
        {
            return Post("GetApplicationDetailsduediligence", obj);
        }

        /// <summary>
        /// Posts the bare partner ID, such as 12, and deserializes the reply into
        /// BpostDefaultsModel.
        /// </summary>
        public BpostDefaultsModel GetBPostShipmentDefaults(int EnterprisePartnerID)
        {
            return Post<BpostDefaultsModel>("GetBPostShipmentDefaults", EnterprisePartnerID);
        }

        public string GetBoxingDetails(dynamic obj)
        {
            return Post("GetBoxingDetails", obj);
        }

        public string GetChannelTypeDetails(PartnerChannelInfo obj)
        {
            return Post("GetChannelTypeDetails", obj);
        }

        public string GetCountry(dynamic obj)
        {
            return Post("GetCountry", obj);
        }

        /// <summary>
        /// Same bare-ID body as GetBPostShipmentDefaults, parsed into CourierGuyParcelPostmodel.
        /// </summary>
        public CourierGuyParcelPostmodel GetCourierGuyParcelPostShipmentDefaults(int EnterprisePartnerID)
        {
            return Post<CourierGuyParcelPostmodel>("GetCourierGuyParcelPostShipmentDefaults", EnterprisePartnerID);
        }

        public string GetCreateWarehouseBoxNotExists(dynamic obj)
        {
            return Post("GetCreateWarehouseBoxNotExists", obj);
        }

        /// <summary>
        /// Sends both values in one object, such as {"EnterprisePartnerID":7,"LanguageID":null}
        /// when no language is given.
        /// </summary>
        public List<CurrencyOnlineModel> GetCurrency(int EnterprisePartnerID, int? LanguageID)
        {
            return Post<List<CurrencyOnlineModel>>("GetCurrency", new { EnterprisePartnerID, LanguageID });
        }

        /// <summary>
        /// Unlike GetCurrency, sends only the bare partner ID and returns the reply unparsed.
        /// </summary>
        public string GetCurrencyByPartner(int EnterPrisePartnerID)
        {
            return Post("GetCurrencyByPartner", EnterPrisePartnerID);
        }

        public string GetCustomerDetails(dynamic obj)
        {
            return Post("GetCustomerDetails", obj);
        }

        /// <summary>
        /// The returned LocationModel is deserialized from the reply, so it is a separate object
        /// from the one passed in.
        /// </summary>
        public LocationModel GetDeviceLocation(LocationModel obj)
        {
            return Post<LocationModel>("GetDeviceLocation", obj);
        }

        /// <summary>
        /// Same body and result type as GetDeviceLocation, posted to its own path; the next method
        /// does the same under a third path.
        /// </summary>
        public LocationModel GetDeviceLocation_Frank(LocationModel obj)
        {
            return Post<LocationModel>("GetDeviceLocation_Frank", obj);
        }

        public LocationModel GetDeviceLocation_Tortevio(LocationModel obj)
        {
            return Post<LocationModel>("GetDeviceLocation_Tortevio", obj);
        }

        public string GetEnterpriseChannelMappingDetails(EnterpriseChannelMappingDetails obj)
        {
            return Post("GetEnterpriseChannelMappingDetails", obj);
        }

        public string GetEnterpriseDetails(dynamic obj)
        {
            return Post("GetEnterpriseDetails", obj);
        }

        public string GetEnterpriseMailSettings(dynamic obj)
        {
            return Post("GetEnterpriseMailSettings", obj);
        }

        /// <summary>
        /// Whatever value is passed, object or bare ID, is serialized unchanged as the body.
        /// </summary>
        public string GetEnterprisePartnerDetails(dynamic EnterPriseID)
        {
            return Post("GetEnterprisePartnerDetails", EnterPriseID);
        }

        /// <summary>
        /// The bare product ID is the whole body, such as 88.
        /// </summary>
        public string GetFirmWareDownloadPath(int SubscriberProductID)
        {
            return Post("GetFirmWareDownloadPath", SubscriberProductID);
        }

        public List<LanguageModel> GetLanguage(int EnterprisePartnerID)
        {
            return Post<List<LanguageModel>>("GetLanguage", EnterprisePartnerID);
        }

        public string GetMcheckDefaultPricing(dynamic obj)
        {
            return Post("GetMcheckDefaultPricing", obj);
        }

        public string GetMcheckPhoneGradingDetail(dynamic obj)
        {
            return Post("GetMcheckPhoneGradingDetail", obj);
        }

        public string GetMultipleChoicesLogisitc(PaymentIntegrationModel obj)
        {
            return Post("GetMultipleChoicesLogisitc", obj);
        }

        public string GetPartnerDashboardData(dynamic obj)
        {
            return Post("GetPartnerDashboardData", obj);
        }

        public string GetPartnerDetail(dynamic obj)
        {
            return Post("GetPartnerDetail", obj);
        }

        public List<PaymentIntegrationData> GetPaymentIntegrationType(PaymentIntegrationModel obj)
        {
            return Post<List<PaymentIntegrationData>>("GetPaymentIntegrationType", obj);
        }

        public List<Reports> GetReports(Reports obj)
        {
            return Post<List<Reports>>("GetReports", obj);
        }

        /// <summary>
        /// Posts the JSON literal null, and the reply comes back unparsed.
        /// </summary>
        public string GetRole()
        {
            return Post("GetRole", null);
        }

        /// <summary>
        /// The path is GetShipmentDefaults while the result is AustralianPostDefaultsModel. The
        /// body is the bare partner ID.
        /// </summary>
        public AustralianPostDefaultsModel GetShipmentDefaults(int EnterprisePartnerID)
        {
            return Post<AustralianPostDefaultsModel>("GetShipmentDefaults", EnterprisePartnerID);
        }

        public List<StateCodeModel> GetStateCode(StateCodeModel obj)
        {
            return Post<List<StateCodeModel>>("GetStateCode", obj);
        }

        public string GetStoreDetails(dynamic obj)
        {
            return Post("GetStoreDetails", obj);
        }

        public string GetStores(int EnterprisePartnerID)
        {
            return Post("GetStores", EnterprisePartnerID);
        }

        public string GetSupervisorDetails(dynamic obj)
        {
            return Post("GetSupervisorDetails", obj);
        }

        public string GetTestList(TestList obj)
        {
            return Post("GetTestList", obj);
        }

        public List<TestToolTipModel> GetTestToolTip(TestToolTipModel obj)
        {
            return Post<List<TestToolTipModel>>("GetTestToolTip", obj);
        }

        public string GetUserGuide()
        {
            return Post("GetUserGuide", null);
        }

        public string GetUserManual()
        {
            return Post("GetUserManual", null);
        }

        public string GetUsers(dynamic obj)
        {
            return Post("GetUsers", obj);
        }

        public string GetUsersBySupplier(WarehouseUserModel obj)
        {
            return Post("GetUsersBySupplier", obj);
        }

        public string GetWarehouseData()
        {
            return Post("GetWarehouseData", null);
        }

        public string GetWarehouseDetail(dynamic _Enterprise)
        {
            return Post("GetWarehouseDetail", _Enterprise);
        }

        /// <summary>
        /// Packs the three IDs into one object, such as
        /// {"EnterpriseID":1,"EnterprisePartnerID":2,"McheckInformationID":3}.
        /// </summary>
        public string InspectionDeviceInspectionGradeDetails(int EnterpriseID, int EnterprisePartnerID, int McheckInformationID)
        {
            return Post("InspectionDeviceInspectionGradeDetails", new { EnterpriseID, EnterprisePartnerID, McheckInformationID });
        }

        /// <summary>
        /// Same three-ID body as InspectionDeviceInspectionGradeDetails, under its own path.
        /// </summary>
        public string InspectionDeviceInspectionGradeDetails_Frank(int EnterpriseID, int EnterprisePartnerID, int McheckInformationID)
        {
            return Post("InspectionDeviceInspectionGradeDetails_Frank", new { EnterpriseID, EnterprisePartnerID, McheckInformationID });
        }

        /// <summary>
        /// Adds DeviceCategoryID as a fourth property to the three-ID body.
        /// </summary>
        public string InspectionDeviceInspectionGradeDetails_Tortevio(int EnterpriseID, int EnterprisePartnerID, int McheckInformationID, int DeviceCategoryID)
        {
            return Post("InspectionDeviceInspectionGradeDetails_Tortevio", new { EnterpriseID, EnterprisePartnerID, McheckInformationID, DeviceCategoryID });
        }

        /// <summary>
        /// LanguageID defaults to 1 and is always sent. OrderDate goes through as the caller's
        /// string, with no date parsing or formatting.
        /// </summary>
        public string InspectionTestDetails(int EnterpriseID, int EnterprisePartnerID, int McheckInformationID, int DeviceCategoryID, int DeviceCategoryType, string OrderDate, int LanguageID = 1)
        {
            return Post("InspectionTestDetails", new { EnterpriseID, EnterprisePartnerID, McheckInformationID, DeviceCategoryID, DeviceCategoryType, OrderDate, LanguageID });
        }

        public string IsActiveUpdate(dynamic obj)
        {
            return Post("IsActiveUpdate", obj);
        }

        public string IsAllSellerAllow(dynamic obj)
        {
            return Post("IsAllSellerAllow", obj);
        }

        public string LinkCustomerToSupervisor(dynamic obj)
        {
            return Post("LinkCustomerToSupervisor", obj);
        }

        /// <summary>
        /// The reply text must be a JSON boolean such as true; any other text makes the
        /// deserialization throw.
        /// </summary>
        public bool ManageTradebility(Tradebility obj)
        {
            return Post<bool>("ManageTradebility", obj);
        }

        public string ResendPassword(UserModel obj)
        {
            return Post("ResendPassword", obj);
        }

        public string ResetTeam(TeamModel obj)
        {
            return Post("ResetTeam", obj);
        }

        public string ResetWarehousePassword(dynamic obj)
        {
            return Post("ResetWarehousePassword", obj);
        }

        public string SETDuediligenceMaster(dynamic obj)
        {
            return Post("SETDuediligenceMaster", obj);
        }

        /// <summary>
        /// Like ManageTradebility, reads the reply as a JSON boolean.
        /// </summary>
        public bool SaveImeiManually(ManuallyProcessData obj)
        {
            return Post<bool>("SaveImeiManually", obj);
        }

        public string UploadLocation(dynamic obj)
        {
            return Post("UploadLocation", obj);
        }

        public string VerifyUserCredential(dynamic obj)
        {
            return Post("VerifyUserCredential", obj);
        }

        public string Verify_Store(dynamic obj)
        {
            return Post("Verify_Store", obj);
        }

        /// <summary>
        /// A string argument is sent as a quoted JSON string, so abc goes out as "abc" with the
        /// quotes.
        /// </summary>
        public List<FileNameModel> WarehouseGetFileName(string obj)
        {
            return Post<List<FileNameModel>>("WarehouseGetFileName", obj);
        }

        /// <summary>
        /// Shares its request model with the next method, but posts to a different path.
        /// </summary>
        public string WarehouseQuoteAcceptReject(WarehouseQuoteRequestModel obj)
        {
            return Post("WarehouseQuoteAcceptReject", obj);
        }

        public string WarehouseUnexpectedQuoteAcceptReject(WarehouseQuoteRequestModel obj)
        {
            return Post("WarehouseUnexpectedQuoteAcceptReject", obj);
        }

        public string WarehouseUserLoginCheck(dynamic obj)
        {
            return Post("WarehouseUserLoginCheck", obj);
        }

        public string Warehouse_xLogin(dynamic obj)
        {
            return Post("Warehouse_xLogin", obj);
        }

        public string getGradingDetail(dynamic obj)
        {
            return Post("getGradingDetail", obj);
        }

        public string getUserLogin(dynamic obj)
        {
            return Post("getUserLogin", obj);
        }

        public string getWarehouseAdminID(dynamic obj)
        {
            return Post("getWarehouseAdminID", obj);
        }

        public string getWarehouseDetail(dynamic obj)
        {
            // Posts to getWarehouseDetail, a path that differs from GetWarehouseDetail only in the
            // case of its first letter. Both forward a dynamic body.
            return Post("getWarehouseDetail", obj);
        }
    }
}
