/*
 * Pairs a test id with a bool result.
 */
namespace SelsaNor_ModelLayer
{
    public class InspectionResultModel
    {
        public int TestID { get; set; }
        public bool TestResult { get; set; }
    }
}
