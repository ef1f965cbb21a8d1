/*
 * Returns inspection results: order and partner ids, failed and passed test ids as strings,
 * location, grade, a PDF image string and success.
 */
namespace SelsaNor_ModelLayer
{
    public class InspectionResponseModel
    {
        public int OrderDetailID { get; set; }
        public int McheckInformationID { get; set; }
        public int EnterprisePartnerID { get; set; }
        public string FailTestId { get; set; }
        public string PassTestId { get; set; }
        public string DeviceLocation { get; set; }
        public string PhoneGrade { get; set; }
        public string PDFImage { get; set; }
        public bool IsSuccess { get; set; }
    }
}
