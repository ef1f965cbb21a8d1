/*
 * Holds a list of Shipment objects that setShipments replaces.
 */
using System.Collections.Generic;

namespace SelsaNor_ModelLayer
{
    public class CreateShipmentsModel
    {
        public List<Shipment> shipments { get; set; }

        /// <summary>
        /// Stores the given reference, so later changes to that list show through shipments.
        /// </summary>
        public void setShipments(List<Shipment> shipmentList)
        {
            shipments = shipmentList;
        }
    }
}
