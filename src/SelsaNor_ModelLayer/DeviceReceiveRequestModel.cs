/*
 * Pairs one order id with OrderDetailIds packed into a single string, plus status and user.
 */
namespace SelsaNor_ModelLayer
{
    public class DeviceReceiveRequestModel
    {
        public int OrderId { get; set; }
        public string OrderDetailIds { get; set; }
        public string status { get; set; }
        public int UserId { get; set; }
    }
}
