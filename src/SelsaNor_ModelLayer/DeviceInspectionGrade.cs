/*
 * Links a test to one grade, with its name, sequence number and an int percentage deduction.
 */
namespace SelsaNor_ModelLayer
{
    public class DeviceInspectionGrade
    {
        public int TestID { get; set; }
        public int GradeID { get; set; }
        public string GradeName { get; set; }
        public int TestGradeSequence { get; set; }
        public int PercentageDeduction { get; set; }
    }
}
