/*
 * Stores one property per row, keyed by id and an optional objectid, with text in value and
 * uvalue, binary data in lvalue and an int version.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
    public partial class dtproperties
    {
        public int id { get; set; }
        public Nullable<int> objectid { get; set; }
        public string property { get; set; }
        public string value { get; set; }
        public string uvalue { get; set; }
        public byte[] lvalue { get; set; }
        public int version { get; set; }
    }
}
