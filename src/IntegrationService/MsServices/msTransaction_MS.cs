/*
 * Client for the transaction service, covering customers, orders, quotes, inspections, shipments,
 * reports and device status. Every method is a one-line wrapper that passes an action string
 * spelled as its own name, plus a payload and in two methods request headers, to the inherited
 * Post, Post<T> or PostAsync helper; the class declares no fields of its own. Methods whose
 * payload is typed dynamic are bound at run time, so the choice of overload and the conversion of
 * the result to the declared return type happen only when they execute. Only
 * SaveLogisticRequestResponse returns a task.
 */
using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using ModelsLayer;
using SelsaNor_ModelLayer;

namespace IntegrationService.MsServices
{
    public class msTransaction_MS : BaseServices
    {
        /// <summary>
        /// The service root and controller path are joined by plain string concatenation, so a root
        /// that already ends in '/' yields a base ending in '//api/Transaction/'.
        /// </summary>
        public msTransaction_MS() : base(Config.TransactionServiceURL + "/api/Transaction/")
        {
        }

        /// <summary>
        /// OnlineCustomerRequestModal is also the payload of OnlineOrderCompleteTransaction and
        /// OrderCompleteTransaction; the three differ only in the action string they send.
        /// </summary>
        public string AddCustomer(OnlineCustomerRequestModal obj)
        {
            return Post("AddCustomer", obj);
        }

        public string AddShipmentDetails(CreateShipmentsModel obj)
        {
            return Post("AddShipmentDetails", obj);
        }

        /// <summary>
        /// AddTransactionReportNotes and GetTransactionReportNotes send the same
        /// TransactionReportNotes type to two different actions.
        /// </summary>
        public string AddTransactionReportNotes(TransactionReportNotes obj)
        {
            return Post("AddTransactionReportNotes", obj);
        }

        public string AddUnexpectedDevice(UnexpectedDeviceModel obj)
        {
            return Post("AddUnexpectedDevice", obj);
        }

        /// <summary>
        /// Same payload type as AddUnexpectedDevice; only the action name changes, so choosing this
        /// method instead decides which action receives the device.
        /// </summary>
        public string AddUnexpectedDevice_Selsanor(UnexpectedDeviceModel obj)
        {
            return Post("AddUnexpectedDevice_Selsanor", obj);
        }

        public string BagCloseStatusDetail(OrderWarehouse objOrderWarehouse)
        {
            return Post("BagCloseStatusDetail", objOrderWarehouse);
        }

        public string CapturingConditionImages(CapturingdeviceconditionModel obj)
        {
            return Post("CapturingConditionImages", obj);
        }

        /// <summary>
        /// A dynamic payload means the Post overload is resolved at run time; if no overload fits
        /// the runtime argument, the call throws a RuntimeBinderException instead of failing to
        /// compile.
        /// </summary>
        public string DeleteCustomer(dynamic obj)
        {
            return Post("DeleteCustomer", obj);
        }

        /// <summary>
        /// WarehouseXReportRequestModel is shared by GetAverageReport, GetHourlyReport,
        /// GetWarehouse_xReport and GetWarehouse_x_Lite_Full_Report; only the action string selects
        /// which report is requested.
        /// </summary>
        public string GetAverageReport(WarehouseXReportRequestModel warehouseXReportRequestModel)
        {
            return Post("GetAverageReport", warehouseXReportRequestModel);
        }

        public string GetBackOfficeDeviceReport(dynamic obj)
        {
            return Post("GetBackOfficeDeviceReport", obj);
        }

        public string GetBasketStatus(dynamic obj)
        {
            return Post("GetBasketStatus", obj);
        }

        public string GetCustomerDetails(dynamic obj)
        {
            return Post("GetCustomerDetails", obj);
        }

        /// <summary>
        /// Sends the order detail ID as a bare string, not wrapped in a model; getLabelInfo, by
        /// contrast, sends its ID as an int.
        /// </summary>
        public string GetCustomerEncryptedData(string orderdetailid)
        {
            return Post("GetCustomerEncryptedData", orderdetailid);
        }

