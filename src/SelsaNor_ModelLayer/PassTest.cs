/*
 * Holds one integer TestID with no result attached, unlike TestData.
 */
namespace SelsaNor_ModelLayer
{
    public class PassTest
    {
        public int TestID { get; set; }
    }
}
