/*
 * Reports validation with an order detail and error message; IsValid starts true, so a new result
 * counts as valid until set false.
 */
namespace SelsaNor_ModelLayer
{
    public class ValidateResult
    {
        public IMEIDuplicacyModel OrderDetail { get; set; }
        public bool IsValid { get; set; } = true;
        public string ErrorMessage { get; set; }
    }
}