        /// <summary>
        /// OrderDetails is also the payload of GetQuoteExpiredStatus, SaveInspection,
        /// SaveInspectionFmipCheck and SaveInspectionZeroValueDevice.
        /// </summary>
        public string GetCustomerName(OrderDetails obj)
        {
            return Post("GetCustomerName", obj);
        }

        public string GetDeviceOrderDetailTestGrouping(OrderDetailTestGroupingRequestModel obj)
        {
            return Post("GetDeviceOrderDetailTestGrouping", obj);
        }

        public string GetDeviceReport(dynamic obj)
        {
            return Post("GetDeviceReport", obj);
        }

        public string GetDeviceSalesReport(dynamic obj)
        {
            return Post("GetDeviceSalesReport", obj);
        }

        /// <summary>
        /// Takes no input and sends a null payload.
        /// </summary>
        public string GetDummyIMEI()
        {
            return Post("GetDummyIMEI", null);
        }

        public string GetEnterpriseStoreOrderDetails(EnterpriseStoreOrderInfoRequestModel obj)
        {
            return Post("GetEnterpriseStoreOrderDetails", obj);
        }

        /// <summary>
        /// The image ID is sent as a bare int.
        /// </summary>
        public string GetFaultyImages(int id)
        {
            return Post("GetFaultyImages", id);
        }

        public string GetHourlyReport(WarehouseXReportRequestModel warehouseXReportRequestModel)
        {
            return Post("GetHourlyReport", warehouseXReportRequestModel);
        }

        /// <summary>
        /// The anonymous object takes its property names from the parameters, so renaming a
        /// parameter renames the payload field; for example GetIdentityType(5, null) sends {
        /// EnterprisePartnerID = 5, LanguageID = null }. The result is requested as a typed list
        /// rather than a string.
        /// </summary>
        public List<IdentityTypeModel> GetIdentityType(int EnterprisePartnerID, int? LanguageID)
        {
            return Post<List<IdentityTypeModel>>("GetIdentityType", new { EnterprisePartnerID, LanguageID });
        }

        public string GetImageCapturedReport(dynamic obj)
        {
            return Post("GetImageCapturedReport", obj);
        }

        public string GetImageCapturedReportByID(dynamic obj)
        {
            return Post("GetImageCapturedReportByID", obj);
        }

        public string GetInspectionDetails(dynamic obj)
        {
            return Post("GetInspectionDetails", obj);
        }

        public string GetInspectionHistory(dynamic obj)
        {
            return Post("GetInspectionHistory", obj);
        }

        public string GetInspectionHistoryDetails(dynamic obj)
        {
            return Post("GetInspectionHistoryDetails", obj);
        }

        public string GetInspectionResultDetails(dynamic obj)
        {
            return Post("GetInspectionResultDetails", obj);
        }

        public string GetLocationHistoryReport(dynamic obj)
        {
            return Post("GetLocationHistoryReport", obj);
        }

        public string GetMcheckInfoDiagnosticResult(DeviceScanRequestModel obj)
        {
            return Post("GetMcheckInfoDiagnosticResult", obj);
        }

        public string GetMcheckMapTestResult(dynamic obj)
        {
            return Post("GetMcheckMapTestResult", obj);
        }

        /// <summary>
        /// Requests a typed List&lt;OrderHistoryModel&gt;; GetOrderHistoryDetails sends the same
        /// model type and gets the same result type, differing only by action name.
        /// </summary>
        public List<OrderHistoryModel> GetOrderDetailByID(OrderHistoryModel obj)
        {
            return Post<List<OrderHistoryModel>>("GetOrderDetailByID", obj);
        }

        /// <summary>
        /// The parameter is object rather than dynamic, so the Post overload is fixed at compile
        /// time for an object argument instead of being chosen from the runtime type.
        /// </summary>
        public string GetOrderDetailStatus(object objOrderDetailStatus)
        {
            return Post("GetOrderDetailStatus", objOrderDetailStatus);
        }

        public string GetOrderDetailStatusHistory(OrderDetailStatusHistoryRequestModel obj)
        {
            return Post("GetOrderDetailStatusHistory", obj);
        }

        public List<OrderHistoryModel> GetOrderHistoryDetails(OrderHistoryModel obj)
        {
            return Post<List<OrderHistoryModel>>("GetOrderHistoryDetails", obj);
        }

