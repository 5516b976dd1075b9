/*
 * Stores one phone string for a member, with a required MemberId and an optional type byte.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
    public class MemberPhone
    {
        public int Id { get; set; }
        public int MemberId { get; set; }
        public string Phone { get; set; }
        public Nullable<byte> PhoneType { get; set; }
    
        public virtual MEMBER MEMBER { get; set; }
    }
}
