namespace SelsaNor_ModelLayer
{
    public class CommonImagePriceResponseModel
    {
        public Warehouse_xPhonemodelQuotedPriceResponse priceModel { get; set; }
    }
}
