/*
 * Wraps a price result: a success flag, make-model existence and call-function flags,
 * TradeInProPriceResponse data, message and error text, and an IMEIDuplicacyModel order detail.
 */
namespace SelsaNor_ModelLayer
{
    public class PriceResponseMessage
    {
        public IMEIDuplicacyModel OrderDetail { get; set; }
        public string DeviceModel { get; set; }
        public bool IsSuccess { get; set; }
        public bool IsMakeModelExists { get; set; }
        public bool IsCallFunction { get; set; }
        public TradeInProPriceResponse Data { get; set; }
        public string Message { get; set; }
        public string Error { get; set; }
        public string PendingTradeInValidityDays { get; set; }
    }
}
