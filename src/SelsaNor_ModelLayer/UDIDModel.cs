/*
 * Holds a single UDI string.
 */
namespace SelsaNor_ModelLayer
{
    public class UDIDModel
    {
        public string UDI { get; set; }
    }
}
