/*
 * Maps one named test ID to a single other test ID.
 */
namespace SelsaNor_ModelLayer
{
    public class Warehouse_XSelsanorTestsModel
    {
        public int TestID { get; set; }
        public string Test { get; set; }
        public int McheckTestID { get; set; }
    }
}
