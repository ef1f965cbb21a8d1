/*
 * Carries the outcome of a duplicate IMEI check: remaining days, an error message, pending
 * validity days as text, a zero-value flag, SKU and model.
 */
namespace SelsaNor_ModelLayer
{
    public class IMEIDuplicacyModel
    {
        public int RemainingDays { get; set; }
        public string ErrorMessage { get; set; }
        public string PendingTradeInValidityDays { get; set; }
        public string CurrencySymbol { get; set; }
        public bool IsZeroValue { get; set; }
        public int SKUID { get; set; }
        public string DeviceModel { get; set; }
    }
}
