/*
 * Maps three member-related tables: fingerprint templates stored as raw bytes per finger index,
 * member phone numbers of up to 11 characters with an optional byte type, and named member types
 * with their members.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.Members.EntityModels
{
    [Table("Fingerprint")]
    public class FingerPrint
    {
        [Key]
        public int Id { get; set; }

        public byte FingerIndex { get; set; }

        /// <summary>
        /// Template bytes are stored and returned as given, with no format check here.
        /// </summary>
        public byte[] Template { get; set; }

        public int MemberId { get; set; }
    }

    [Table("MemberPhone")]
    public class MemberPhone : System.ICloneable
    {
        [Key]
        public int Id { get; set; }
        public int MemberId { get; set; }
        [StringLength(11)]
        public string Phone { get; set; }
        public byte? PhoneType { get; set; }
        public virtual Member Member { get; set; }

        /// <summary>
        /// Shallow copy, so the clone keeps the same Member reference.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone() as MemberPhone;
        }
    }

    [Table("MemberType")]
    public class MemberType
    {
        [Key]
        public int Id { get; set; }
        [StringLength(30)]
        public string Name { get; set; }
        public virtual ICollection<Member> Members { get; set; }
    }
}
