namespace SelsaNor_ModelLayer
{
    public class AssetsDetail
    {
    }
}
