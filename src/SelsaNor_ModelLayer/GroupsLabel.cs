/*
 * Holds label layout options, including branding, group and both offsets, all as strings.
 */
namespace SelsaNor_ModelLayer
{
    public class GroupsLabel
    {
        public string branded { get; set; }
        public string layout { get; set; }
        public string left_offset { get; set; }
        public string top_offset { get; set; }
        public string group { get; set; }
    }
}
