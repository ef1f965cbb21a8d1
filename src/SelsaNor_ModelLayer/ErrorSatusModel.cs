namespace SelsaNor_ModelLayer
{
    public class ErrorSatusModel
    {
    }
}
