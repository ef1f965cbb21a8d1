/*
 * Holds a single integer SKUID and nothing else.
 */
namespace SelsaNor_ModelLayer
{
    public class OverridePhoneModelsResponse
    {
        public int SKUID { get; set; }
    }
}
