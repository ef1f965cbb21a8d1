/*
 * Pairs one test identifier with a boolean result.
 */
namespace SelsaNor_ModelLayer
{
    public class MCheckResult
    {
        public int McheckTestID { get; set; }
        public bool TestResult { get; set; }
    }
}
