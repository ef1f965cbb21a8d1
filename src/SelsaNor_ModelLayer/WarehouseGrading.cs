/*
 * Describes one grading test row with its pass flag, detail text, defect category and a
 * whole-number PercentageDeduction; unset integers read as 0 and TestResult as false.
 */
namespace SelsaNor_ModelLayer
{
    public class WarehouseGrading
    {
        public string Test { get; set; }
        public int TestID { get; set; }
        public bool TestResult { get; set; }
        public int TestParentID { get; set; }
        public string TestDetail { get; set; }
        public string TestImageID { get; set; }
        public int TestTypeID { get; set; }
        public string DefectCategory { get; set; }
        public int PercentageDeduction { get; set; }
    }
}
