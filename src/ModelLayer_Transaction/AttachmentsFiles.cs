/*
 * Holds one attached file's name and path together with the test it belongs to.
 */
namespace ModelLayer_Transaction
{
    public class AttachmentsFiles
    {
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public string TestName { get; set; }
    }
}
