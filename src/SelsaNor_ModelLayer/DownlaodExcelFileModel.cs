namespace SelsaNor_ModelLayer
{
    public class DownlaodExcelFileModel
    {
    }
}
