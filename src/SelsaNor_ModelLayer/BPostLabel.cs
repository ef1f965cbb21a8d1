/*
 * Carries one label as a string payload alongside its barcode string.
 */
namespace SelsaNor_ModelLayer
{
    public class BPostLabel
    {
        public string bytes { get; set; }
        public string barcode { get; set; }
    }
}
