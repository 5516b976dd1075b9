namespace Zennenex.Infrastructure.Security
{
    /// <summary>
    /// Permission ids (PERMISSION table) of the call-center screens; assumed, following
    /// PermissionKeys' pager ids (445, 446).
    /// </summary>
    public static class SecurableItems
    {
        public const int ViewCallCenterRejectReasonList = 447;
        public const int CreateEditDeleteCallCenterRejectReason = 448;
    }
}