        public string GetOrderStatus(dynamic obj)
        {
            return Post("GetOrderStatus", obj);
        }

        public string GetQuoteExpiredStatus(OrderDetails obj)
        {
            return Post("GetQuoteExpiredStatus", obj);
        }

        public string GetQuoteHistory(dynamic obj)
        {
            return Post("GetQuoteHistory", obj);
        }

        public string GetQuoteInspectPrice(dynamic obj)
        {
            return Post("GetQuoteInspectPrice", obj);
        }

        public string GetQuoteInspectPrice_TestImages(dynamic obj)
        {
            return Post("GetQuoteInspectPrice_TestImages", obj);
        }

        public string GetQuoteValue(dynamic obj)
        {
            return Post("GetQuoteValue", obj);
        }

        public string GetQuotedHistoryReport(dynamic obj)
        {
            return Post("GetQuotedHistoryReport", obj);
        }

        public string GetQuotedHistoryReportCustomerData(dynamic obj)
        {
            return Post("GetQuotedHistoryReportCustomerData", obj);
        }

        public string GetReInspectionReport(dynamic obj)
        {
            return Post("GetReInspectionReport", obj);
        }

        /// <summary>
        /// Despite its name, objList is a single DocumentShipmentModel; UpdateShipmentDocument is
        /// the method that sends a list of them.
        /// </summary>
        public string GetReturnShipmentBatchOrderDetail(DocumentShipmentModel objList)
        {
            return Post("GetReturnShipmentBatchOrderDetail", objList);
        }

        public string GetShipmentDetails(ShipmentDetails obj)
        {
            return Post("GetShipmentDetails", obj);
        }

        public string GetShipmentDocumentDetails(DocumentShipmentModel obj)
        {
            return Post("GetShipmentDocumentDetails", obj);
        }

        public string GetShipmentDownloadedDocument(DocumentShipmentModel obj)
        {
            return Post("GetShipmentDownloadedDocument", obj);
        }

        public string GetShipmentTrackingDetails(TrackingModel obj)
        {
            return Post("GetShipmentTrackingDetails", obj);
        }

        /// <summary>
        /// Although List&lt;BOH&gt; is given explicitly, the dynamic argument makes the whole call
        /// dynamically bound, so the conversion to List&lt;BOH&gt; is checked only at run time.
        /// </summary>
        public List<BOH> GetStatusForBOH(dynamic obj)
        {
            return Post<List<BOH>>("GetStatusForBOH", obj);
        }

        public string GetTempOrder(TempOrderModel obj)
        {
            return Post("GetTempOrder", obj);
        }

        public string GetTempRetailOrderDetails(TempRetailOrderDetailModel obj)
        {
            return Post("GetTempRetailOrderDetails", obj);
        }

        public string GetTrackingDetails(dynamic obj)
        {
            return Post("GetTrackingDetails", obj);
        }

        public string GetTransactionDashboardData(dynamic obj)
        {
            return Post("GetTransactionDashboardData", obj);
        }

        public string GetTransactionReportNotes(TransactionReportNotes obj)
        {
            return Post("GetTransactionReportNotes", obj);
        }

        public string GetVarianceReport(dynamic obj)
        {
            return Post("GetVarianceReport", obj);
        }

        public string GetWarehouse_XCelldeMapTests(InspectionRequestModel responseMessage)
        {
            return Post("GetWarehouse_XCelldeMapTests", responseMessage);
        }

        public string GetWarehouse_XSelsanorMapTests(dynamic obj)
        {
            return Post("GetWarehouse_XSelsanorMapTests", obj);
        }

        public string GetWarehouse_xReport(WarehouseXReportRequestModel warehouseXReportRequestModel)
        {
            return Post("GetWarehouse_xReport", warehouseXReportRequestModel);
        }

        public string GetWarehouse_x_Lite_Full_Report(WarehouseXReportRequestModel warehouseXReportRequestModel)
        {
            return Post("GetWarehouse_x_Lite_Full_Report", warehouseXReportRequestModel);
        }

        /// <summary>
        /// Unlike the other warehouse report methods, this one takes an InspectionReportUDIDetail,
        /// even though the parameter keeps the name warehouseXReportRequestModel.
        /// </summary>
        public string GetWarehouse_xliteReport(InspectionReportUDIDetail warehouseXReportRequestModel)
        {
            return Post("GetWarehouse_xliteReport", warehouseXReportRequestModel);
        }

