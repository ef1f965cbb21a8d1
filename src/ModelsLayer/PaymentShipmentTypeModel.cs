using System.Collections.Generic;

namespace ModelsLayer
{
    public class PaymentShipmentTypeModel
    {
        public string PaymentIntegrationList { get; set; }
        public List<EnterpriseMultipleChoicsLogisticModel> LogisticChoiceList { get; set; }
        public List<AccountTypeModel> AccountTypeList { get; set; }
    }
}
