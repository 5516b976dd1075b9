/*
 * Gives every upgrade command shared status, progress and rollback bookkeeping. Setting Status
 * always raises StatusChanged synchronously, even when the value does not change, and listeners
 * react inside that setter. A subclass's status assignments are therefore the points where control
 * passes back to whatever runs the commands. StatusText and VisibleProgress turn status and
 * progress into display strings. Skip marks a command as not needed through the same event path.
 */
using System;

namespace Zennenex.POS.UpdateManager.Business.Upgrade.Commands
{
    public abstract class BaseCommand : ICommand
    {
        #region ICommand Properties

        private CommandStatus _status;
        public abstract bool SupportProgressPercentage { get; }
        public abstract bool SupportProgressText { get; }
        public abstract void Execute();
        #endregion


        #region Constructors

        public BaseCommand()
        {
            // Progress is created here so that VisibleProgress can read ProgressText or
            // ProgressPercentage without a null check.
            Progress = new CommandProgress();
        }

        #endregion


        #region ICommand Properties

        public string Title { get; set; }
        public string Name { get; set; }

        public CommandStatus Status
        {
            get { return _status; }
            set
            {
                _status = value;
                onStatusChanged();
            }
        }

        public string StatusText
        {
            get
            {
                // Any status value not listed here yields an empty string.
                switch (_status)
                {
                    case CommandStatus.NotStarted:
                        return "اجرا نشده";
                    case CommandStatus.InProgress:
                        return "در حال اجرا";
                    case CommandStatus.Finished:
                        return "پایان یافته";
                    case CommandStatus.Failed:
                        return "خطا!";
                    case CommandStatus.Skiped:
                        return "لازم نیست";
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// The commands shown set this before assigning Failed, so a listener handling Failed can
        /// read it.
        /// </summary>
        public UpdateManagerException Exception { get; protected set; }
        public CommandProgress Progress { get; set; }

        /// <summary>
        /// Finished hides progress entirely. Otherwise progress text wins over percentage when a
        /// command supports both, and a command supporting neither shows only a prompt, and only
        /// when it has Failed. Example: a command with percentage support only and
        /// ProgressPercentage 40 shows 40%.
        /// </summary>
        public string VisibleProgress
        {
            get
            {
                if (Status == CommandStatus.Finished)
                {
                    return "";
                }
                if (SupportProgressText)
                {
                    return Progress.ProgressText;
                }
                else if (SupportProgressPercentage)
                {
                    return string.Format("{0}%", Progress.ProgressPercentage);
                }
                else
                {
                    if (Status == CommandStatus.Failed)
                    {
                        return "مشاهده خطا";
                    }
                    else
                    {
                        return "";
                    }
                }

            }
        }

        public bool MustSaveState { get; set; }
        public ICommand RollbackCommand { get; set; }

        #endregion

        #region ICommand Events

        public event EventHandler<CommandProgressChangedEventArgs> ProgressChanged;
        public event EventHandler<EventArgs> StatusChanged;

        #endregion


        #region ICommand Methods

        /// <summary>
        /// Skiped goes through the Status setter like any other value, so listeners are told
        /// exactly as for Finished.
        /// </summary>
        public void Skip()
        {
            Status = CommandStatus.Skiped;
        }

        #endregion



        #region Event Hanlders

        protected void onProgressChanged(CommandProgressChangedEventArgs eventArgs)
        {
            // Raise StatusChanged event.
            if (ProgressChanged != null)
            {
                ProgressChanged(this, eventArgs);
            }
        }

        protected void onStatusChanged()
        {

            // Raise StatusChanged event.
            if (StatusChanged != null)
            {
                StatusChanged(this, new EventArgs());
            }
        }

        #endregion
    }
}
