/*
 * Application exception whose constructors build the message from an error code and text, from
 * cause lines followed by a message, or from cause lines alone while keeping an inner exception.
 */
namespace Garnono.Common
{
    using System;
    using System.Linq;

    public class AppException : ApplicationException
    {
        public AppException(int code, string message) : base(String.Format("Dorlelio Error{0} - {1}", code, message))
        {
        }

        /// <summary>
        /// The causes (texts of AppExceptionCause) come first, then the message.
        /// </summary>
        public AppException(string message, string[] causes) : base(string.Join("\n", causes.Concat(new[] { message })))
        {
        }

        public AppException(Exception inner, string[] causes) : base(string.Join("\n", causes), inner)
        {
        }
    }

}
