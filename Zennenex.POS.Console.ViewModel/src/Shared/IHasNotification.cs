namespace Zennenex.POS.Console.ViewModel.Shared
{
    /// <summary>
    /// A console page that shows a notification count on its header button.
    /// </summary>
    public interface IHasNotification
    {
        int GetNotificationCount();
    }
}
