/*
 * Wraps a BPostLabels container, which in turn holds a single BPostLabel.
 */
namespace SelsaNor_ModelLayer
{
    public class BPostLabelResponse
    {
        public BPostLabels labels { get; set; }
    }
}
