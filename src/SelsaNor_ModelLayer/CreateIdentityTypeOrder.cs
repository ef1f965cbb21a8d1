/*
 * Carries only an image name string.
 */
namespace SelsaNor_ModelLayer
{
    public class CreateIdentityTypeOrder
    {
        public string imageName { get; set; }
    }
}
