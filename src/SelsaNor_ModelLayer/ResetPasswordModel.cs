/*
 * Holds email, user name and password strings plus a flag for a resend click.
 */
namespace SelsaNor_ModelLayer
{
    public class ResetPasswordModel
    {
        public string EmailAddress { get; set; }
        public string UserName { get; set; }
        public bool IsResendButtonClicked { get; set; }
        public string Password { get; set; }
    }
}
