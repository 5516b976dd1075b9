/*
 * Describes a step of the upgrade that reports its status, progress and error through properties
 * and events. It can be executed or skipped, can name a command that undoes it, and can be marked
 * to have its state saved.
 */
using System;

namespace Zennenex.POS.UpdateManager.Business.Upgrade.Commands
{
    public interface ICommand
    {
        string Title { get; set; }
        string Name { get; set; }
        event EventHandler<CommandProgressChangedEventArgs> ProgressChanged;
        event EventHandler<EventArgs> StatusChanged;
        CommandStatus Status { get; }
        string StatusText { get; }
        UpdateManagerException Exception { get; }
        CommandProgress Progress { get; }
        string VisibleProgress { get; }
        bool SupportProgressPercentage { get; }
        bool SupportProgressText { get; }
        bool MustSaveState { get; set; }
        ICommand RollbackCommand { get; set; }
        void Execute();
        void Skip();
    }
}
