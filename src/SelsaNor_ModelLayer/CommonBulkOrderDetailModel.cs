/*
 * Bundles a batch of BulkOrderDetailModel rows with the batch, user, warehouse and enterprise ids
 * and the check switches that apply to the whole batch.
 */
using System.Collections.Generic;

namespace SelsaNor_ModelLayer
{
    public class CommonBulkOrderDetailModel
    {
        public List<int> EnterprisePartnerList { get; set; }
        public List<BulkOrderDetailModel> bulkOrderDetail { get; set; }
        public string BatchManagementID { get; set; }
        public int UserID { get; set; }
        public string WarehouseID { get; set; }
        public string SubscriberProductID { get; set; }
        /// <summary>
        /// These check flags default to false when not set.
        /// </summary>
        public bool IsStolenCheck { get; set; }
        public bool IsFmipCheck { get; set; }
        public bool IsOrderDetailCheck { get; set; }
        public bool IsDefaultApp { get; set; }
        public int EnterpriseID { get; set; }
        /// <summary>
        /// BerTest is a string here, while each row carries its own bool IsBer.
        /// </summary>
        public string BerTest { get; set; }
    }
}
