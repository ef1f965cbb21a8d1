/*
 * Holds an enterprise client's email, name, username and password as plain strings.
 */
namespace SelsaNor_ModelLayer
{
    public class WarehouseXLite_EnterpriseModel
    {
        public string EmailAddress { get; set; }
        public string EnterPriseClientName { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
