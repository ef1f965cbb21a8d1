namespace SelsaNor_ModelLayer
{
    public class DiagnosticInformation
    {
    }
}
