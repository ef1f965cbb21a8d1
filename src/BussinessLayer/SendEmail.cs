using IntegrationService;
using SelsaNor_ModelLayer;

namespace BussinessLayer
{
    /// <summary>
    /// queues a mail on the mail-queue service
    /// </summary>
    public class SendEmail : BaseServices
    {
        public SendEmail() : base(Config.MailQueueServiceURL + "/api/MailQueue/")
        {
        }

        public string AddToMailQueue(EmailQueue obj)
        {
            return Post("AddToMailQueue", obj);
        }
    }
}
