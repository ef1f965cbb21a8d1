/*
 * Carries one integer order identifier as a plain settable property.
 */
namespace SelsaNor_ModelLayer
{
    public class LogisticMock
    {
        public int OrderID { get; set; }
    }
}
