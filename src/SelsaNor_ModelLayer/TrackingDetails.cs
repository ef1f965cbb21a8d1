/*
 * Holds article, consignment and barcode ID strings.
 */
namespace SelsaNor_ModelLayer
{
    public class TrackingDetails
    {
        public string article_id { get; set; }
        public string consignment_id { get; set; }
        public string barcode_id { get; set; }
    }
}
