namespace SelsaNor_ModelLayer
{
    public class CapturingdeviceconditionModel
    {
    }
}
