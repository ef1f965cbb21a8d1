/*
 * Holds only an item's status as a string.
 */
namespace SelsaNor_ModelLayer
{
    public class ItemSummary
    {
        public string status { get; set; }
    }
}
