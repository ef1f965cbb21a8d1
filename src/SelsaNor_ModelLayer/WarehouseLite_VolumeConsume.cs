/*
 * Pairs an enterprise client's licence volume with the volume consumed, both whole numbers, plus
 * the client's name and email address.
 */
namespace SelsaNor_ModelLayer
{
    public class WarehouseLite_VolumeConsume
    {
        public int EnterPriseClientLicenceVolume { get; set; }
        public int VolumeConsumed { get; set; }
        public string EnterPriseClientEmailAddress { get; set; }
        public string EnterPriseClientName { get; set; }
    }
}
