/*
 * Reports an order detail ID with its status and any error message.
 */
namespace SelsaNor_ModelLayer
{
    public class OrderSuccess
    {
        public int OrderDetailID { get; set; }
        public string ErrorMessage { get; set; }
        public string OrderStatus { get; set; }
    }
}
