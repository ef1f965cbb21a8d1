using BussinessLayer.IChannel;
using System.Data.SqlClient;
using SelsaNor_ModelLayer;
using System.Runtime.Remoting.Contexts;
using IntegrationService.MsServices;

namespace BussinessLayer.Channels
{
    /// <summary>
    /// <para>Description: This class is having all the methods for the Cell Repository.</para>
    /// </summary>
    public partial class blCellDe_Warehouse_x : ICellDeWarehouse_x
    {
        #region User
        /// <summary>
        /// <para>Description: This method will find the enterprise the user belongs to. </para>
        /// <para>Module: Admin</para>         
        /// </summary>     
        public object CheckUserFromWhichEnterprise(object obj)
        {
            // A new enterprise configuration service is created on each call and its result is
            // passed back unchanged.
            msEnterprisesConfiguration enterprisesConfiguration = new msEnterprisesConfiguration();
            return enterprisesConfiguration.CheckUserFromWhichEnterprise(obj);
        }

        /// <summary>
        /// Forwards the request object to the enterprise configuration service as received.
        /// </summary>
        public object GetAllPartners(object obj) {
            msEnterprisesConfiguration enterprisesConfiguration = new msEnterprisesConfiguration();
            return enterprisesConfiguration.GetAllPartners(obj);
        }

        /// <summary>
        /// <para>Description: This method will perform to check vaild user.</para>
        /// <para>Module: Admin</para> 
        /// </summary> 
        public object Warehouse_xLogin(object obj)
        {
            msEnterprisesConfiguration enterprisesConfiguration = new msEnterprisesConfiguration();
            return enterprisesConfiguration.Warehouse_xLogin(obj);
        }
        #endregion
        /// <summary>
        /// Forwards to the mcheck service and returns its result unchanged.
        /// </summary>
        public object Warehouse_xGetDiagnosticTests(object obj)
        {
            msMcheck mcheck = new msMcheck();
            return mcheck.Warehouse_xGetDiagnosticTests(obj);
        }
    }
}
