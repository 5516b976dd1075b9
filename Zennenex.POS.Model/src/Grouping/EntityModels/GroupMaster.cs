/*
 * Maps a GroupMaster row: a named, optionally typed group with a description and an active flag.
 * It owns GroupDetail members and QueryString rows, and both point back to it through
 * GroupMasterId. Equality compares Id only.
 */
using Zennenex.POS.Model.ModelBase;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.Grouping.EntityModels
{
    [Table("GroupMaster")]
    public class GroupMaster : IBaseEntity, IEquatable<GroupMaster>
    {
        [Key, Column("Id")]
        public int Id { get; set; }

        [StringLength(100), Column("GroupName")]
        public string GroupName { get; set; }

        /// <summary>
        /// GroupType and EntityType are nullable integer codes whose meanings are not defined in
        /// this model.
        /// </summary>
        [Column("GroupType")]
        public int? GroupType { get; set; }

        [Column("EntityType")]
        public int? EntityType { get; set; }

        /// <summary>
        /// The description allows 1000 characters, ten times the 100 that StringLength allows for
        /// GroupName.
        /// </summary>
        [StringLength(1000), Column("GroupDescription")]
        public string GroupDescription { get; set; }

        [Column("IsActive")]
        public bool IsActive { get; set; }

        /// <summary>
        /// Foreign Key.
        /// </summary>
        public virtual ICollection<GroupDetail> GroupDetails { get; set; }

        public virtual ICollection<QueryString> QueryStrings { get; set; }

        public bool Equals(GroupMaster other)
        {
            return Id == other.Id;
        }
    }
}
