/*
 * Same shape as ResponseMessage but with an untyped object payload.
 */
namespace SelsaNor_ModelLayer
{
    public class ResponseMessage1
    {
        public object Data { get; set; }
        public bool IsSuccess { get; set; }
    }
}
