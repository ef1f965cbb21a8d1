/*
 * Pairs a test ID with its boolean result, the same shape as MCheckResult.
 */
namespace SelsaNor_ModelLayer
{
    public class TestData
    {
        public int TestID { get; set; }
        public bool TestResult { get; set; }
    }
}
