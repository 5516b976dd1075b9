/*
 * Holds a member's id, name, phone and creation date; an unset date stays DateTime.MinValue.
 */
using System;

namespace Zennenex.POS.Model.Grouping.DTO
{
    public class Member
    {
        public int MemberId { get; set; }
        public string MemberName { get; set; }
        public string MemberPhone { get; set; }
        public DateTime MemberCreateDate { get; set; }
    }
}
