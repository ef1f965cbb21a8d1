namespace SelsaNor_ModelLayer
{
    public class TeamModel
    {
    }
}
