/*
 * Holds a postal address whose street lines sit in a list that addLine creates on first use.
 */
using System.Collections.Generic;

namespace SelsaNor_ModelLayer
{
    public class Address
    {
        public string suburb { get; set; }
        public string state { get; set; }
        public string postcode { get; set; }
        public string name { get; set; }
        public string email { get; set; }
        public string phone { get; set; }
        public string business_name { get; set; }

        public List<string> lines { get; set; }

        /// <summary>
        /// Creates lines when null, so it works on a fresh or deserialized address; null and
        /// repeated lines are added as given.
        /// </summary>
        public void addLine(string line)
        {
            if (lines == null)
            {
                lines = new List<string>();
            }
            lines.Add(line);
        }
    }
}
