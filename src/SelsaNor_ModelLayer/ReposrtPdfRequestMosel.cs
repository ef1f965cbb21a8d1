/*
 * Carries a list of Warehouse_xDeviceModel devices with an IsDefaultAPP string.
 */
using System.Collections.Generic;

namespace SelsaNor_ModelLayer
{
    public class ReposrtPdfRequestMosel
    {
        public List<Warehouse_xDeviceModel> deviceList { get; set; }
        public string IsDefaultAPP { get; set; }
    }
}
