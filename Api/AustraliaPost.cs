using BussinessLayer.Channels;
using Newtonsoft.Json;
using SelsaNor_ModelLayer;

namespace Api
{
    /// <summary>
    /// POST /api/AustraliaPost/BookReturn?EnterprisePartnerID=&amp;CacheManagerID=: the web layer's booking of an Australia Post
    /// return, run on one blSelsaNor_Shipment, whose carrier settings GetShipmentDetailsForApi sets for PostShipment
    /// </summary>
    public class AustraliaPost
    {
        private readonly blSelsaNor_Shipment shipment;

        public AustraliaPost(int EnterprisePartnerID, int CacheManagerID)
        {
            shipment = new blSelsaNor_Shipment(EnterprisePartnerID, CacheManagerID);
        }

        /// <summary>
        /// the created shipment with its stored ShipmentID, or the carrier's answer when it creates none
        /// </summary>
        public object BookReturn(CreateShipmentOrder request)
        {
            CreateShipmentsModel shipments = new CreateShipmentsModel();
            shipment.GetShipmentDetailsForApi(request, shipments, new CreateLabelModel());
            string answer = shipment.PostShipment("shipments", shipments);
            CreateShipmentsModel created = JsonConvert.DeserializeObject<CreateShipmentsModel>(answer);
            if (created == null || created.shipments == null)
            {
                return answer;
            }
            return new { created.shipments, ShipmentID = shipment.AddShipmentDetails(created) };
        }
    }
}
