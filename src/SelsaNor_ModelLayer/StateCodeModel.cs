namespace SelsaNor_ModelLayer
{
    public class StateCodeModel
    {
    }
}
