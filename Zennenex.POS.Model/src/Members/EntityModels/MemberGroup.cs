/*
 * Maps a named member group to the GROUP table. Its MemberGroupMembers collection holds the join
 * rows that place members in the group and is started empty by the constructor.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.Members.EntityModels
{
    [Table("GROUP")]
    public class MemberGroup
    {
        public MemberGroup()
        {
            MemberGroupMembers = new HashSet<MemberGroupMember>();
        }

        [Key]
        [Column("GROUP_ID")]
        public int Id { get; set; }
        [StringLength(100)]
        [Column("GROUP_NAME_VC")]
        public string Name { get; set; }
        [StringLength(1000)]
        [Column("GROUP_DESCRIPTION_VC")]
        public string Descriptions { get; set; }
        public virtual ICollection<MemberGroupMember> MemberGroupMembers { get; set; }
    }
}
