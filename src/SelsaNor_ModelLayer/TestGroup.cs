/*
 * Describes one test: parent ID and name, deduction text, sequence number and a bgClass string.
 */
namespace SelsaNor_ModelLayer
{
    public class TestGroup
    {
        public int TestID { get; set; }
        public string ParentID { get; set; }
        public string ParentTest { get; set; }
        public string Deduction { get; set; }
        public int TestSequenceID { get; set; }
        public string bgClass { get; set; }
    }
}
