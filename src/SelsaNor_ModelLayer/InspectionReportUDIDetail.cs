namespace SelsaNor_ModelLayer
{
    public class InspectionReportUDIDetail
    {
        public string UDIBeforeInspection { get; set; }
        public string EnterPriseClientBeforeInspectionTypeID { get; set; }
        public string UDIAfterInspection { get; set; }
        public string EnterPriseClientAfterInspectionTypeID { get; set; }
    }
}
