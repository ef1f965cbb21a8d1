/*
 * Bundles body, body type, header and method name strings with an integer order detail identifier.
 */
namespace SelsaNor_ModelLayer
{
    public class LogisticRequestResponseModel
    {
        public string Body { get; set; }
        public string BodyType { get; set; }
        public string Header { get; set; }
        public string MethodName { get; set; }
        public int OrderDetailId { get; set; }
    }
}
