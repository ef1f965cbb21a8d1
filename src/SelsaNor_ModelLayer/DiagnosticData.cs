/*
 * Pairs a diagnostic id with its result as text.
 */
namespace SelsaNor_ModelLayer
{
    public class DiagnosticData
    {
        public int DiagnosticID { get; set; }
        public string DiagnosticResult { get; set; }
    }
}
