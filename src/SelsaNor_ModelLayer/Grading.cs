/*
 * Describes one grading test for a device category and language: its ids, type, sequence, name,
 * detail and the percentage deducted.
 */
namespace SelsaNor_ModelLayer
{
    public class Grading
    {
        public int DeviceCategoryID { get; set; }
        public int DeviceCategoryType { get; set; }
        public int LanguageID { get; set; }
        public int TestID { get; set; }
        /// <summary>
        /// Kept apart from TestID, so the two ids can differ for the same test.
        /// </summary>
        public int McheckTestID { get; set; }
        public int TestTypeID { get; set; }
        public string Test { get; set; }
        public string TestDetail { get; set; }
        public int EnterprisePartnerID { get; set; }
        public int TestSequenceID { get; set; }
        public int PercentageDeduction { get; set; }
    }
}
