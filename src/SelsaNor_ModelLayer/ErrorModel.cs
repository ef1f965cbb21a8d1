/*
 * Records an error message and code with the API URL and order detail involved.
 */
namespace SelsaNor_ModelLayer
{
    public class ErrorModel
    {
        public string message { get; set; }
        public string RequestApiUrl { get; set; }
        public int OrderDetailId { get; set; }
        public string code { get; set; }
    }
}
