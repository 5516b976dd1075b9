namespace PPCServerWCFService.BaseClasses
{
    /// <summary>
    /// The settings a handheld reads after login.
    /// </summary>
    public class PpcSetting
    {
        public string RestaurantName { get; set; }

        public int WaiterMenuId { get; set; }

        public bool AskPrintOrder { get; set; }

        public string WaiterCallMessage { get; set; }
    }
}
