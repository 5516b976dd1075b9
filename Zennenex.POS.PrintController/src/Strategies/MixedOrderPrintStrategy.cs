/*
 * Prints one order per token of the MixedOrderPrint setting, where tokens are separated by ';'.
 * Each token is parsed into a printer and a set of places, then a new control is built and only
 * the rows chosen for that token are printed on its printer. The subclass supplies the row
 * selection and the control type.
 */
using System;
using Zennenex.Utility.RalnozoMessageBox;

namespace Zennenex.POS.PrintController.Strategies
{
    public abstract class MixedOrderPrintStrategy<T> : PrintableUserControlPrintStrategy<T>
        where T : IPrintableOrderUserControl
    {
        public MixedOrderPrintStrategy(IPrintControllerContext context)
            : base(context)
        {
        }

        /// <summary>
        /// When a token fails to parse, false is returned at once; tokens earlier in the list have
        /// already printed by then.
        /// </summary>
        public override bool Print()
        {
            foreach (string mixedOrderPrintToken in Settings.MixedOrderPrint.Split(new char[] { ';' }))
            {
                MixedOrderTokenParseResult parseResults = ParseMixedOrderPrintToken(mixedOrderPrintToken);
                if (parseResults == null)
                    return false;

                // Runs per token, so each printer gets a new control and empty lists, with nothing
                // left over from the previous token.
                Initialize();
                
                SelectAffectedFactureContainers(parseResults);

                // A token that selects no rows is skipped silently.
                if (newWareNameList.Count != 0)
                {
                    SetPrintableUserControlFactureContainerTexts();
                    SendOneToPrinter(parseResults.printerName);
                }
            }
            // True even when no token produced any output.
            return true;
        }
    }
}
