/*
 * Wraps the DeviceMaster service. Each method posts to the path of the same name under the
 * configured base URL and returns the reply. Most methods hand back raw JSON text for callers to
 * parse, while GetDeviceModel and SaveReciperoData deserialize into typed lists. Methods that take
 * dynamic bind their Post call at run time, and none of the methods forwards request headers.
 */
using System.Collections.Generic;
using ModelsLayer;
using SelsaNor_ModelLayer;

namespace IntegrationService.MsServices
{
    public class msDeviceMaster : BaseServices
    {
        public msDeviceMaster() : base(Config.DeviceMasterServiceURL + "/api/DeviceMaster/")
        {
        }

        public string GetAllPhoneModelWithALias(PriceRequest priceRequest)
        {
            return Post("GetAllPhoneModelWithALias", priceRequest);
        }

        public string GetApplicationDuediligenceConstraints(dynamic obj)
        {
            return Post("GetApplicationDuediligenceConstraints", obj);
        }

        public string GetDeviceImage(dynamic obj)
        {
            return Post("GetDeviceImage", obj);
        }

        /// <summary>
        /// Posts the bare number as the body, such as 4, or null when no category is given.
        /// </summary>
        public List<PhoneModel> GetDeviceModel(int? DeviceCategoryID)
        {
            return Post<List<PhoneModel>>("GetDeviceModel", DeviceCategoryID);
        }

        public string GetPhoneModelAliases()
        {
            // With no argument, the body is the JSON literal null.
            return Post("GetPhoneModelAliases", null);
        }

        public string GetPhoneModels()
        {
            return Post("GetPhoneModels", null);
        }

        /// <summary>
        /// Takes the FMIPModel type that ReciperoManager.CheckFMIP fills, so any raw request and
        /// reply texts set on it are serialized into the body.
        /// </summary>
        public string SaveFMIPLogs(FMIPModel request)
        {
            return Post("SaveFMIPLogs", request);
        }

        public List<ReciperoSKU> SaveReciperoData(ReceperoDataModel obj2)
        {
            return Post<List<ReciperoSKU>>("SaveReciperoData", obj2);
        }

        public string Warehouse_XGetAllPhoneModels()
        {
            return Post("Warehouse_XGetAllPhoneModels", null);
        }

        public string Warehouse_XInsertSKU(InsertSkuModel obj)
        {
            return Post("Warehouse_XInsertSKU", obj);
        }

        public string getOverridePhoneModelSku(OverridePhoneModelsRequest obj)
        {
            return Post("getOverridePhoneModelSku", obj);
        }

        public string getPhoneModelList()
        {
            return Post("getPhoneModelList", null);
        }

        public string getPhoneModelTacList()
        {
            return Post("getPhoneModelTacList", null);
        }

        public string getPhoneVendorDetail(dynamic obj)
        {
            return Post("getPhoneVendorDetail", obj);
        }

        public string getTrackIP(dynamic obj)
        {
            return Post("getTrackIP", obj);
        }
    }
}
