/*
 * Flattens discount master fields, discount detail fields and group fields into a single row, with
 * every value nullable so any section can be left empty.
 */
namespace Zennenex.POS.Model.Discount.ViewModels
{
    public class CustomDiscountDetails
    {
        //------------------------------DiscountMaster---------------------------
        public int? DiscountMasterId { get; set; }
        public string DiscountMasterDiscountName { get; set; }
        public int? DiscountMasterPrice { get; set; }
        public int? DiscountMasterPercent { get; set; }
        public bool? DiscountMasterIsActive { get; set; }

        //-----------------------------DiscountDetail----------------------------
        public int? DiscountDetailId { get; set; }
        public int? DiscountDetailGroupMasterId { get; set; }

        //--------------------------------GroupDetail----------------------------
        public int? GroupDetailGroupType { get; set; }
        public string GroupDetailGroupName { get; set; }
        public string GroupDetailGroupDescription { get; set; }
        public int? GroupDetailEntityType { get; set; }
    }
}
