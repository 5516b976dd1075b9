/*
 * Holds the latest progress text and percentage a command shows.
 */
namespace Zennenex.POS.UpdateManager.Business.Upgrade.Commands
{
    public class CommandProgress
    {
        public int ProgressPercentage { get; set; }
        public string ProgressText { get; set; }
    }
}
