/*
 * Pairs an integer status and a lost-stolen flag with a description text.
 */
namespace SelsaNor_ModelLayer
{
    public class LostStolenModel
    {
        public int status { get; set; }
        public bool isLostStolen { get; set; }
        public string Description { get; set; }
    }
}
