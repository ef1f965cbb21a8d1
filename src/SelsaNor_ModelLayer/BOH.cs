namespace SelsaNor_ModelLayer
{
    public class BOH
    {
    }
}
