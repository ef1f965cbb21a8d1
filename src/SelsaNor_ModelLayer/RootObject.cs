/*
 * Top wrapper whose Data holds a TestGroupData, which in turn holds a CelldeTestGroup.
 */
namespace SelsaNor_ModelLayer
{
    public class RootObject
    {
        public TestGroupData Data { get; set; }
    }
}
