/*
 * Flattens a group, one of its detail rows and one of its query strings into a single row, and
 * keeps each table's GroupMasterId as a separate field.
 */
namespace Zennenex.POS.Model.Grouping.ViewModels
{
    public class CustomGroupDetail
    {
        //------------------------------GroupMaster------------------------------
        public int GroupMasterId { get; set; }
        public string GroupMasterGroupName { get; set; }
        public int? GroupMasterGroupType { get; set; }
        public int? GroupMasterEntityType { get; set; }
        public string GroupMasterGroupDescription { get; set; }
        public bool GroupMasterIsActive { get; set; }

        //------------------------------GroupDetail--------------------------------
        public int GroupDetailId { get; set; }
        public int GroupDetailGroupMasterId { get; set; }
        public int? GroupDetailMemberId { get; set; }
        public int? GroupDetailWareId { get; set; }

        //-------------------------------QueryString------------------------------
        public int QueryStringId { get; set; }
        /// <summary>
        /// Carries the text that the QueryString entity stores in its Value column.
        /// </summary>
        public string QueryString { get; set; }
        public int QueryStringGroupMasterId { get; set; }
        public int QueryStringQueryType{ get; set; }
        //----------------------------------------------------------------------
    }
}
