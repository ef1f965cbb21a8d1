/*
 * Wraps one CelldeTestGroup, the level under RootObject.Data.
 */
namespace SelsaNor_ModelLayer
{
    public class TestGroupData
    {
        public CelldeTestGroup CelldeTestGroup { get; set; }
    }
}
