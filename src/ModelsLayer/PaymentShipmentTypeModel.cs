/*
 * Groups three lists: payment integrations, logistic choices and account types, each null until
 * assigned.
 */
using System.Collections.Generic;
using SelsaNor_ModelLayer;

namespace ModelsLayer
{
    public class PaymentShipmentTypeModel
    {
        public List<PaymentIntegrationData> PaymentIntegrationList { get; set; }
        public List<EnterpriseMultipleChoicsLogisticModel> LogisticChoiceList { get; set; }
        public List<AccountTypeModel> AccountTypeList { get; set; }
    }
}
