/*
 * Carries one device's order detail, IMEI, serial and enterprise ids with an FMIP check result and
 * lost-or-stolen flags.
 */
namespace SelsaNor_ModelLayer
{
    public class Duediligence
    {
        public int OrderDetailID { get; set; }
        public string IMEI { get; set; }
        public string SerialNumber { get; set; }
        public int EnterPriseID { get; set; }
        public int EnterPrisePartnerID { get; set; }
        public int ApplicationID { get; set; }
        public int ValidityMinute { get; set; }
        /// <summary>
        /// A nested FMIPModel that stays null until set.
        /// </summary>
        public FMIPModel _Fmip { get; set; }
        public bool IsReciperoAPICalled { get; set; }
        public int ReciprostoreID { get; set; }
        public bool IsStolen { get; set; }
    }
}
