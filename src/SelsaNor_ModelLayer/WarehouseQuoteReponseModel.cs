/*
 * Returns failed test names as one string together with a language ID.
 */
namespace SelsaNor_ModelLayer
{
    public class WarehouseQuoteReponseModel
    {
        public string FailedTestNames { get; set; }
        public int LanguageID { get; set; }
    }
}
