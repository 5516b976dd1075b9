/*
 * Exposes three shared log4net loggers, DebugLogger, TxnLogger and ErrorLogger, that other classes
 * write debug, transaction and error entries to.
 */
using Telbebex.Pc2Pos.Infrastructure;
using log4net;
namespace Infrastructure
{
	public class LogHelper
	{
		///Debug Log
		public static readonly ILog DebugLog = LogManager.GetLogger("DebugLogger");
		///Transaction Log
		public static readonly ILog TxnLog = LogManager.GetLogger("TxnLogger");
		///Error Log
		public static readonly ILog ErrorLog = LogManager.GetLogger("ErrorLogger");
	}
}
