/*
 * Combines label preferences with a wait_for_label_url value kept as a string.
 */
namespace SelsaNor_ModelLayer
{
    public class CreateLabelModel
    {
        public PreferencesLabel preferences { get; set; }
        public string wait_for_label_url { get; set; }
    }
}
