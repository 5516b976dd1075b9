namespace Garnono.Common
{
    using System;

    /// <summary>
    /// Application error whose message always carries the numeric code in front of the caller's
    /// text.
    /// </summary>
    public class AppException : ApplicationException
    {
        public AppException(int code, string message) : base(String.Format("Dorlelio Error{0} - {1}", code, message))
        {
        }
    }

}
