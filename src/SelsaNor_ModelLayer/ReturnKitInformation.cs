namespace SelsaNor_ModelLayer
{
    public class ReturnKitInformation
    {
        public int ReturnKitRequestDays { get; set; }
        public int ReturnKitAllowedRequestTime { get; set; }
        public int ReturnKitRequestExpiredDays { get; set; }
        public string QuoteExpireDays { get; set; }
    }
}
