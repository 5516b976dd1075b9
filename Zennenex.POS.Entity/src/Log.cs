/*
 * Records one property change: session, optional transaction, timestamp, change kind as a byte,
 * then the table, optional record ID, property name and the old and new values. The values are
 * strings, so callers convert them in both directions.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
    public class Log
    {
        public int Id { get; set; }
        public int SessionId { get; set; }
        public Nullable<int> TransactionId { get; set; }
        public System.DateTime LogDate { get; set; }
        public byte ChangeType { get; set; }
        public string TableName { get; set; }
        public Nullable<int> RecordId { get; set; }
        public string PropertyName { get; set; }
        public string OldValue { get; set; }
        public string NewValue { get; set; }
    
        public virtual Session Session { get; set; }
    }
}
