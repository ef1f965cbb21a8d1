/*
 * Pairs an image name with the numeric ID of the test it was taken for.
 */
namespace ModelLayer_Transaction
{
    public class FileNameModel
    {
        public string ImageName { get; set; }
        public int TestID { get; set; }
    }
}
