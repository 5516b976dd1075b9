/*
 * Plain entity for one member phone number, with an optional byte type and a MEMBER reference.
 */
using System;

namespace Zennenex.POS.Online.Lorviro.Models
{
    public class MemberPhone
    {
        public int Id { get; set; }
        public int MemberId { get; set; }
        public string Phone { get; set; }
        public Nullable<byte> PhoneType { get; set; }
    
        public virtual MEMBER MEMBER { get; set; }
    }
}
