/*
 * Holds a single integer order ID as a settable property.
 */
namespace SelsaNor_ModelLayer
{
    public class OrderWarehouse
    {
        public int OrderId { get; set; }
    }
}
