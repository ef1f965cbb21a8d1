/*
 * Groups a list of serial strings under one make, category and models string.
 */
using System.Collections.Generic;

namespace SelsaNor_ModelLayer
{
    public class Make
    {
        public List<string> serials { get; set; }
        public string make { get; set; }
        public string category { get; set; }
        public string models { get; set; }
    }
}
