/*
 * Holds a named diagram row with principal_id, diagram_id, an optional version and a byte-array
 * definition.
 */
using System;

namespace Zennenex.POS.Entity
{
    public partial class sysdiagrams
    {
        public string name { get; set; }
        public int principal_id { get; set; }
        public int diagram_id { get; set; }
        public Nullable<int> version { get; set; }
        public byte[] definition { get; set; }
    }
}
