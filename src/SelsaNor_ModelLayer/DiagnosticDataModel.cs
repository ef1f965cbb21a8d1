/*
 * Groups a subscriber product id and UDI with a list of DiagnosticData id-result pairs.
 */
using System.Collections.Generic;

namespace SelsaNor_ModelLayer
{
    public class DiagnosticDataModel
    {
        public string SubscriberProductID { get; set; }
        public List<DiagnosticData> DiagnosticData { get; set; }
        public string UDI { get; set; }
    }
}
