/*
 * Carries one progress report through a command's ProgressChanged event: a percentage, a text and
 * an untyped state object.
 */
using System;

namespace Zennenex.POS.UpdateManager.Business.Upgrade.Commands
{
    public class CommandProgressChangedEventArgs : EventArgs
    {
        public int ProgressPercentage { get; set; }
        public string ProgressText { get; set; }
        public object State { get; set; }

        public CommandProgressChangedEventArgs()
        {
        }
    }
}
