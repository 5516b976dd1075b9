/*
 * Writes timestamped lines to one log file, opening it to append on every call. A message takes
 * one line; an exception takes a block with its message, nested details and stack trace.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Zennenex.POS.UpdateManager.Business.Logging
{
    public class Logger
    {
        private string _path;

        /// <summary>
        /// Deletes any existing file at the path, so each new Logger starts with an empty log.
        /// </summary>
        public Logger(string logFilePath)
        {
            _path = logFilePath;

            if (File.Exists(_path))
            {
                File.Delete(_path);
            }
        }

        public void Log(string message)
        {
            File.AppendAllLines(_path, new List<string>()
            {
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - " + message
            });
        }

        /// <summary>
        /// The stack trace comes from the inner exception, so that line ends empty when there is no
        /// inner exception.
        /// </summary>
        public void Log(UpdateManagerException exception)
        {
            File.AppendAllLines(_path, new List<string>()
            {
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - " + "EXCEPTION",
                "Message: " + exception.Message,
                "Details: " + exception.Details,
                "Inner Exceptions: " + exception.GetFullDetails(),
                "Stack Trace: " + exception.InnerException?.StackTrace
            });
        }

        public void Log(Exception exception)
        {
            File.AppendAllLines(_path, new List<string>()
            {
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - " + "EXCEPTION",
                "Message: " + exception.Message,
                "Inner Exceptions: " + Utilities.ExceptionUtility.GetFullDetails(exception),
                "Stack Trace: " + exception.StackTrace
            });
        }
    }
}
