/*
 * Extension that lists the messages of an exception and all its inner exceptions, one per line,
 * starting with the outer one.
 */
using System;
using System.Text;

namespace Zennenex.POS.UpdateManager.Utilities
{
    public static class ExceptionUtility
    {
        public static string GetFullDetails(this Exception exception)
        {
            StringBuilder builder = new StringBuilder();
            for (; exception != null; exception = exception.InnerException)
            {
                builder.AppendLine(exception.Message);
            }
            return builder.ToString();
        }
    }
}
