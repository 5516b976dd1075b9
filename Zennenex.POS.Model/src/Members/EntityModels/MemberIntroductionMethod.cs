/*
 * Lookup row for how a member was introduced, mapped to MEMBER_INTRODUCTION_METHOD, with branch
 * fields and a Members back collection.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.Members.EntityModels
{
    [Table("MEMBER_INTRODUCTION_METHOD")]
    public class MemberIntroductionMethod : System.IEquatable<MemberIntroductionMethod>, IBaseEntity, ICentralizableEntity, System.ICloneable
    {
        public MemberIntroductionMethod()
        {
            this.Members = new HashSet<Member>();
        }

        [Key]
        [Column("MEMBER_INTRODUCTION_METHOD_ID")]
        public int Id { get; set; }
        [StringLength(100)]
        [Column("MEMBER_INTRODUCTION_METHOD_NAME_VC")]
        public string Name { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }
        public virtual ICollection<Member> Members { get; set; }

        /// <summary>
        /// Equality is by Id only, so a clone or a separately loaded copy of the same row compares
        /// equal.
        /// </summary>
        public bool Equals(MemberIntroductionMethod other)
        {
            return this.Id == other.Id;
        }

        /// <summary>
        /// Shallow copy, so the clone shares the Members collection instance with the source.
        /// Member.Clone uses this to copy its introduction method.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone() as MemberIntroductionMethod;
        }
    }
}
