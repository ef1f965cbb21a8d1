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
            msEnterprisesConfiguration _multiple = new msEnterprisesConfiguration();
            return _multiple.CheckUserFromWhichEnterprise((dynamic)obj);
        }

        public object GetAllPartners(object obj) {
            msEnterprisesConfiguration _multiple = new msEnterprisesConfiguration();
            return _multiple.GetAllPartners((dynamic)obj);
        }

        /// <summary>
        /// <para>Description: This method will perform to check vaild user.</para>
        /// <para>Module: Admin</para> 
        /// </summary> 
        public object Warehouse_xLogin(object obj)
        {
            msEnterprisesConfiguration _multiple = new msEnterprisesConfiguration();
            return _multiple.Warehouse_xLogin((dynamic)obj);
        }
        #endregion
        public object Warehouse_xGetDiagnosticTests(object obj)
        {
            msMcheck _multiples = new msMcheck();
            return _multiples.Warehouse_xGetDiagnosticTests((dynamic)obj);
        }
    }
}
