/*
 * Kills every running process with a given name and reports Finished only after all of them have
 * exited. Execute records each process, subscribes to its Exited event and kills it, and
 * process_Exited removes each exited process and sets Finished when none remain. With no matching
 * process, Finished is set before Execute returns. Otherwise it comes from the Exited callback, so
 * StatusChanged listeners continue on that thread while _processesLock is held.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Zennenex.POS.UpdateManager.Business.Upgrade.Commands
{
    public class CloseProcessCommand : BaseCommand
    {
        #region Properties

        /// <summary>
        /// Processes killed by the latest Execute that have not reported Exited yet. Emptying it is
        /// what completes the command.
        /// </summary>
        private Dictionary<Process, bool> _processes;

        private readonly object _processesLock = new object();

        #endregion
        

        #region ICommand Properties

        public override bool SupportProgressPercentage
        {
            get { return false; }
        }

        public override bool SupportProgressText
        {
            get { return false; }
        }

        #endregion


        public string ProcessName { get; set; }



        #region Constructors

        public CloseProcessCommand(string processName)
        {
            ProcessName = processName;
        }

        #endregion

        #region ICommand Methods

        public override void Execute()
        {
            Status = CommandStatus.InProgress;
            lock (_processesLock)
            {
                try
                {
                    Process[] processes = Process.GetProcessesByName(ProcessName);

                    _processes = new Dictionary<Process, bool>();
                    foreach (Process process in processes)
                    {
                        _processes.Add(process, false);
                        // Exited is raised only when EnableRaisingEvents is true, and the handler
                        // is attached before Kill so that the killed process's exit reaches it.
                        process.EnableRaisingEvents = true;
                        process.Exited += process_Exited;
                        process.Kill();
                    }
                }
                catch (Exception e)
                {
                    Exception = new UpdateManagerException("امکان بستن نرم افزار وجود ندارد.", "خطایی در هنگام بستن نرم افزار اتفاق افتاده است.", e);
                    Status = CommandStatus.Failed;
                }

                if (_processes.Count == 0)
                {
                    Status = CommandStatus.Finished;
                }
            }
        }

        #endregion

        private void process_Exited(object sender, EventArgs e)
        {
            Process process = (Process)sender;
            // Exited can arrive on another thread while the loop above is still adding processes,
            // so access to this dictionary is locked.
            lock (_processesLock)
            {
                // Exits of processes not recorded by the latest Execute are ignored, so Finished
                // is set once per emptying of the dictionary.
                if (_processes.Keys.Contains(process))
                {
                    _processes.Remove(process);

                    if (_processes.Count == 0)
                    {
                        Status = CommandStatus.Finished;
                    }
                }
            }
        }
    }
}
