/*
 * Selects tests; GetAllTest is nullable, so it can be true, false or unset.
 */
namespace ModelsLayer
{
    public class TestList
    {
        public bool? GetAllTest { get; set; }
        public string TestIds { get; set; }
        public string Tests { get; set; }
    }
}
