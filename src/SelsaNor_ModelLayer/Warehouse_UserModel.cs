namespace SelsaNor_ModelLayer
{
    public class Warehouse_UserModel
    {
        public int UserID { get; set; }
        public string WarehouseID { get; set; }
        public string SubscriberProductID { get; set; }
    }
}
