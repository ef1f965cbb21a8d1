/*
 * Wraps a list of Warehouse_UserModel entries under the users property.
 */
using System.Collections.Generic;

namespace SelsaNor_ModelLayer
{
    public class CommonRoleEUserModel
    {
        public List<Warehouse_UserModel> users { get; set; }
    }
}