        public string IMEIDuplicateValidate(dynamic obj)
        {
            return Post("IMEIDuplicateValidate", obj);
        }

        /// <summary>
        /// The array is passed as a single payload rather than one call per image.
        /// </summary>
        public string InsertFaultyImages(DeviceFaultImages[] obj)
        {
            return Post("InsertFaultyImages", obj);
        }

        public string InsertLocationNotificationLogs(dynamic obj)
        {
            return Post("InsertLocationNotificationLogs", obj);
        }

        public string InspectionTestFailedDetail(dynamic obj)
        {
            return Post("InspectionTestFailedDetail", obj);
        }

        /// <summary>
        /// Returns a typed SuccessStatus; ManageSecretCode posts the same SecretCodeModel type to a
        /// different action.
        /// </summary>
        public SuccessStatus IsEmailRegistered(SecretCodeModel obj)
        {
            return Post<SuccessStatus>("IsEmailRegistered", obj);
        }

        public string LogisticShipmentPickup(dynamic obj)
        {
            return Post("LogisticShipmentPickup", obj);
        }

        public string LogisticShipmentTracking(dynamic obj)
        {
            return Post("LogisticShipmentTracking", obj);
        }

        public string LogisticTrackingNumber(dynamic obj)
        {
            return Post("LogisticTrackingNumber", obj);
        }

        /// <summary>
        /// The McheckInformationID travels as a bare int payload.
        /// </summary>
        public string MCheckDetails(int McheckInformationID)
        {
            return Post("MCheckDetails", McheckInformationID);
        }

        public SuccessStatus ManageSecretCode(SecretCodeModel obj)
        {
            return Post<SuccessStatus>("ManageSecretCode", obj);
        }

        public string McheckInformation(dynamic checkModel)
        {
            return Post("McheckInformation", checkModel);
        }

        public string OnlineOrderCompleteTransaction(OnlineCustomerRequestModal passobject)
        {
            return Post("OnlineOrderCompleteTransaction", passobject);
        }

        public string OrderCompleteTransaction(OnlineCustomerRequestModal obj)
        {
            return Post("OrderCompleteTransaction", obj);
        }

        /// <summary>
        /// QuoteOrderCompleteTransaction, QuoteOrderConfirmComplete and QuoteOrderTransact all take
        /// an untyped payload, so nothing here enforces the shape each action expects.
        /// </summary>
        public string QuoteOrderCompleteTransaction(dynamic obj)
        {
            return Post("QuoteOrderCompleteTransaction", obj);
        }

        public string QuoteOrderConfirmComplete(dynamic obj)
        {
            return Post("QuoteOrderConfirmComplete", obj);
        }

        public string QuoteOrderTransact(dynamic obj)
        {
            return Post("QuoteOrderTransact", obj);
        }

        /// <summary>
        /// The headers arrive as object and are cast with 'as': anything that is not an
        /// HttpRequestHeaders, including null, reaches Post as null with no exception, so a wrongly
        /// typed argument silently drops the headers.
        /// </summary>
        public string ReinspectionIMEIDetails(object headers, dynamic obj)
        {
            return Post("ReinspectionIMEIDetails", obj, headers as HttpRequestHeaders);
        }

        public string ReturnToSeller(dynamic obj)
        {
            return Post("ReturnToSeller", obj);
        }

        public string SaveAssetsDetails(AssetsDetail obj)
        {
            return Post("SaveAssetsDetails", obj);
        }

        public string SaveCompleteOrderInfoTemporarily(TemporarilyCompleteOrderModel obj)
        {
            return Post("SaveCompleteOrderInfoTemporarily", obj);
        }

        public string SaveDeviceInforInSelsanor(Warehouse_xDeviceModel obj)
        {
            return Post("SaveDeviceInforInSelsanor", obj);
        }

        public string SaveDeviceInforInSelsanor_X_Lite(Warehouse_xDeviceModel obj)
        {
            return Post("SaveDeviceInforInSelsanor_X_Lite", obj);
        }

