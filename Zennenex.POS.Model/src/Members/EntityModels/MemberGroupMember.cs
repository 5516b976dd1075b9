/*
 * Maps the MEMBER_GROUP join row that links one Member to one MemberGroup. Both keys are nullable,
 * so a row can exist with either side unset.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.Members.EntityModels
{
    [Table("MEMBER_GROUP")]
    public class MemberGroupMember : System.ICloneable
    {
        [Key]
        [Column("MEMBER_GROUP_ID")]
        public int Id { get; set; }
        [Column("MEMBER_ID")]
        public int? MemberId { get; set; }
        [Column("GROUP_ID")]
        public int? GroupId { get; set; }
        public virtual MemberGroup MemberGroup { get; set; }
        public virtual Member Member { get; set; }

        /// <summary>
        /// Shallow copy, so the Member and MemberGroup references are shared with the source.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone() as MemberGroupMember;
        }
    }
}
