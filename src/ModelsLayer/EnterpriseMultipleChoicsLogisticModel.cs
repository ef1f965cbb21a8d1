namespace ModelsLayer
{
    public class EnterpriseMultipleChoicsLogisticModel
    {
        public int LogisticChoiceID { get; set; }
        public string LogisticChoiceKey { get; set; }
    }
}
