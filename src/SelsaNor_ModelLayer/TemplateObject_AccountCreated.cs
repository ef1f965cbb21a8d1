/*
 * Supplies a template path, base and website URLs, first name, user name and password for
 * account-created text.
 */
namespace SelsaNor_ModelLayer
{
    public class TemplateObject_AccountCreated
    {
        public string TemplatePath { get; set; }
        public string appBaseUrl { get; set; }
        public string WebsiteURL { get; set; }
        public string FirstName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
