namespace SelsaNor_ModelLayer
{
    public class WarehouseUnexpectedQuoteReponseModel
    {
    }
}
