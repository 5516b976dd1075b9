/*
 * Gathers an upgrade's log in memory as timestamped lines for free text, manager status changes
 * and per-command status, plus untimestamped blocks for command exceptions. The text builds up
 * across calls and GetLogs returns all of it at once.
 */
using System;
using System.Text;
using Zennenex.POS.UpdateManager.Business.Upgrade.Commands;
using Zennenex.POS.UpdateManager.Utilities;

namespace Zennenex.POS.UpdateManager.Business.Upgrade
{
    public class UpgradeLogger
    {
        /// <summary>
        /// Only grows: nothing clears it, so one instance covers one run.
        /// </summary>
        StringBuilder _logger = new StringBuilder();



        public void Log(string text)
        {
            _logger.AppendLine(DateTimeUtility.ToLocalizedString(DateTime.Now, "YYYY-MM-DD hh:mm:ss") + " - " + text);
        }

        public void Log(UpgradeManagerStatus status)
        {
            _logger.AppendLine(DateTimeUtility.ToLocalizedString(DateTime.Now, "YYYY-MM-DD hh:mm:ss") + " ---- " + status.ToString() + " ");
        }


        public void Log(ICommand command, CommandStatus status)
        {
            _logger.AppendLine(DateTimeUtility.ToLocalizedString(DateTime.Now, "YYYY-MM-DD hh:mm:ss") + " - " + command.Name + " - " + status);
        }

        /// <summary>
        /// Exception blocks carry no timestamp and span several lines. The full details line is
        /// written only when GetFullDetails returns non-empty text.
        /// </summary>
        public void Log(ICommand command, UpdateManagerException ex)
        {
            _logger.AppendLine("***Exception***");
            _logger.AppendLine("Command: " + command.Name);
            _logger.AppendLine("Exception Message: " + ex.Message);
            _logger.AppendLine("Exception Details: " + ex.Details);
            if (!String.IsNullOrEmpty(ex.GetFullDetails()))
            {
                _logger.AppendLine(ex.GetFullDetails());
            }

        }

        public string GetLogs()
        {
            return _logger.ToString();
        }
    }
}
