using SelsaNor_ModelLayer;
using IntegrationService.MsServices;
using System.Collections.Generic;

namespace BussinessLayer.Channels
{
    public class blSelsaNor_SupportTool
    {
         
        public object GetEnterprise()
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.GetEnterprise();
        }
        public object AddEnterprise(object obj)
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.AddEnterprise((dynamic)obj); 
        }
        public  object GetStore()
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.GetStore();
        }
        public object AddStore(object obj)
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.AddStore((dynamic)obj);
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
        public string SelsaNorTestGroups(object obj)
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.SelsaNorTestGroups((dynamic)obj);
        }
        public object mCheckTests(object obj)
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.mCheckTests((dynamic)obj);
        }
        public object updateSelsaNorGroups(object obj)
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.updateSelsaNorGroups((dynamic)obj);
        }
        public object GetModelDetailsforPrice(object obj)
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.GetModelDetailsforPrice((dynamic)obj);
        }
        public object GetDeviceModel(object obj)
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.GetDeviceModel((dynamic)obj);
        }
        public object SaveUpdateModelAlias(object obj)
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.SaveUpdateModelAlias((dynamic)obj);
        }
        public object InsertPhoneDetails(object obj)
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.InsertPhoneDetails((dynamic)obj);
        }
        
        
        public object GetStorageCapacity()
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.GetStorageCapacity();
        }
        public object WarehouseTestGroups(object obj)
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.WarehouseTestGroups((dynamic)obj);
        }
        public object updateWarehouseGroups(object obj)
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.updateWarehouseGroups((dynamic)obj);
        }
        public   List<DeviceCategoryModel> GetDeviceCategory()
        {
            msSupportTool msSupportTool = new msSupportTool();
            return msSupportTool.GetDeviceCategory();
        }
    }
}
