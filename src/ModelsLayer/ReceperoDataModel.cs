/*
 * Describes a device make, category, serials, models, alias and capacity for one enterprise
 * partner, alongside the raw request and response bodies kept as text.
 */
namespace ModelsLayer
{
    public class ReceperoDataModel
    {
        public string Make { get; set; }
        public string Category { get; set; }
        public string Serials { get; set; }
        public string Models { get; set; }
        public string RequestBody { get; set; }
        public string ResponseBody { get; set; }
        public int EnterprisePartnerID { get; set; }
        public string DeviceModelAlias { get; set; }
        public string Capacity { get; set; }
    }
}
