/*
 * Turns exceptions into simpler results. Result follows the InnerException chain to the innermost
 * exception. CreateException renders a code, a message, the throwing class and each stack frame's
 * method, line and column as one text block wrapped in dollar signs.
 */
using System.Diagnostics;
using System;

namespace Zennenex.Utility
{
    /// <summary>
    /// Contains Static Methods for Exceptions
    /// </summary>
   public class ExceptionHandler
    {
       /// <summary>
       /// گرفتن اولین پیغام خطای هر برنامه
       /// </summary>
       /// <param name="ex">The ex.</param>
       /// <returns></returns>
        public static Exception Result(Exception ex)
        {
            Exception exception = ex;
            // For A wrapping B wrapping C the loop returns C; an exception with no inner one is
            // returned as it is.
            while (exception.InnerException != null)
            {
                exception = exception.InnerException;
            }
            return exception;
        }

        public static string CreateException(Exception ex, string code, string message)
        {
            StackTrace trace = new StackTrace(ex, true);
            string strMethods = "";
            string strException = "";
            for (int i = 0; i < trace.FrameCount; i++)
            {
                // Each frame is packed as index:method:line:column followed by '-', then split
                // apart again below. Line and column are 0 when the frame has no file information.
                strMethods += i.ToString() + ":" +
                             trace.GetFrame(i).GetMethod().Name + ":" +
                             trace.GetFrame(i).GetFileLineNumber().ToString() + ":" +
                             trace.GetFrame(i).GetFileColumnNumber().ToString() + "-";
            }

            string[] methods = strMethods.Split('-');

            strException += "Exception Code = " + code + "\r\n";
            strException += "Exception Message = " + message + "\r\n";

            // TargetSite is read only when the trace has frames, which is the case once the
            // exception has been thrown.
            if (trace.FrameCount > 0)
            {
                strException += "Exception Class = " + ex.TargetSite.ReflectedType.Name + "\r\n\r\n";
            }
            strException += "Exception Path:\r\n";
            strException += "===============\r\n";

            // The packed string ends with '-', so the split leaves an empty last element, which
            // the Length - 1 bound skips.
            for (int i = 0; i < methods.Length - 1; i++)
            {
                string[] details = methods[i].Split(':');
                strException += "Exception Level = " + i.ToString() + "\r\n";
                strException += "Exception Method = " + details[1].ToString() + "\r\n";
                strException += "Exception Line number = " + details[2].ToString() + "\r\n";
                strException += "Exception Column number = " + details[3].ToString() + "\r\n\r\n";
            }
            return "$" + strException + "$";
        }
    }
}
