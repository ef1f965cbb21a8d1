using System.Runtime.CompilerServices;
namespace BusinessLayer.Channel
{
    public class blEnterPrise : BusinessLayer.IChannel.ICellDeEnterPrise
    {
        private FileLogger.FileLogger loger = FileLogger.FileLogger.SingleInstance;
        public object GetEnterpriseDetails(object obj)
        {
            IntegratedServices.msEnterPriseConfiguration objEnterpriseConfig = new IntegratedServices.msEnterPriseConfiguration();
            return objEnterpriseConfig.GetEnterpriseDetails((dynamic)obj);
        }
        public object GetStoreDetails(object obj)
        {
            IntegratedServices.msEnterPriseConfiguration objEnterpriseConfig = new IntegratedServices.msEnterPriseConfiguration();
            return objEnterpriseConfig.GetStoreDetails((dynamic)obj);
        }
        public object GetEnterprisePartnerDetails(int EnterPriseID)
        {
            IntegratedServices.msEnterPriseConfiguration objEnterpriseConfig = new IntegratedServices.msEnterPriseConfiguration();
            return objEnterpriseConfig.GetEnterprisePartnerDetails(EnterPriseID);
        }
        public object CreateStore(object obj)
        {
            IntegratedServices.msEnterPriseConfiguration objEnterpriseConfig = new IntegratedServices.msEnterPriseConfiguration();
            return objEnterpriseConfig.CreateStore((dynamic)obj);
        }
        public object IsActiveUpdate(object obj)
        {
            IntegratedServices.msEnterPriseConfiguration objEnterpriseConfig = new IntegratedServices.msEnterPriseConfiguration();
            return objEnterpriseConfig.IsActiveUpdate((dynamic)obj);
        }

        public object GetStores(int EnterprisePartnerID)
        {
            IntegratedServices.msEnterPriseConfiguration objEnterpriseConfig = new IntegratedServices.msEnterPriseConfiguration();
            return objEnterpriseConfig.GetStores(EnterprisePartnerID);
        }
        public object GetUsers(object obj)
        {
            IntegratedServices.msEnterPriseConfiguration objEnterpriseConfig = new IntegratedServices.msEnterPriseConfiguration();
            return objEnterpriseConfig.GetUsers((dynamic)obj);
        }
        public object CreateUsers(object obj)
        {
            IntegratedServices.msEnterPriseConfiguration objEnterpriseConfig = new IntegratedServices.msEnterPriseConfiguration();
            return objEnterpriseConfig.CreateUsers((dynamic)obj);
        }
    }
}
