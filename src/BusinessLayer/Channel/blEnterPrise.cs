/*
 * Exposes enterprise, store, partner and user operations through the channel interface by handing
 * each request straight to the integration service's enterprise configuration class. Each method
 * builds its own msEnterprisesConfiguration, passes its argument along unaltered and returns that
 * call's result as object, so callers must know the concrete shape. No state is kept between calls
 * and no call order is required.
 */
using System.Runtime.CompilerServices;
namespace BusinessLayer.Channel
{
    public class blEnterPrise : BussinessLayer.IChannel.ICellDeEnterPrise
    {
        private FileLogger.FileLogger loger = FileLogger.FileLogger.SingleInstance;
        public object GetEnterpriseDetails(object obj)
        {
            // A fresh service object per call means requests share nothing; any checking of the
            // untyped argument happens inside the service, and its exceptions reach the caller
            // since nothing here catches them.
            IntegrationService.MsServices.msEnterprisesConfiguration objEnterpriseConfig = new IntegrationService.MsServices.msEnterprisesConfiguration();
            return objEnterpriseConfig.GetEnterpriseDetails(obj);
        }
        public object GetStoreDetails(object obj)
        {
            IntegrationService.MsServices.msEnterprisesConfiguration objEnterpriseConfig = new IntegrationService.MsServices.msEnterprisesConfiguration();
            return objEnterpriseConfig.GetStoreDetails(obj);
        }
        /// <summary>
        /// The enterprise id goes to the service as given, with no range check here.
        /// </summary>
        public object GetEnterprisePartnerDetails(int EnterPriseID)
        {
            IntegrationService.MsServices.msEnterprisesConfiguration objEnterpriseConfig = new IntegrationService.MsServices.msEnterprisesConfiguration();
            return objEnterpriseConfig.GetEnterprisePartnerDetails(EnterPriseID);
        }
        public object CreateStore(object obj)
        {
            IntegrationService.MsServices.msEnterprisesConfiguration objEnterpriseConfig = new IntegrationService.MsServices.msEnterprisesConfiguration();
            return objEnterpriseConfig.CreateStore(obj);
        }
        public object IsActiveUpdate(object obj)
        {
            IntegrationService.MsServices.msEnterprisesConfiguration objEnterpriseConfig = new IntegrationService.MsServices.msEnterprisesConfiguration();
            return objEnterpriseConfig.IsActiveUpdate(obj);
        }

        /// <summary>
        /// Stores are looked up by enterprise partner id, not enterprise id, so pass the partner
        /// key.
        /// </summary>
        public object GetStores(int EnterprisePartnerID)
        {
            IntegrationService.MsServices.msEnterprisesConfiguration objEnterpriseConfig = new IntegrationService.MsServices.msEnterprisesConfiguration();
            return objEnterpriseConfig.GetStores(EnterprisePartnerID);
        }
        public object GetUsers(object obj)
        {
            IntegrationService.MsServices.msEnterprisesConfiguration objEnterpriseConfig = new IntegrationService.MsServices.msEnterprisesConfiguration();
            return objEnterpriseConfig.GetUsers(obj);
        }
        public object CreateUsers(object obj)
        {
            IntegrationService.MsServices.msEnterprisesConfiguration objEnterpriseConfig = new IntegrationService.MsServices.msEnterprisesConfiguration();
            return objEnterpriseConfig.CreateUsers(obj);
        }
    }
}
