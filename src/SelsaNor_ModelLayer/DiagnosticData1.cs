/*
 * Pairs a test id with the test's name as text.
 */
namespace SelsaNor_ModelLayer
{
    public class DiagnosticData1
    {
        public int TestID { get; set; }
        public string Test { get; set; }
    }
}