        public string SaveDuediligence(Duediligence obj)
        {
            return Post("SaveDuediligence", obj);
        }

        public string SaveInspection(OrderDetails obj)
        {
            return Post("SaveInspection", obj);
        }

        public string SaveInspectionFmipCheck(OrderDetails obj)
        {
            return Post("SaveInspectionFmipCheck", obj);
        }

        public string SaveInspectionZeroValueDevice(OrderDetails obj)
        {
            return Post("SaveInspectionZeroValueDevice", obj);
        }

        /// <summary>
        /// The only asynchronous wrapper here: it returns PostAsync's task directly, with no await
        /// in this method, so the caller must await the task to get the string.
        /// </summary>
        public Task<string> SaveLogisticRequestResponse(LogisticRequestResponseModel logisticRequestResponse)
        {
            return PostAsync("SaveLogisticRequestResponse", logisticRequestResponse);
        }

        public string SaveLostDevice(LostDevice obj)
        {
            return Post("SaveLostDevice", obj);
        }

        public string SaveLostStolenLogs(LostStolenLogs logs)
        {
            return Post("SaveLostStolenLogs", logs);
        }

        public string SaveNewsletterSubscribers(NewsletterSubscriberModel obj)
        {
            return Post("SaveNewsletterSubscribers", obj);
        }

        public string SaveTestFailedImageDetail(dynamic obj)
        {
            return Post("SaveTestFailedImageDetail", obj);
        }

        /// <summary>
        /// Here headers is dynamic, so the 'as HttpRequestHeaders' test is made on its runtime
        /// type; a value of any other type becomes null and the search is posted without headers.
        /// </summary>
        public string SearchOrderDetails(dynamic headers, dynamic obj)
        {
            return Post("SearchOrderDetails", obj, headers as HttpRequestHeaders);
        }

        public string SearchTestFailedImageDetail(dynamic obj)
        {
            return Post("SearchTestFailedImageDetail", obj);
        }

        public string TempRetailOrderRejected(TempRetailOrderRejected obj)
        {
            return Post("TempRetailOrderRejected", obj);
        }

        /// <summary>
        /// Warehouse_xDeviceModel is also the payload for SaveDeviceInforInSelsanor,
        /// SaveDeviceInforInSelsanor_X_Lite, UpdateContentAfterErase and UpdateInspectionStatus.
        /// </summary>
        public string UpdateBERStatus(Warehouse_xDeviceModel warehouseBerDevice)
        {
            return Post("UpdateBERStatus", warehouseBerDevice);
        }

        public string UpdateContentAfterErase(Warehouse_xDeviceModel obj)
        {
            return Post("UpdateContentAfterErase", obj);
        }

        public string UpdateCustomIMEI(UpdateCustomIMEIDevice obj)
        {
            return Post("UpdateCustomIMEI", obj);
        }

        public string UpdateDevicesColor(DeviceColorModel obj)
        {
            return Post("UpdateDevicesColor", obj);
        }

        /// <summary>
        /// UpdateErasedStatus and UpdateInspectSingleStartDate take EraseInspectStatusModel, while
        /// UpdateEraserStartDate, UpdateInspectStartDate and UpdateInspectStartDate_X_Lite take
        /// EraseInspectModel; the compiler keeps the two types apart.
        /// </summary>
        public string UpdateErasedStatus(EraseInspectStatusModel obj)
        {
            return Post("UpdateErasedStatus", obj);
        }

        public string UpdateEraserStartDate(EraseInspectModel obj)
        {
            return Post("UpdateEraserStartDate", obj);
        }

        public string UpdateErrorStatus(ErrorSatusModel obj)
        {
            return Post("UpdateErrorStatus", obj);
        }

        public string UpdateIMEI(UpdateIMEIRequestModel updateIMEIObj)
        {
            return Post("UpdateIMEI", updateIMEIObj);
        }

        public string UpdateInspectSingleStartDate(EraseInspectStatusModel obj)
        {
            return Post("UpdateInspectSingleStartDate", obj);
        }

        public string UpdateInspectStartDate(EraseInspectModel obj)
        {
            return Post("UpdateInspectStartDate", obj);
        }

