/*
 * Reports success, the label as a string, and its order detail id.
 */
namespace SelsaNor_ModelLayer
{
    public class GetLabelResponseModel
    {
        public bool IsSuccess { get; set; }
        public string Label { get; set; }
        public int OrderDetailID { get; set; }
    }
}
