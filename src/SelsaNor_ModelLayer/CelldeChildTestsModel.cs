namespace SelsaNor_ModelLayer
{
    public class CelldeChildTestsModel
    {
    }
}
