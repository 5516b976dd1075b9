/*
 * Maps a GroupDetail row that places a member or a ware, each given by a nullable id, into the
 * group named by GroupMasterId. Equality compares Id only.
 */
using Zennenex.POS.Model.ModelBase;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.Grouping.EntityModels
{
    [Table("GroupDetail")]
    public class GroupDetail : IBaseEntity, IEquatable<GroupDetail>
    {
        [Key, Column("Id")]
        public int Id { get; set; }

        [Column("GroupMasterId")]
        public int GroupMasterId { get; set; }

        /// <summary>
        /// MemberId and WareId are both nullable, so a row may carry either, both or neither.
        /// </summary>
        [Column("MemberId")]
        public int? MemberId { get; set; }

        [Column("WareId")]
        public int? WareId { get; set; }

        /// <summary>
        /// Navigation Metadata.
        /// </summary>
        public virtual GroupMaster GroupMaster { get; set; }

        public bool Equals(GroupDetail other)
        {
            return Id == other.Id;
        }
    }
}
