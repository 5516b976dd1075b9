/*
 * Plain property classes with no behaviour, grouped in two pairs. RealTimeCreditApiModel and
 * RealTimeCreditStatusViewModel carry a Code with ZennenexBranchId and a percent, credit, status
 * and person fields. UseCreditApiModel and UseCreditApiViewModel add used credit, used percent and
 * invoice id. All credit and percent values are whole ints.
 */
namespace Zennenex.POS.DiscountCloud.Model
{

    public class RealTimeCreditApiModel
    {
        public int Code { get; set; }
        public int ZennenexBranchId { get; set; }
    }

    public class RealTimeCreditStatusViewModel
    {
        public int Percent { get; set; }
        public int Credit { get; set; }
        public int Status { get; set; }

        public string Message { get; set; }

        public string GroupName { get; set; }
        public string Name { get; set; }
        public string Mobile { get; set; }
        /// <summary>
        /// Nullable, so a missing value stays null instead of becoming 0.
        /// </summary>
        public int? Sex { get; set; }
    }

    public class UseCreditApiModel
    {
        public int Code { get; set; }
        public int UsedCredit { get; set; }

        public int UsedPersent { get; set; }
        public int ZennenexBranchId { get; set; }
        public int FactureId { get; set; }
    }

    public class UseCreditApiViewModel
    {
        public int UsedPersent { get; set; }
        public int MinUsableCredit { get; set; }
        public int UsedCredit { get; set; }
        public int Status { get; set; }
        public string Message { get; set; }
        public int Temp { get; set; }
    }
}
