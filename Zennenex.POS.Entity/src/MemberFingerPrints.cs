/*
 * Holds up to five nullable integer serials for one member, keyed by MemberId, with no MEMBER
 * reference to load through.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
    public class MemberFingerPrints
    {
        public int MemberId { get; set; }
        public Nullable<int> Finger1Serial { get; set; }
        public Nullable<int> Finger2Serial { get; set; }
        public Nullable<int> Finger3Serial { get; set; }
        public Nullable<int> Finger4Serial { get; set; }
        public Nullable<int> Finger5Serial { get; set; }
    }
}
