/*
 * Passes support-tool requests straight through. Each public method builds a fresh msSupportTool,
 * hands it its argument if it takes one, and returns that call's result as is. The class keeps no
 * fields, so calls need no particular order and share no state.
 */
using SelsaNor_ModelLayer;
using IntegrationService.MsServices;
using System.Collections.Generic;

namespace BussinessLayer.Channels
{
    /// <summary>
    /// Since no instance is cached, each request constructs its own msSupportTool and nothing
    /// carries over between calls.
    /// </summary>
    public class blSelsaNor_SupportTool
    {
         
        public object GetEnterprise()
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.GetEnterprise();
        }
        /// <summary>
        /// The object argument is passed on without any check or conversion, so null or a wrongly
        /// shaped payload reaches msSupportTool exactly as the caller sent it; the same holds for
        /// every other method here that takes an object.
        /// </summary>
        public object AddEnterprise(object obj)
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.AddEnterprise(obj); 
        }
        public  object GetStore()
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.GetStore();
        }
        public object AddStore(object obj)
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.AddStore(obj);
        }
        public object GetPartner()
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.GetPartner();
        }
        public object GetUser()
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.GetUser();
        }
        /// <summary>
        /// Unlike its neighbours this returns a string rather than object, so callers get the
        /// string result of msSupportTool.SelsaNorTestGroups directly.
        /// </summary>
        public string SelsaNorTestGroups(object obj)
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.SelsaNorTestGroups(obj);
        }
        public object mCheckTests(object obj)
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.mCheckTests(obj);
        }
        public object updateSelsaNorGroups(object obj)
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.updateSelsaNorGroups(obj);
        }
        public object GetModelDetailsforPrice(object obj)
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.GetModelDetailsforPrice(obj);
        }
        public object GetDeviceModel(object obj)
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.GetDeviceModel(obj);
        }
        public object SaveUpdateModelAlias(object obj)
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.SaveUpdateModelAlias(obj);
        }
        public object InsertPhoneDetails(object obj)
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.InsertPhoneDetails(obj);
        }
        
        
        /// <summary>
        /// Takes no input; like GetEnterprise, GetStore, GetPartner and GetUser, it just returns
        /// whatever msSupportTool.GetStorageCapacity produces.
        /// </summary>
        public object GetStorageCapacity()
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.GetStorageCapacity();
        }
        public object WarehouseTestGroups(object obj)
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.WarehouseTestGroups(obj);
        }
        public object updateWarehouseGroups(object obj)
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.updateWarehouseGroups(obj);
        }
        /// <summary>
        /// This is the only method with a typed result: callers receive the DeviceCategoryModel
        /// list without casting.
        /// </summary>
        public   List<DeviceCategoryModel> GetDeviceCategory()
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.GetDeviceCategory();
        }
    }
}
