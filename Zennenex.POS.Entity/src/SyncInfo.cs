/*
 * Holds one sync record: a sync date, a from/to date range, two type names as text and an optional
 * FKId. Every field except Id may be null.
 */
using System;

namespace Zennenex.POS.Entity
{
    public partial class SyncInfo
    {
        public int Id { get; set; }
        public Nullable<System.DateTime> SyncDate { get; set; }
        public Nullable<System.DateTime> FromDate { get; set; }
        public Nullable<System.DateTime> ToDate { get; set; }
        public string SoftwareTypeName { get; set; }
        public string TableTypeName { get; set; }
        public Nullable<int> FKId { get; set; }
    }
}
