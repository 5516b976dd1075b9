namespace Zennenex.POS.Business
{
    /// <summary>
    /// Carries a Title with its Count.
    /// </summary>
    public class MemberRemainingShare
    {
        public string Title { get; set; }
        public int Count { get; set; }
    }
}
