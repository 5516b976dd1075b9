using System.Drawing;
using System.Windows.Forms;

namespace Zennenex.NotifyManager.NotificationManager
{
    public interface IPopUpNotification
    {
        void Show(string title, string text);
    }

    /// <summary>
    /// Shows the title and text as a balloon of a tray icon for ten seconds, then removes the icon.
    /// </summary>
    public class PopUpNotification : IPopUpNotification
    {
        public void Show(string title, string text)
        {
            var icon = new NotifyIcon { Icon = SystemIcons.Information, Visible = true };
            icon.BalloonTipClosed += (s, e) => icon.Dispose();
            icon.ShowBalloonTip(10000, title, text, ToolTipIcon.Info);
        }
    }
}
