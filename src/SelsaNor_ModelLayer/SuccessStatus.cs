/*
 * Pairs a boolean status with a message string.
 */
namespace SelsaNor_ModelLayer
{
    public class SuccessStatus
    {
        public bool Status { get; set; }
        public string Message { get; set; }
    }
}
