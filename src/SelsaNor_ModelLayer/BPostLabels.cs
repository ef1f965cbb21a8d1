/*
 * Holds a single BPostLabel reference, not a collection, despite the plural name.
 */
namespace SelsaNor_ModelLayer
{
    public class BPostLabels
    {
        public BPostLabel label { get; set; }
    }
}
