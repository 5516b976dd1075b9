/*
 * Base for every print strategy here: it holds the shared print context, gives default Print and
 * GetPrintString results, and offers two helpers for order strategies. HasNoDescription decides
 * whether an order line has any note text. ParseMixedOrderPrintToken turns one mixed-order setting
 * token into a printer name, a list of place ids and service-type and saloon flags. The flags are
 * computed against the first FACTURE row of the context's dataset, so that dataset must hold the
 * current facture before parsing.
 */
using System;
using System.Linq;
using Zennenex.Utility.RalnozoMessageBox;
using Zennenex.POS.PrintController.BaseClasses;
using static Zennenex.POS.PrintController.BaseClasses.MultiFolderDataSet;

namespace Zennenex.POS.PrintController.Strategies
{
    /// <summary>
    /// Subclasses override Print, and use the context set once in the constructor for all data and
    /// report texts.
    /// </summary>
    public abstract class BaseReportPrintStrategy : IPrintStrategy
    {
        public IPrintControllerContext Context { get; private set; }

        /// <summary>
        /// Default result: a strategy that does not override Print reports that nothing was
        /// printed.
        /// </summary>
        public virtual bool Print() { return false; }

        public BaseReportPrintStrategy(IPrintControllerContext context)
        {
            Context = context;
        }

        public virtual string GetPrintString()
        {
            // Default print string is a single space.
            return " ";
        }

        /// <summary>
        /// True only when the line has no usable text of its own (null or whitespace) and no linked
        /// description rows (null or empty collection); a non-blank text returns false at once,
        /// before the child rows are read.
        /// </summary>
        protected bool HasNoDescription(FACTURE_CONTAINERRow factureContainerRow)
        {
            if (!factureContainerRow.IsFACTURE_CONTAINER_DESCRIPTION_VCNull() && !string.IsNullOrWhiteSpace(factureContainerRow.FACTURE_CONTAINER_DESCRIPTION_VC)) return false;
            var children = factureContainerRow.GetFACTURE_CONTAINER_DESCRIPTIONRows();
            if (children == null) return true;
            return !children.Any();
        }


        /// <summary>
        /// Token layout is "printer: ids-mode-outputKind". For example "Kitchen1: 3,5-4-2" gives
        /// printer "Kitchen1", place ids [3, 5], mode "4" and output kind "2". A token whose colon
        /// split does not give exactly two parts returns null, and callers treat null as a failure.
        /// </summary>
        protected MixedOrderTokenParseResult ParseMixedOrderPrintToken(string mixedOrderPrintToken)
        {
            string[] parts = mixedOrderPrintToken.Split(new char[] { ':' });
            if (parts.Length != 2)
                return null;

            string[] keyValues = parts[1].Trim().Split(new char[] { '-' });
            string stringallPlceIds = keyValues[0];
            string values = keyValues[1];
            string checkIsVIPAndFast = keyValues[2];

            MixedOrderTokenParseResult parseResults = new MixedOrderTokenParseResult();
            parseResults.giveFoodPlaceIds = stringallPlceIds.Split(new char[] { ',' }).Select(x => int.Parse(x.Trim())).ToArray();
            parseResults.printerName = parts[0].Trim();

            // A null result makes the caller stop processing.
            if (!parseResults.giveFoodPlaceIds.Any()) return null;

            //section a : show order for all servicekind
            if (values == "6" || values == "7")
                parseResults.EnableControlServiceType();
            else if (values == "5")
            {
                // Mode 5 enables the service-type control for service kinds 1 and 2.
                if (Context.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "1" ||
                    Context.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "2")
                    parseResults.EnableControlServiceType();            
            }
            else if (values == "4")
            {
                // Mode 4 enables it for service kinds 0 and 2.
                if (Context.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "0" ||
                    Context.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "2")
                    parseResults.EnableControlServiceType();
            }
            else if (values == "3")
            {
                // Mode 3 enables it for service kinds 0 and 1.
                if (Context.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "0" ||
                    Context.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "1")
                    parseResults.EnableControlServiceType();
            }
            //section e : just show ServiceKind:2 
            else if (values == "2")
            {
                if (Context.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "2")
                    parseResults.EnableControlServiceType();
            }
            //section f : just show ServiceKind:1 
            else if (values == "1")
            {
                if (Context.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "1")
                    parseResults.EnableControlServiceType();
            }
            //section g : just show ServiceKind:0 
            else if (values == "0")
            {
                if (Context.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "0")
                    parseResults.EnableControlServiceType();
            }

            // The saloon check runs only for modes 0, 3, 4 and 6, and only when a third part is
            // present. For example, with mode "4", output kind "2", service kind 0 and a facture
            // output kind of 5, the kinds differ, so saloon control is disabled.
            if (values == "0" || values == "3" || values == "4" || values == "6")
            {
                if (!string.IsNullOrEmpty(checkIsVIPAndFast))
                {
                    try
                    {
                        if (Context.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "0" &&
                            Context.MultiFolderDataset.FACTURE[0].FACTURE_OUTPUTRow.FACTURE_OUTPUT_KIND_ID != Convert.ToInt32(checkIsVIPAndFast))
                            parseResults.DisableControlSaloon();
                    }
                    catch
                    {
                        // If the output row or the conversion throws, saloon control is disabled
                        // just as it is on a mismatch.
                        parseResults.DisableControlSaloon();
                    }
                }
            }

            return parseResults;
        }
    }
}
