/*
 * Describes one device in a bulk order: identifiers, names, OS, maker, cosmetic grade and
 * lost-or-stolen flags.
 */
namespace SelsaNor_ModelLayer
{
    public class BulkOrderDetailModel
    {
        public string DeviceID { get; set; }
        public string MarketingName { get; set; }
        public string TechnicalName { get; set; }
        /// <summary>
        /// A string, not a number, so any arithmetic needs parsing first.
        /// </summary>
        public string storagePercent { get; set; }
        public bool IsBer { get; set; }
        public bool IsCustomLostStolen { get; set; }
        public int ExtraPriseValue { get; set; }
        public string CosmeticGradeID { get; set; }
        public string DeviceOS { get; set; }
        public string Manufacturer { get; set; }
        /// <summary>
        /// originalserialNo and serialnumber are separate strings; nothing here links or compares
        /// them.
        /// </summary>
        public string originalserialNo { get; set; }
        public string serialnumber { get; set; }
    }
}
