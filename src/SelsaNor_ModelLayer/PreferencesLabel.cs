/*
 * Pairs format and type strings with a list of GroupsLabel groups.
 */
using System.Collections.Generic;

namespace SelsaNor_ModelLayer
{
    public class PreferencesLabel
    {
        public string format { get; set; }
        public string type { get; set; }

        public List<GroupsLabel> groups { get; set; }

        /// <summary>
        /// Keeps the caller's list itself, not a copy, so later edits to it show here.
        /// </summary>
        public void setGroupList(List<GroupsLabel> groupList)
        {
            groups = groupList;
        }
    }
}
