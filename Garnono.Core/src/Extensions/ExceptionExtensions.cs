using System;

namespace Garnono.Core.Extensions
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// Fetches all recursive inner exception messages.
        /// </summary>
        /// <param name="ex">The ex.</param>
        /// <returns></returns>
        public static string FetchMessages(this Exception ex)
        {
            var message = ex.Message;

            if (ex.InnerException != null)
            {
                message += "\r\n" + FetchMessages(ex.InnerException);
            }

            return message;
        }
    }
}
