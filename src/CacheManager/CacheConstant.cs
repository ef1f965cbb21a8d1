/*
 * Holds cache key names as constants, each string equal to its identifier, so code keying a cache
 * shares one spelling per entry.
 */
namespace CacheManager
{
    public static class CacheConstant
    {
        public const string GradingDetails = "GradingDetails";
        public const string LogisticsDefault = "LogisticsDefault";
        public const string PhoneModelDetails = "PhoneModelDetails";
        public const string PhoneModelTac = "PhoneModelTac";
        public const string PricingCacheAudit = "PricingCacheAudit";
        public const string PricingDetails = "PricingDetails";
        public const string TradeInDevices = "TradeInDevices";
    }
}
