/*
 * Records a customer club message by a type id and a foreign id, with a creation time and
 * free-text extra information.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System;
    
    public class CustomerClubMessage
    {
        public int Id { get; set; }
        public Nullable<int> ForeignId { get; set; }
        public Nullable<int> MessageTypeId { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public string ExtraInformation { get; set; }
    }
}
