/*
 * Describes an order control that callers fill through mostly write-only properties, such as
 * facture numbers, cashier, date, time, ware names and quantities, and then send to a named
 * printer.
 */
using System.Collections;
using System.Collections.Generic;
using Zennenex.Infrastructure.Enums;

namespace Zennenex.POS.PrintController
{
    public interface IPrintableOrderUserControl {
        void PrintToPrinter(string printerName);
        void InitializeLocations(string kitchenDescription);
        bool NegativeColor { get; set; }
        string DocumentName { get; set; }
        bool IsFactureDeleted { get; set; }
        string GuestCount { set; }
        bool IsShowGuestCount { set; }
        int FactureId { set; }
        int DailyFactureId { set; }
        int FactureNumber { set; }
        string FactureOutput { set; }
        string ServiceKind { set; }
        string CashierName { set; }
        string Date { set; }
        string Time { set; }
        string MemberName { set; }
        string Description { set; }
        /// <summary>
        /// Names, quantities, previous quantities and description flags arrive as separate lists,
        /// and nothing in the interface ties their lengths together.
        /// </summary>
        ArrayList WareNameList { set; }
        ArrayList QuantityList { set; }
        ArrayList QuantityListPrevious { set; }
        List<bool> IsDescriptions { set; }
        /// <summary>
        /// Takes the same OrderEditStatus type that IPrintControllerContext.EditStatus exposes.
        /// </summary>
        void SetIsEdited(OrderEditStatus status);
        string MixedFactorFlag { set; }
        string HeaderText { set; }

    }
}
