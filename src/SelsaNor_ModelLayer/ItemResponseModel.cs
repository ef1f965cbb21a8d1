/*
 * Pairs an item reference with its description.
 */
namespace SelsaNor_ModelLayer
{
    public class ItemResponseModel
    {
        public string itemReference { get; set; }
        public string itemDescription { get; set; }
    }
}
