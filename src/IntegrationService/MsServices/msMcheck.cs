/*
 * Wraps three actions of the Mcheck service, each passing its action name and payload to the
 * inherited Post under a base address built from configuration.
 */
using SelsaNor_ModelLayer;

namespace IntegrationService.MsServices
{
    public class msMcheck : BaseServices
    {
        public msMcheck() : base(Config.McheckServiceURL + "/api/Mcheck/")
        {
        }

        public string GetDiagnostic(string UDI)
        {
            return Post("GetDiagnostic", UDI);
        }

        /// <summary>
        /// Returns Post's result as dynamic, so callers get no compile-time checking of its
        /// members.
        /// </summary>
        public dynamic Warehouse_xGenerateUDIID(Warehouse_xDeviceModel obj)
        {
            return Post("Warehouse_xGenerateUDIID", obj);
        }

        public string Warehouse_xGetDiagnosticTests(dynamic obj)
        {
            return Post("Warehouse_xGetDiagnosticTests", obj);
        }
    }
}
