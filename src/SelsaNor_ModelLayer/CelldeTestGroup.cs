/*
 * Wraps a list of TestGroup rows under a property named Table.
 */
using System.Collections.Generic;

namespace SelsaNor_ModelLayer
{
    public class CelldeTestGroup
    {
        public List<TestGroup> Table { get; set; }
    }
}
