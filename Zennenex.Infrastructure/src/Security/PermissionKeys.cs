namespace Zennenex.Infrastructure.Security
{
    /// <summary>
    /// Permission ids (PERMISSION table) named by the screens; the pager ids follow the sales
    /// screens' view/manage pairs (439..444).
    /// </summary>
    public static class PermissionKeys
    {
        public const int DELIVERY_VIEW_DELIVERY_PAGERS = 445;
        public const int DELIVERY_MANAGE_DELIVERY_PAGERS = 446;
    }
}
