/*
 * Holds a member's lookup references as pairs of a nullable id and a display name, plus single
 * phone, tell and address strings. MemberEntitiesInfo derives from it. Each id can be null even
 * when its name is set, since nothing in the class ties the two together.
 */
namespace Zennenex.POS.Model.Members.EntityModels
{
    public class MemberEntitiesBase
    {
        public int? MenuId { get;  set; }
        public string MenuName { get; set; }
        public int? RegionId { get;  set; }
        public string RegionName { get; set; }
        public int? TitleId { get;  set; }
        public string TitleName { get; set; }
        public int? IntroductionId { get;  set; }
        public string IntroductionName { get; set; }
        public string MemberPhone { get;  set; }
        public string MemberTell { get; set; }
        public string MemberAddress { get;  set; }
        public int? DiscountGroupsId { get; set; }
        public string DiscountGroupsName { get; set; }
    }
}
