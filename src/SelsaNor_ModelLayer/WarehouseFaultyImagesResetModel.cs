namespace SelsaNor_ModelLayer
{
    public class WarehouseFaultyImagesResetModel
    {
    }
}
