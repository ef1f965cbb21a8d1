/*
 * Pairs a success flag with an InspectionRequestModel payload.
 */
namespace SelsaNor_ModelLayer
{
    public class ResponseMessage
    {
        public InspectionRequestModel Data { get; set; }
        public bool IsSuccess { get; set; }
    }
}
