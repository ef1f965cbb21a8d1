namespace SelsaNor_ModelLayer
{
    public class NewsletterSubscriberModel
    {
    }
}
