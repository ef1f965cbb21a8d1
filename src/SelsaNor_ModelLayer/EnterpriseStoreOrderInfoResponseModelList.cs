using System.Collections.Generic;

namespace SelsaNor_ModelLayer
{
    public class EnterpriseStoreOrderInfoResponseModelList
    {
        public List<PhoneModel> Table { get; set; }
    }
}
