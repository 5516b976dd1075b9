/*
 * Static front end over a log4net logger. Configure loads log4net settings from the application's
 * config file. SaveError and SaveInfo prefix every entry with DatabaseVersion, LORVIROVersion, the
 * class and method names, and the customer id and name, followed by either a message or the
 * exception report from ToDetailedInfo. These static properties are shared by all callers and
 * should be set before logging, otherwise they appear empty. Separate helpers append to a text
 * file and send a message by SMTP.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;
using Zennenex.Utility.Extenstion;
using log4net;
using log4net.Config;

namespace Zennenex.Utility.LogManager
{
    public static class Logger
    {
        #region Properties / Constants

        /// <summary>
        /// Read once, when Log is initialised. Assigning it later does not change which logger Log
        /// uses.
        /// </summary>
        public static string LogAppenderName = "EventLogAppender";

        /// <summary>
        /// Written into every entry after "CustomerCode:". A null value appends nothing.
        /// </summary>
        public static string CustomerId { get; set; }

        public static string CustomerName { get; set; }

        public static string LORVIROVersion { get; set; }

        public static string DatabaseVersion { get; set; }

        /// <summary>
        /// Static initialisers run in textual order, so LogAppenderName is already set when this
        /// line runs.
        /// </summary>
        private static readonly ILog Log = log4net.LogManager.GetLogger(LogAppenderName);

        #endregion

        #region Setters / Getters

        #endregion

        #region Private Client Methods


        #endregion

        #region Public Client Methods

        /// <summary>
        /// Takes the class from methodBase.DeclaringType.
        /// </summary>
        public static void SaveError(Exception ex, System.Reflection.MethodBase methodBase)
        {
            SaveError(ex, methodBase.DeclaringType, methodBase);
        }

        public static void SaveError(Exception ex, System.Type classType, System.Reflection.MethodBase methodBase)
        {
            StringBuilder errorAssembler = new StringBuilder();

            // A null exception adds nothing after the header, because of the ?. operator.
            errorAssembler.Append("Logs Zennenex - ")
                .Append("DatabaseVersion: ").Append(DatabaseVersion)
                .Append(" LORVIROVersion: ").Append(LORVIROVersion)
                .Append(" - ").Append(classType.FullName).Append(".")
                .Append(methodBase.Name).Append(" - CustomerCode: ")
                .Append(CustomerId).Append(" - CustomerName: ")
                .Append(CustomerName).Append(" \n ")
                .Append(ex?.ToDetailedInfo()).Append(" \n ");
            // The exception is also passed to log4net, so appenders that render exceptions show it
            // in addition to the report in the text.
            Log.Error(errorAssembler.ToString(), ex);
        }

        /// <summary>
        /// Logs a caller-supplied message with the same header and no exception object.
        /// </summary>
        public static void SaveError(string errorMessage, System.Type classType, System.Reflection.MethodBase methodBase)
        {
            StringBuilder errorAssembler = new StringBuilder();

            errorAssembler.Append("Logs Zennenex - ")
                .Append("DatabaseVersion: ").Append(DatabaseVersion)
                .Append(" LORVIROVersion: ").Append(LORVIROVersion)
                .Append(" - ").Append(classType.FullName).Append(".")
                .Append(methodBase.Name).Append(" - CustomerCode: ")
                .Append(CustomerId).Append(" - CustomerName: ")
                .Append(CustomerName).Append(" \n ")
                .Append(errorMessage).Append(" \n ");
            Log.Error(errorAssembler.ToString());
        }

        public static void SaveErrorUnhandled(Exception ex, System.Type classType, System.Reflection.MethodBase methodBase)
        {
            StringBuilder errorAssembler = new StringBuilder();

            // The "Unhandled" marker in the header is the only thing that separates these entries
            // from the ones SaveError writes.
            errorAssembler.Append("Logs Zennenex - Unhandled")
                .Append("DatabaseVersion: ").Append(DatabaseVersion)
                .Append(" LORVIROVersion: ").Append(LORVIROVersion)
                .Append(" - ").Append(classType.FullName).Append(".")
                .Append(methodBase.Name).Append(" - CustomerCode: ")
                .Append(CustomerId).Append(" - CustomerName: ")
                .Append(CustomerName).Append(" \n ")
                .Append(ex?.ToDetailedInfo()).Append(" \n ");
            Log.Error(errorAssembler.ToString(), ex);
        }

        /// <summary>
        /// Same header and report as SaveError, but written at Info level.
        /// </summary>
        public static void SaveInfo(Exception ex, System.Reflection.MethodBase methodBase)
        {
            SaveInfo(ex, methodBase.DeclaringType, methodBase);
        }

        public static void SaveInfo(Exception ex, System.Type classType, System.Reflection.MethodBase methodBase)
        {
            StringBuilder errorAssembler = new StringBuilder();

            errorAssembler.Append("Logs Zennenex - ")
                .Append("DatabaseVersion: ").Append(DatabaseVersion)
                .Append(" LORVIROVersion: ").Append(LORVIROVersion)
                .Append(" - ").Append(classType.FullName).Append(".")
                .Append(methodBase.Name).Append(" - CustomerCode: ")
                .Append(CustomerId).Append(" - CustomerName: ")
                .Append(CustomerName).Append(" \n ")
                .Append(ex?.ToDetailedInfo()).Append(" \n ");
            // The exception goes to Info, so appenders filtered to Error and above will not
            // receive it.
            Log.Info(errorAssembler.ToString(), ex);
        }

        public static void SaveInfo(string message, System.Reflection.MethodBase methodBase)
        {
            SaveInfo(message, methodBase.DeclaringType, methodBase);
        }

        /// <summary>
        /// Info-level counterpart of the string overload of SaveError.
        /// </summary>
        public static void SaveInfo(string message, System.Type classType, System.Reflection.MethodBase methodBase)
        {
            StringBuilder errorAssembler = new StringBuilder();

            errorAssembler.Append("Logs Zennenex - ")
                .Append("DatabaseVersion: ").Append(DatabaseVersion)
                .Append(" LORVIROVersion: ").Append(LORVIROVersion)
                .Append(" - ").Append(classType.FullName).Append(".")
                .Append(methodBase.Name).Append(" - CustomerCode: ")
                .Append(CustomerId).Append(" - CustomerName: ")
                .Append(CustomerName).Append(" \n ")
                .Append(message).Append(" \n ");

            Log.Info(errorAssembler.ToString());
        }

        /// <summary>
        /// Passes ex to ExceptionHandler.Result, then passes ex, "1" and that result's Message to
        /// ExceptionHandler.CreateException, and appends two newlines.
        /// </summary>
        private static string GetInnerExceptionMessage(Exception ex)
        {
            var exception = ExceptionHandler.Result(ex);
            return ExceptionHandler.CreateException(ex, "1", exception.Message) + "\n\n";
        }

        public static void SaveTextError(string message)
        {
            // Opens Error.txt in the application base directory for appending, creating the file
            // when it does not exist.
            using (StreamWriter sw = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "Error.txt", true))
            {
                // The timestamp uses day, month and year with a 24-hour clock, followed by a blank
                // line after the message.
                sw.WriteLine(DateTime.Now.ToString("dd MM yyyy HH:mm:ss") + "   errors");
                sw.WriteLine(message);
                sw.WriteLine();
                sw.Close();
            }
        }

        /// <summary>
        /// Sends message by SMTP on port 587 with SSL and fixed credentials. The subject carries
        /// the customer id and name. Any failure is rethrown unchanged to the caller.
        /// </summary>
        public static void LoggingEventToEmail(string message, string customerId, string customerName)
        {
            try
            {
                MailMessage mail = new MailMessage();
                SmtpClient SmtpServer = new SmtpClient();
                mail.From = new MailAddress("log.sender@mail.example");
                mail.To.Add(new MailAddress("logs@company.example"));
                mail.Subject = "Logs Zennenex WPF - CustomerCode: " + customerId + " - CustomerName: " + customerName;
                mail.Body = (message);
                SmtpServer.Port = 587;
                SmtpServer.Host = "smtp.gmail.com";
                SmtpServer.EnableSsl = true;
                SmtpServer.UseDefaultCredentials = false;
                SmtpServer.Credentials = new NetworkCredential("log.sender@mail.example", "<SMTP_PASSWORD>");
                SmtpServer.DeliveryMethod = SmtpDeliveryMethod.Network;
                SmtpServer.Send(mail);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static void Configure()
        {
            // Reads the log4net section of the running application's .config file. Entries logged
            // before this call are not written by configured appenders.
            XmlConfigurator.Configure(new FileInfo(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile));
        }

        #endregion
    }
}
