/*
 * Maps one member address row to MEMBER_ADDRESS, linked to its Member by MemberId, with an
 * optional region and a byte address type.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.Members.EntityModels
{
    [Table("MEMBER_ADDRESS")]
    public class MemberAddress : System.ICloneable
    {
        [Key]
        public int Id { get; set; }
        [Column("MEMBER_ID")]
        public int MemberId { get; set; }
        [Column("MemberAddress")]
        public string Address { get; set; }
        public int? RegionId { get; set; }
        public byte? AddressType { get; set; }
        public virtual Member Member { get; set; }

        /// <summary>
        /// MemberwiseClone is shallow, so the copy shares the same Member instance as the source.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone() as MemberAddress;
        }
    }
}
