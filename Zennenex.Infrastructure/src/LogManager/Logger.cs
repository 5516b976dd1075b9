/*
 * Static logging helpers that send messages to a log4net logger, a local text file or email. Both
 * SaveError overloads expand the exception through Utility.ExceptionHandler, prefix a "Logs
 * Zennenex WPF - Class.Method" header, and pass the exception itself to log4net at error level;
 * SaveInfo logs at info level. The logger is resolved once, on first use of the class, from the
 * appender name in the settings. SaveTextError and LoggingEventToEmail do not go through log4net.
 */
using System;
using System.IO;

namespace Zennenex.Infrastructure.LogManager
{
    public static class Logger
    {
        #region Public Methods
        /// <summary>
        /// Header reads "Logs Zennenex WPF - Class.Method - CustomerCode: id - CustomerName: name",
        /// then the inner message; the exception is also passed to log4net.
        /// </summary>
        public static void SaveError(Exception ex, string className, string methodName, string customerId, string customerName)
        {
            var innerExceptionMessage = GetInnerExceptionMessage(ex);
            Log.Error(
                "Logs Zennenex WPF - " + className + "." + methodName + " - CustomerCode: " + customerId +
                " - CustomerName: " + customerName + " \n " + innerExceptionMessage + " \n ", ex);
        }

        /// <summary>
        /// Same as the overload above, but the header leaves out the customer code and name.
        /// </summary>
        public static void SaveError(Exception ex, string className, string methodName)
        {
            var innerExceptionMessage = GetInnerExceptionMessage(ex);
            Log.Error(
                "Logs Zennenex WPF - " + className + "." + methodName + " \n " + innerExceptionMessage + " \n ", ex);
        }


        public static void SaveInfo(string message, string className, string methodName)
        {
            Log.Info("Logs Zennenex WPF - " + className + "." + methodName + " \n" + message);
        }

        /// <summary>
        /// Logs only the header as the message; the exception's details reach log4net solely
        /// through its exception argument, not through ExceptionHandler.
        /// </summary>
        public static void SaveInfo(Exception ex, string className, string methodName)
        {
            Log.Info("Logs Zennenex WPF - " + className + "." + methodName, ex);
        }

        #endregion Public Methods

        #region Private Fields
        /// <summary>
        /// Static initializers run in textual order, so this must stay above Log; if it were moved
        /// below, Log would read it while it is still null.
        /// </summary>
        private static string LogAppenderName = Setting.Settings.LogAppenderName;
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(LogAppenderName);

        #endregion Private Fields

        #region Private Methods

        private static string GetInnerExceptionMessage(Exception ex)
        {
            // The message of ExceptionHandler's result is passed to CreateException together with
            // the exception, and two newlines are appended to close the block.
            var resultException = Utility.ExceptionHandler.Result(ex);
            return Utility.ExceptionHandler.CreateException(ex, "1", resultException.Message) + "\n\n";
        }

        #endregion Private Methods

        #region Public Methods
        public static void SaveTextError(string message)
        {
            // Opened in append mode, so the file is created if absent and entries accumulate; each
            // entry is a timestamp line, the message and a blank separator line.
            using (var sw = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "Error.txt", true))
            {
                sw.WriteLine(DateTime.Now.ToString("dd MM yyyy HH:mm:ss") + "   errors");
                sw.WriteLine(message);
                sw.WriteLine();
                sw.Close();
            }
        }

        /// <summary>
        /// Sends synchronously over SMTP with SSL; the catch rethrows, so any failure while
        /// building or sending the mail reaches the caller.
        /// </summary>
        public static void LoggingEventToEmail(string message, string customerId, string customerName)
        {
            try
            {
                var mail = new System.Net.Mail.MailMessage();
                var smtpServer = new System.Net.Mail.SmtpClient();

                //Email Sender Settings
                mail.From = new System.Net.Mail.MailAddress("logsender@mail.example");
                mail.To.Add(new System.Net.Mail.MailAddress("logs@mail.example"));
                mail.Subject = ("Logs Zennenex WPF - CustomerCode: " + customerId + " - CustomerName: " + customerName);
                mail.Body = message;

                //  Server Settings
                smtpServer.Port = 587;
                smtpServer.Host = "smtp.gmail.com";
                smtpServer.EnableSsl = true;
                smtpServer.UseDefaultCredentials = false;
                smtpServer.Credentials = new System.Net.NetworkCredential("logsender@mail.example", "<SMTP_PASSWORD>");
                smtpServer.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
                smtpServer.Send(mail);
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
        #endregion Public Methods
    }
}
