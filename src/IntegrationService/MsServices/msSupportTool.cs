/*
 * Client for the support tool service, covering enterprises, stores, partners, users, device
 * models and test groups. Most methods take a dynamic payload and return string, so their Post
 * calls are bound at run time. The parameterless getters send a null payload instead, and
 * GetDeviceCategory is the only method that asks for a typed result.
 */
using System.Collections.Generic;
using SelsaNor_ModelLayer;

namespace IntegrationService.MsServices
{
    public class msSupportTool : BaseServices
    {
        public msSupportTool() : base(Config.SupportToolServiceURL + "/api/SupportTool/")
        {
        }

        public string AddEnterprise(dynamic obj)
        {
            return Post("AddEnterprise", obj);
        }

        public string AddStore(dynamic obj)
        {
            return Post("AddStore", obj);
        }

        /// <summary>
        /// Parameterless, so null goes out as the payload; the response is requested as
        /// List&lt;DeviceCategoryModel&gt; rather than a raw string.
        /// </summary>
        public List<DeviceCategoryModel> GetDeviceCategory()
        {
            return Post<List<DeviceCategoryModel>>("GetDeviceCategory", null);
        }

        public string GetDeviceModel(dynamic obj)
        {
            return Post("GetDeviceModel", obj);
        }

        public string GetEnterprise()
        {
            return Post("GetEnterprise", null);
        }

        /// <summary>
        /// Not the same action as getModelDetailsForPrice on the price configuration client: the
        /// base address and the casing of the action string both differ.
        /// </summary>
        public string GetModelDetailsforPrice(dynamic obj)
        {
            return Post("GetModelDetailsforPrice", obj);
        }

        public string GetPartner()
        {
            return Post("GetPartner", null);
        }

        public string GetStorageCapacity()
        {
            return Post("GetStorageCapacity", null);
        }

        public string GetStore()
        {
            return Post("GetStore", null);
        }

        public string GetUser()
        {
            return Post("GetUser", null);
        }

        public string InsertPhoneDetails(dynamic obj)
        {
            return Post("InsertPhoneDetails", obj);
        }

        public string SaveUpdateModelAlias(dynamic obj)
        {
            return Post("SaveUpdateModelAlias", obj);
        }

        /// <summary>
        /// SelsaNorTestGroups and WarehouseTestGroups post to separate actions;
        /// updateSelsaNorGroups and updateWarehouseGroups form the matching update pair.
        /// </summary>
        public string SelsaNorTestGroups(dynamic obj)
        {
            return Post("SelsaNorTestGroups", obj);
        }

        public string WarehouseTestGroups(dynamic obj)
        {
            return Post("WarehouseTestGroups", obj);
        }

        public string mCheckTests(dynamic obj)
        {
            return Post("mCheckTests", obj);
        }

        public string updateSelsaNorGroups(dynamic obj)
        {
            return Post("updateSelsaNorGroups", obj);
        }

        public string updateWarehouseGroups(dynamic obj)
        {
            return Post("updateWarehouseGroups", obj);
        }
    }
}
