/*
 * Reports whether an address was found, with a list of numeric place IDs.
 */
using System.Collections.Generic;

namespace SelsaNor_ModelLayer
{
    public class AddressValidationResponse
    {
        public List<int> PlaceList { get; set; }
        public bool found { get; set; }
    }
}
