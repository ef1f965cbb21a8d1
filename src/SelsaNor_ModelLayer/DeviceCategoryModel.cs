namespace SelsaNor_ModelLayer
{
    public class DeviceCategoryModel
    {
    }
}
