namespace SelsaNor_ModelLayer
{
    public class LanguageModel
    {
    }
}
