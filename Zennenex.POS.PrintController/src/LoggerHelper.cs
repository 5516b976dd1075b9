/*
 * Writes log entries through the shared logger, optionally preceded by a snapshot of the print
 * controller context and several print settings. The context-aware overloads first call Log(pcc,
 * method) to write that snapshot as its own info record, then write the message or exception, so
 * each call yields two records. GetPrintControllerState builds the snapshot and wraps each read in
 * its own try/catch, so a failing setting or context is skipped while the remaining lines are
 * still written.
 */
using System.Reflection;
using System.Text;

namespace Zennenex.POS.PrintController
{
    public static class LoggerHelper
    {
        public static void Log(string msg, MethodBase method)
        {
            Zennenex.Utility.LogManager.Logger.SaveInfo(msg, method);
        }
        public static void Log(string msg, IPrintControllerContext pcc, MethodBase method)
        {
            // Resolves to the extension overload below, so the state block is logged before the
            // message.
            Log(pcc, method);

            Zennenex.Utility.LogManager.Logger.SaveInfo(msg, method);


        }
        public static void Log(this System.Exception ex, IPrintControllerContext pcc, MethodBase method)
        {
            Log(pcc, method);
            // Written as an error record after the state block, so in the log the context comes
            // first and the exception follows it.
            Zennenex.Utility.LogManager.Logger.SaveError(ex, method);
        }
        public static void Log(this IPrintControllerContext pcc, MethodBase method)
        {
            Zennenex.Utility.LogManager.Logger.SaveInfo(GetPrintControllerState(pcc), method);

        }
        public static string GetPrintControllerState(IPrintControllerContext pcc)
        {
            var sb = new StringBuilder();
            sb.AppendLine("------------PrintControllerContext state-----------");
            try
            {

                // If pcc is null this throws and is swallowed, leaving the block without a
                // FactureId line.
                sb.AppendLine("FactureId: " + pcc.FactureId);
            }
            catch
            {

            }
            try
            {
                sb.AppendLine($" > Settings.KitchenPrinterOnlyPrintDifferences: {Settings.KitchenPrinterOnlyPrintDifferences}");
            }
            catch
            {

            }
            try
            {
                sb.AppendLine($" > Settings.KitchenPrinterEditedFactureMode: {Settings.KitchenPrinterEditedFactureMode}");
            }
            catch
            {

            }
            try
            {
                sb.AppendLine($"Settings.CustomOrder: {Settings.CustomOrder}");
            }
            catch
            {

            }
            try
            {
                sb.AppendLine("Settings.AllOrderPrinterName: " + Settings.AllOrderPrinterName);
            }
            catch
            {

            }

            try
            {
                sb.AppendLine("Settings.MixedOrderPrint: " + Settings.MixedOrderPrint);
            }
            catch
            {

            }

            // The closing rule is always appended, so the block stays delimited even when every
            // read above failed.
            sb.AppendLine("--------------------------------------------------");

            return sb.ToString();

        }
    }
}
