/*
 * Records an application name and a process name against one integer order detail ID.
 */
namespace SelsaNor_ModelLayer
{
    public class WarehouseProcessRequestLogModel
    {
        public string Apllication { get; set; }
        public int OrderDetailID { get; set; }
        public string Process { get; set; }
    }
}
