/*
 * Three shared log4net loggers for debug, transaction and error output, each fetched once by name
 * when the class initializes.
 */
using log4net;
using log4net.Config;
using log4net.Core;
using log4net.Layout;
using log4net.Repository;

namespace Infrastructure
{
    public class LogHelper
    {
        public static readonly ILog DebugLog = LogManager.GetLogger("DebugLogger");
        public static readonly ILog TxnLog = LogManager.GetLogger("TxnLogger");
        public static readonly ILog ErrorLog = LogManager.GetLogger("ErrorLogger");
    }

}
