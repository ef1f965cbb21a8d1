/*
 * Pairs a file name with its content held as one string.
 */
namespace SelsaNor_ModelLayer
{
    public class FileUploadModel
    {
        public string Filename { get; set; }
        public string FileContent { get; set; }
    }
}
