namespace SelsaNor_ModelLayer
{
    public class WarehouseXReportRequestModel
    {
    }
}
