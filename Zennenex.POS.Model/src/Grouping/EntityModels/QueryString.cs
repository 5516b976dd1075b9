/*
 * Maps a QueryString row that holds a text Value and an integer QueryType for the GroupMaster
 * named by GroupMasterId, with a navigation back to that group.
 */
using Zennenex.POS.Model.ModelBase;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.Grouping.EntityModels
{
    [Table("QueryString")]
    public class QueryString : IBaseEntity, IEquatable<QueryString>
    {
        [Key, Column("Id")]
        public int Id { get; set; }

        [Column("GroupMasterId")]
        public int GroupMasterId { get; set; }

        /// <summary>
        /// Value has no StringLength attribute, unlike the text columns of GroupMaster.
        /// </summary>
        [Column("Value")]
        public string Value { get; set; }

        [Column("QueryType")]
        public int QueryType { get; set; }

        public virtual GroupMaster GroupMaster { get; set; }

        public bool Equals(QueryString other)
        {
            return Id == other.Id;
        }
    }
}
