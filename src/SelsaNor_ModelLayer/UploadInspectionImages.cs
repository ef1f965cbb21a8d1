namespace SelsaNor_ModelLayer
{
    public class UploadInspectionImages
    {
    }
}
