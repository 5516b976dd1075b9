using System.Diagnostics;

namespace Ralnozo
{
    /// <summary>
    /// This class is a wrapper for the writing logs in the event log
    /// of Windows.
    /// </summary>
    /// <example>
    /// <code>
    /// Logging.LogError(ex.ToString());
    /// </code>
    /// </example>
    public class Logging
    {
        /// <summary>
        /// Writes a log entry in the specified event log.
        /// </summary>
        /// <param name="eventMessage">The message to write.</param>
		public static void WriteLog(string eventMessage, EventLogEntryType eventType)
        {
            // This overload never checks or creates the source. On first use, WriteEntry registers
            // "RalnozoSystems" itself, which also needs administrative rights.
            EventLog eventLogger = new EventLog();
            eventLogger.Log = "RalnozoSystems";
            eventLogger.Source = "RalnozoSystems";
			// BeginInit and EndInit bracket the write only. WriteEntry does not wait for EndInit,
			// and the component is never disposed.
			eventLogger.BeginInit();
            eventLogger.WriteEntry(eventMessage, eventType);
            eventLogger.EndInit();
        }

        /// <summary>
        /// Writes a log entry in the specified event log.
        /// </summary>
        /// <param name="eventMessage">The message to write.</param>
        /// <param name="eventSource">The source of the entry.</param>
        public static void WriteLog(string eventMessage, EventLogEntryType eventType, string eventSource)
        {
            // The explicit check registers the "RalnozoSystems" source against the
            // "RalnozoSystems" log, which creates that log if it is absent. Creating a source
            // needs administrative rights, so this call can throw on a limited account.
            if (!EventLog.SourceExists("RalnozoSystems"))
            {
                EventLog.CreateEventSource("RalnozoSystems", "RalnozoSystems");
            }

            EventLog eventLogger = new EventLog();
            // The caller's eventSource is not registered here. If it does not exist yet,
            // WriteEntry registers it under the Log set on the next line, so an unknown name ends
            // up in "RalnozoSystems". If the name is already tied to a different log, the write
            // fails.
            eventLogger.Source = eventSource;
            eventLogger.Log = "RalnozoSystems";
            eventLogger.BeginInit();
            eventLogger.WriteEntry(eventMessage, eventType);
            eventLogger.EndInit();
        }

        /// <summary>
        /// Registers an error event log entry on the system's error log.
        /// </summary>
        /// <param name="eventMessage">The message of the event.</param>
        public static void LogError(string eventMessage)
        {
			// The overloads without a source always write under "RalnozoSystems". Those with a
			// source use the caller's name in the same log.
			WriteLog(eventMessage, EventLogEntryType.Error);
        }

        /// <summary>
        /// Registers an error event log entry on the specified error log.
        /// </summary>
        /// <param name="eventMessage">The message of the event.</param>
        /// <param name="eventSource">The source of the event.</param>
        public static void LogError(string eventMessage, string eventSource)
        {
			WriteLog(eventMessage, EventLogEntryType.Error, eventSource);
        }

        /// <summary>
        /// Registers an information event log entry on the system's event log.
        /// </summary>
        /// <param name="eventMessage">The message of the event.</param>
        public static void LogInfo(string eventMessage)
        {
			WriteLog(eventMessage, EventLogEntryType.Information);
        }

        /// <summary>
        /// Registers an information event log entry on the specified event log.
        /// </summary>
        /// <param name="eventMessage">The message of the event.</param>
        /// <param name="eventSource">The source of the event.</param>
        public static void LogInfo(string eventMessage, string eventSource)
        {
			WriteLog(eventMessage, EventLogEntryType.Information, eventSource);
        }

        /// <summary>
        /// Registers a warning event log entry on the system's event log.
        /// </summary>
        /// <param name="eventMessage">The message of the event.</param>
        public static void LogWarning(string eventMessage)
        {
			WriteLog(eventMessage, EventLogEntryType.Warning);
        }

        /// <summary>
        /// Registers a warning event log entry on the specified event log.
        /// </summary>
        /// <param name="eventMessage">The message of the event.</param>
        /// <param name="eventSource">The source of the event.</param>
        public static void LogWarning(string eventMessage, string eventSource)
        {
			WriteLog(eventMessage, EventLogEntryType.Warning, eventSource);
        }
    }
}
