namespace SelsaNor_ModelLayer
{
    public class BohNotificationModel
    {
    }
}
