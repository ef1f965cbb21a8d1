/*
 * Wraps a single WarehouseLite_VolumeConsume instance, which stays null until assigned.
 */
namespace SelsaNor_ModelLayer
{
    public class WarehouseLite_VolumeConsume_EmailModel
    {
        public WarehouseLite_VolumeConsume _WarehouseLite_VolumeConsume { get; set; }
    }
}
