/*
 * Maps one test, by ID and name, to two other integer test IDs.
 */
namespace SelsaNor_ModelLayer
{
    public class Warehouse_XCelldeTestsModel
    {
        public int TestID { get; set; }
        public int CellDeChildTestId { get; set; }
        public int McheckTestID { get; set; }
        public string Test { get; set; }
    }
}
