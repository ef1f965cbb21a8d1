/*
 * Batches several UpdateIMEIModel entries under one batch ID and a users string.
 */
using System.Collections.Generic;

namespace SelsaNor_ModelLayer
{
    public class UpdateIMEIRequestModel
    {
        public string BatchManagementID { get; set; }
        public List<UpdateIMEIModel> list { get; set; }
        public string Users { get; set; }
    }
}
