namespace Zennenex.POS.Console.ViewModel
{
    /// <summary>
    /// The signed-in user as the console window shows it.
    /// </summary>
    public class UserVm
    {
        public string UserName { get; set; }
        public string FullName { get; set; }
        public string DisplayedName { get; set; }
        public string GroupName { get; set; }
    }
}
