namespace SelsaNor_ModelLayer
{
    public class TestToolTipModel
    {
    }
}
