/*
 * Returns an order detail status both as text and as its integer ID.
 */
namespace SelsaNor_ModelLayer
{
    public class Warehouse_xDeviceResponseModel
    {
        public string OrderDetailStatus { get; set; }
        public int OrderDetailStatusID { get; set; }
    }
}
