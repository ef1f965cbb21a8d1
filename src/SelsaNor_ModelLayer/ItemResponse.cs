/*
 * Holds one item's reference, product, barcode, item, article and consignment ids with its status
 * and description, all as strings.
 */
namespace SelsaNor_ModelLayer
{
    public class ItemResponse
    {
        public string ItemReference { get; set; }
        public string ProductId { get; set; }
        public string BarcodeId { get; set; }
        public string ItemId { get; set; }
        public string ItemStatus { get; set; }
        public string ArticleId { get; set; }
        public string ConsignmentId { get; set; }
        public string ItemDescription { get; set; }
    }
}
