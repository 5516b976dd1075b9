/*
 * Lookup row for a member kind, mapped to MEMBER_KIND with a name of up to 20 characters, branch
 * fields and a Members back collection.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.Members.EntityModels
{
    [Table("MEMBER_KIND")]
    public class MemberKind : System.IEquatable<MemberKind>, IBaseEntity, ICentralizableEntity, System.ICloneable
    {
        public MemberKind()
        {
            this.Members = new HashSet<Member>();
        }

        [Key]
        [Column("MEMBER_KIND_ID")]
        public int Id { get; set; }
        [StringLength(20)]
        [Column("MEMBER_KIND_NAME_VC")]
        public string Name { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }
        public virtual ICollection<Member> Members { get; set; }

        /// <summary>
        /// Shallow copy, so the Members collection instance is shared with the source.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone() as MemberKind;
        }

        /// <summary>
        /// Equality compares only Id, as in MemberIntroductionMethod.
        /// </summary>
        public bool Equals(MemberKind other) => this.Id == other.Id;
    }
}
