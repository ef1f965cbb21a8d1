namespace ModelsLayer
{
    public class EnterpriseMultipleChoicsLogisticModel
    {
    }
}
