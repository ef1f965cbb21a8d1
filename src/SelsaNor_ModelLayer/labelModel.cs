/*
 * Holds one label, carried as a string in PDFImage.
 */
namespace SelsaNor_ModelLayer
{
    public class labelModel
    {
        public string PDFImage { get; set; }
    }
}
