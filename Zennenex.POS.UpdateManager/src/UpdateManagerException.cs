/*
 * Exception carrying a user-facing Message plus a separate Details text.
 */
using System;
using System.Text;

namespace Zennenex.POS.UpdateManager
{
    public class UpdateManagerException : Exception
    {
        public string Details { get; set; }

        public UpdateManagerException(string message, string details)
        : base(message)
        {
            this.Details = details;
        }

        public UpdateManagerException(string message, string details, Exception innerException)
            : base(message, innerException)
        {
            this.Details = details;
        }

        /// <summary>
        /// Lists the messages of the inner-exception chain, one per line, without this exception's
        /// own message. With no inner exception the result is an empty string. Subclasses may
        /// override it, as DatabaseVersionMismatchException does.
        /// </summary>
        public virtual string GetFullDetails()
        {
            StringBuilder builder = new StringBuilder();
            for (Exception ex = InnerException; ex != null; ex = ex.InnerException)
            {
                builder.AppendLine(ex.Message);
            }
            return builder.ToString();
        }
    }
}
