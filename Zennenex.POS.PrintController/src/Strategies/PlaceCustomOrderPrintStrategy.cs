/*
 * Prints the order slip for a single production place through the Crystal Reports custom order
 * flow. The place id chooses the row selection variant and narrows the report's record selection
 * formula to that place's wares. It also names the other places on a mixed slip and picks the
 * place's printers.
 */
using System.Collections.Generic;
using System.Linq;
using Zennenex.POS.PrintController.Strategies.Order.RowSelection;
using Zennenex.POS.PrintController.Strategies.Order.RowSelectionStrategies;

namespace Zennenex.POS.PrintController.Strategies
{
    public class PlaceCustomOrderPrintStrategy : CustomOrderPrintStrategy
    {
        /// <summary>
        /// Id of the place this instance prints for; set at construction and passed to every
        /// selection variant.
        /// </summary>
        private int giveFoodPlaceId;
        public PlaceCustomOrderPrintStrategy(IPrintControllerContext context, int giveFoodPlaceId)
            : base(context)
        {
            this.giveFoodPlaceId = giveFoodPlaceId;
        }

        protected override IRowSelectionStrategy<CrystalReportsReportRow, CrystalReportsReportRowOption> ModeBasedStrategy
        {
            get
            {
                if (_modeBasedStrategy == null)
                {
                    // Built once from the print mode and cached, with the place id carried into
                    // the chosen variant; an unlisted mode throws.
                    switch (Context.PrintMode)
                    {
                        case Zennenex.Infrastructure.Enums.KitchenPrinterEditedFactureMode.DefaultMode:
                            _modeBasedStrategy = new PlaceDefault<CrystalReportsReportRow, CrystalReportsReportRowOption>(giveFoodPlaceId);
                            break;
                        case Zennenex.Infrastructure.Enums.KitchenPrinterEditedFactureMode.QuantityDifference:
                            _modeBasedStrategy = new PlaceQuantityDifference<CrystalReportsReportRow, CrystalReportsReportRowOption>(giveFoodPlaceId);
                            break;
                        case Zennenex.Infrastructure.Enums.KitchenPrinterEditedFactureMode.NewItemsOnly:
                            _modeBasedStrategy = new PlaceNewItemsOnly<CrystalReportsReportRow, CrystalReportsReportRowOption>(giveFoodPlaceId);
                            break;
                        case Zennenex.Infrastructure.Enums.KitchenPrinterEditedFactureMode.CurrentVersion:
                            _modeBasedStrategy = new PlaceCurrentVersion<CrystalReportsReportRow, CrystalReportsReportRowOption>(giveFoodPlaceId);
                            break;
                        default:
                            throw new System.NotImplementedException("No strategy is defined for this mode.");
                    }
                }

                return _modeBasedStrategy;
            }
        }

        protected override void SetStrSelect()
        {
            // The base formula must be set first because this only appends to it; with place 3 the
            // formula ends in " AND {WARE.GIVE_FOOD_PLACE_ID} = 3".
            base.SetStrSelect();
            this.Report.RecordSelectionFormula += " AND {WARE.GIVE_FOOD_PLACE_ID} = " + giveFoodPlaceId;
        }

        protected override string strPrinterDefinitionSource
        {
            get { return "منوی انبارداری -> تعاریف انبار -> معرفی محل های تولید"; }
        }

        protected override void SetFooter()
        {
            var givePlaces = Context.GetGiveFoodPlaces();

            // With more than one place, the footer lists every other place, e.g. places A(1), B(2)
            // and C(3) printed for place 1 give "B - C"; a single place clears the footer.
            if (givePlaces.Count() > 1)
            {
                var givePlacesText = string.Join(" - ", givePlaces.Where(x => x.GIVE_FOOD_PLACE_ID != giveFoodPlaceId).Select(x => x.GIVE_FOOD_PLACE_NAME_VC));
                SetText(1, "txtMixedFacture", "فیش مختلط ( " + givePlacesText + " )");
            }
            else
            {
                SetText(1, "txtMixedFacture", "");
            }
        }

        protected override IEnumerable<string> GetPrinterNames()
        {
            // Names are split on ',' or ';' and are not trimmed here.
            return PrinterHelper.GetPrinterNamesOfGiveFoodPlace(Context.MultiFolderDataset, giveFoodPlaceId).Split(',', ';');
        }
    }
}
