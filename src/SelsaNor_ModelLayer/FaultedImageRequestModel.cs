/*
 * Carries order detail, enterprise, partner, device category and language ids as ints, each 0 when
 * unset.
 */
namespace SelsaNor_ModelLayer
{
    public class FaultedImageRequestModel
    {
        public int OrderDetailID { get; set; }
        public int EnterpriseID { get; set; }
        public int EnterprisePartnerID { get; set; }
        public int DeviceCategoryID { get; set; }
        public int DeviceCategoryType { get; set; }
        public int LanguageID { get; set; }
    }
}
