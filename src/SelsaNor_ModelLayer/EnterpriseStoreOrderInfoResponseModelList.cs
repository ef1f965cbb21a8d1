/*
 * Wraps a list of order info rows under a property named Table.
 */
using System.Collections.Generic;

namespace SelsaNor_ModelLayer
{
    public class EnterpriseStoreOrderInfoResponseModelList
    {
        public List<EnterpriseStoreOrderInfoResponseModel> Table { get; set; }
    }
}
