/*
 * Holds a template path with user name and password.
 */
namespace SelsaNor_ModelLayer
{
    public class UserModel
    {
        public string TemplatePath { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
