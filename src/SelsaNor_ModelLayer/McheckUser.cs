/*
 * Holds a username, password and grant_type string alongside an integer McheckAPI value.
 */
namespace SelsaNor_ModelLayer
{
    public class McheckUser
    {
        public int McheckAPI { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string grant_type { get; set; }
    }
}