        /// <summary>
        /// The _X_Lite variant sends the same model type as UpdateInspectStartDate to a separately
        /// named action.
        /// </summary>
        public string UpdateInspectStartDate_X_Lite(EraseInspectModel obj)
        {
            return Post("UpdateInspectStartDate_X_Lite", obj);
        }

        public string UpdateInspectionStatus(Warehouse_xDeviceModel objInspectionStatus)
        {
            return Post("UpdateInspectionStatus", objInspectionStatus);
        }

        public string UpdateOrderDetailStatus(dynamic obj)
        {
            return Post("UpdateOrderDetailStatus", obj);
        }

        public string UpdateReturnKitInformation(DocumentShipmentModel obj)
        {
            return Post("UpdateReturnKitInformation", obj);
        }

        public string UpdateReturnKitRequestInformation(ReturnKitInformation obj)
        {
            return Post("UpdateReturnKitRequestInformation", obj);
        }

        /// <summary>
        /// No emptiness check is made here, so an empty list is posted as is.
        /// </summary>
        public string UpdateShipmentDocument(List<DocumentShipmentModel> objList)
        {
            return Post("UpdateShipmentDocument", objList);
        }

        public string UpdateShipmentLabelDetails(CreateLabelModel obj)
        {
            return Post("UpdateShipmentLabelDetails", obj);
        }

        public string UploadOrderImages(UploadInspectionImages obj)
        {
            return Post("UploadOrderImages", obj);
        }

        public string ValidateBatchID(Warehouse_xBatchModel obj)
        {
            return Post("ValidateBatchID", obj);
        }

        public string WarehouseDeviceReInspection(dynamic obj)
        {
            return Post("WarehouseDeviceReInspection", obj);
        }

        public string WarehouseProcessLogs(dynamic obj)
        {
            return Post("WarehouseProcessLogs", obj);
        }

        public string WarehouseResetDevice(dynamic obj)
        {
            return Post("WarehouseResetDevice", obj);
        }

        public string Warehouse_xResetFailTestImage(WarehouseFaultyImagesResetModel obj)
        {
            return Post("Warehouse_xResetFailTestImage", obj);
        }

        /// <summary>
        /// getAgedDevices, getLostDevices and GetStatusForBOH all return List&lt;BOH&gt;; each
        /// conversion from the dynamically bound result is checked at run time.
        /// </summary>
        public List<BOH> getAgedDevices(dynamic obj)
        {
            return Post<List<BOH>>("getAgedDevices", obj);
        }

        public string getBOHDetail(dynamic obj)
        {
            return Post("getBOHDetail", obj);
        }

        public string getBohNotificationDetails(BohNotificationModel obj)
        {
            return Post("getBohNotificationDetails", obj);
        }

        public string getBoxClose(BoxModel obj)
        {
            return Post("getBoxClose", obj);
        }

        /// <summary>
        /// The order detail ID is sent as a bare int, not inside a model.
        /// </summary>
        public string getLabelInfo(int OrderDetailId)
        {
            return Post("getLabelInfo", OrderDetailId);
        }

        public List<BOH> getLostDevices(dynamic obj)
        {
            return Post<List<BOH>>("getLostDevices", obj);
        }

        public string getOrderDetailFromIMEI(dynamic obj)
        {
            return Post("getOrderDetailFromIMEI", obj);
        }

        public string getOrderDetailStatusWarehouse_X(dynamic obj)
        {
            return Post("getOrderDetailStatusWarehouse_X", obj);
        }

        /// <summary>
        /// Declared dynamic, so Post's result is handed back without a conversion and member access
        /// on it is resolved only when the caller uses it.
        /// </summary>
        public dynamic getOrderDetailsFromIMEIOrOrderDetailID(CommonBulkOrderDetailModel obj)
        {
            return Post("getOrderDetailsFromIMEIOrOrderDetailID", obj);
        }

        public List<TradingDevicesModel> getTradingDevices(TradingDevicesModel obj)
        {
            return Post<List<TradingDevicesModel>>("getTradingDevices", obj);
        }

        /// <summary>
        /// Posts the error and returns the response typed as an ErrorModel, the same type as the
        /// input.
        /// </summary>
        public ErrorModel loggerror(ErrorModel error)
        {
            return Post<ErrorModel>("loggerror", error);
        }
    }
}
