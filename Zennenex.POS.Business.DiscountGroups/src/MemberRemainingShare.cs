namespace Zennenex.POS.Business
{
    /// <summary>
    /// Carries a Title with its Count, and the member's discount-group usage count (-1 when the
    /// group sets no limit).
    /// </summary>
    public class MemberRemainingShare
    {
        public string Title { get; set; }
        public int Count { get; set; }
        public int UsageCount { get; set; }
    }
}
