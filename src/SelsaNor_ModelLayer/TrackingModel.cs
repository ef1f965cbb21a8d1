namespace SelsaNor_ModelLayer
{
    public class TrackingModel
    {
    }
}
