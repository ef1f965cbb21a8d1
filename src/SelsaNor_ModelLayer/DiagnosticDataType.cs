/*
 * IMEI1 starts at 1 and later members count up by one, so Color is 9.
 */
namespace SelsaNor_ModelLayer
{
    public enum DiagnosticDataType
    {
        IMEI1 = 1,
        IMEI2,
        SerialNumber,
        DeviceOS,
        OS_Version,
        Manufacturer,
        Model,
        StorageCapacity,
        Color
    }
}
