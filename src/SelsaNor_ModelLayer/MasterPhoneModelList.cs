/*
 * Wraps a list of PhoneModel rows in a single property named Table.
 */
using System.Collections.Generic;

namespace SelsaNor_ModelLayer
{
    public class MasterPhoneModelList
    {
        public List<PhoneModel> Table { get; set; }
    }
}
