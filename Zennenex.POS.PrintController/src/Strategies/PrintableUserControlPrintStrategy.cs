/*
 * Shared engine for order receipts printed through a user control. Initialize creates a new
 * control from the subclass factory, resets the parallel line lists and fills header, time,
 * member, description and guest data from the context. The subclass's row-selection strategy then
 * yields rows; each row adds a name, a quantity and a description flag, and its notes follow as
 * wrapped lines. SetPrintableUserControlFactureContainerTexts can replace every line for a
 * cancelled facture or a kitchen notice, then hands the lists to the control, and SendOneToPrinter
 * prints it.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using Zennenex.Utility.RalnozoMessageBox;
using Zennenex.POS.PrintController.BaseClasses;
using Zennenex.POS.PrintController.Strategies.Order.RowSelection;
using Zennenex.POS.PrintController.Strategies.Order.RowSelectionStrategies;
using Zennenex.POS.PrintController.UtilityClasses;
using System.Collections.Generic;
using static Zennenex.POS.PrintController.BaseClasses.MultiFolderDataSet;

namespace Zennenex.POS.PrintController.Strategies
{
    public abstract class PrintableUserControlPrintStrategy<T> : BaseReportPrintStrategy
        where T : IPrintableOrderUserControl
    {
        /// <summary>
        /// Replaced on every Initialize call, so each print starts from a new control.
        /// </summary>
        protected T orderPrintableUserControl;
        /// <summary>
        /// Backing cache for the subclasses' lazy ModeBasedStrategy getters.
        /// </summary>
        protected IRowSelectionStrategy<UserControlReportRow, UserControlReportRowOption> _modeBasedStrategy = null;
        /// <summary>
        /// newWareNameList, newQuantityList and isDescriptions gain one entry per printed line.
        /// newExtraQuantityList gets an entry only when a row uses extra quantity, and one for
        /// every description line.
        /// </summary>
        protected ArrayList newWareNameList;
        protected ArrayList newQuantityList;
        protected ArrayList newExtraQuantityList;
        protected List<bool> isDescriptions;

        protected abstract IRowSelectionStrategy<UserControlReportRow, UserControlReportRowOption> ModeBasedStrategy
        {
            get;
        }
        protected abstract T CreatePrintableUserControl();

        public PrintableUserControlPrintStrategy(IPrintControllerContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Overridden to true by modes whose control must not receive the quantity list.
        /// </summary>
        protected virtual bool SkipQuantityList => false;

        /// <summary>
        /// The token is null for integrated and place printing and is set for mixed printing; the
        /// selector decides how to use it. Results are materialized with ToArray before any row is
        /// added.
        /// </summary>
        protected virtual void SelectAffectedFactureContainers(MixedOrderTokenParseResult tokenParseResult = null)
        {
            foreach (var row in ModeBasedStrategy.GetAffectedRows(
                Context,
                new UserControlReportRowFactory(),
                new UserControlReportRowOptionFactory(),
                tokenParseResult).ToArray())
            {
                SelectRow(row);
            }
        }

        private void SelectRow(UserControlReportRow row)
        {
            // For example, a starred row with the default name "Pizza" becomes "** Pizza". With
            // TrimName set, the name is then cut to 24 characters by StringUtility.
            string name = (row.Option.Starred ? "** " : "") + (row.Option.UseDefaultName ? row.FactureContainerRow.WARERow.WARE_NAME_VC : row.Option.NameOverride);
            if (row.Option.TrimName) name = StringUtility.TrimLongStringLenght(name, 24);
            newWareNameList.Add(name);

            if (row.Option.UseDefaultQuantity)
            {
                newQuantityList.Add(row.FactureContainerRow.FACTURE_CONTAINER_WARE_QUANTITY_VC);
            }
            else
            {
                newQuantityList.Add(row.Option.QuantityOverride);
            }

            // The item line itself is never marked as a description.
            isDescriptions.Add(false);

            if (row.Option.UseExtraQuantity)
            {
                newExtraQuantityList.Add(row.Option.ExtraQuantityValue);
            }

            // Note lines are appended right after their item, so they print under it.
            if (!HasNoDescription(row.FactureContainerRow))
            {
                AddDescriptionsToArrays(row.FactureContainerRow);
            }
        }

        /// <summary>
        /// An unavailable printer shows an error box and returns without throwing, so callers'
        /// catch blocks never see this case.
        /// </summary>
        protected void SendOneToPrinter(string printerName)
        {
            bool can = PrinterHelper.IsPrinterAvailable(printerName);
            if (can) orderPrintableUserControl.PrintToPrinter(printerName);
            else
            {
                Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", $"پرینتر {printerName} پیدا نشد.", "لطفا از صحت نام پرینتر در محلهای زیر مطمئن شوید" +
                        Environment.NewLine + "تنظیمات ایستگاهی -> تب چاپگر و تنظیمات یکپارچه -> تب چاپگر", false, false);
            }
        }

        /// <summary>
        /// Must run before any other setter or SelectAffectedFactureContainers, because they all
        /// write to the control or to the lists created here.
        /// </summary>
        protected void Initialize()
        {
            orderPrintableUserControl = CreatePrintableUserControl();
            InitializeLists();

            orderPrintableUserControl.InitializeLocations(Context.ReportTexts.strKitDescription);

            SetCommonHeader();
            SetTime();
            SetMemberInfo();
            SetDescription();
            SetGuestCount();
            orderPrintableUserControl.SetIsEdited(Context.EditStatus);
        }

        protected void SetTime()
        {
            // Priority: the facture's delivery time if set, otherwise the current time for an
            // edited order, otherwise the facture's creation time. All are formatted as 24-hour
            // "HH:mm".
            if (!Context.MultiFolderDataset.FACTURE[0].IsDeliverTimeNull())
                orderPrintableUserControl.Time = Context.MultiFolderDataset.FACTURE[0].DeliverTime.ToString("HH:mm");
            else if (Context.IsEdited)
                orderPrintableUserControl.Time = DateTime.Now.ToString("HH:mm");
            else
                orderPrintableUserControl.Time = Context.MultiFolderDataset.FACTURE[0].FACTURE_TIMEDATE_DT.ToString("HH:mm");
        }

        protected virtual void SetMemberInfo()
        {
            if (Settings.MustPrintAddress)
                orderPrintableUserControl.MemberName = Context.ReportTexts.strFacMemberName + " - " + Context.ReportTexts.strFacMemberAddr;
            else
                orderPrintableUserControl.MemberName = Context.ReportTexts.strFacMemberName;
        }

        protected virtual void SetDescription()
        {
            orderPrintableUserControl.Description = Context.ReportTexts.strKitDescription;
        }

        protected virtual void SetGuestCount()
        {
            if (Settings.ShowGuestCount)
            {
                orderPrintableUserControl.GuestCount = Context.MultiFolderDataset.FACTURE[0].FACTURE_GUEST_COUNT_IN.ToString();
                orderPrintableUserControl.IsShowGuestCount = true;
            }
            else
                orderPrintableUserControl.IsShowGuestCount = false;
        }

        protected void SetCommonHeader()
        {
            orderPrintableUserControl.FactureId = Context.MultiFolderDataset.FACTURE[0].FACTURE_ID;
            orderPrintableUserControl.FactureNumber = Context.MultiFolderDataset.FACTURE[0].FactureNumber;
            // The reprint header shows only when the print count is set and above 1; a count of 3
            // puts 3 in parentheses after the fixed reprint text.
            if (!Context.MultiFolderDataset.FACTURE[0].IsFACTURE_ORDER_PRINT_NO_INNull() && Context.MultiFolderDataset.FACTURE[0].FACTURE_ORDER_PRINT_NO_IN > 1)
            {
                orderPrintableUserControl.HeaderText = "چاپ مجدد (" + Context.MultiFolderDataset.FACTURE[0].FACTURE_ORDER_PRINT_NO_IN + ")";
            }
            else
            {
                orderPrintableUserControl.HeaderText = "";
            }
            orderPrintableUserControl.CashierName = Context.ReportTexts.strFacUserName;
            orderPrintableUserControl.ServiceKind = Context.ReportTexts.strFacService;
            orderPrintableUserControl.FactureOutput = Context.ReportTexts.strFacOutput;
            // The date is shown in the Jalali calendar.
            orderPrintableUserControl.Date = DateTimeConverter.getJalaliDateStr(Context.MultiFolderDataset.FACTURE[0].FACTURE_TIMEDATE_DT);
        }

        protected void SetNagativeColor()
        {
            // It only ever sets the flag to true. Each Initialize builds a new control, so a false
            // value comes from the control's own default.
            if ((Settings.ReverseOrderPrintColorForSaloon && Context.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Saloon) ||
                (Settings.ReverseOrderPrintColorForPackage && Context.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Packaging) ||
                (Settings.ReverseOrderPrintColorForDelivery && Context.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Delivery))
                orderPrintableUserControl.NegativeColor = true;
        }

        protected void SetPrintableUserControlFactureContainerTexts()
        {
            // A cancelled facture replaces every selected line with four fixed notice lines that
            // have zero quantities, and marks the control as deleted.
            if (Context.MultiFolderDataset.FACTURE[0].FACTURE_ACCOUNTING_KIND_IN)
            {
                orderPrintableUserControl.IsFactureDeleted = true;
                newWareNameList.Clear();
                newQuantityList.Clear();
                newExtraQuantityList.Clear();
                isDescriptions.Clear();
                newWareNameList.Add("این سفارش ابطال");
                newWareNameList.Add("شده است");
                newWareNameList.Add("لطفا از صف سفارش ها");
                newWareNameList.Add("خارج شود");
                newQuantityList.Add("0");
                newQuantityList.Add("0");
                newQuantityList.Add("0");
                newQuantityList.Add("0");
                isDescriptions.Add(false);
                isDescriptions.Add(false);
                isDescriptions.Add(false);
                isDescriptions.Add(false);
            }
            // This check runs after the cancelled-facture one, so when both apply the kitchen
            // notice replaces the cancel lines.
            if (Context.NotifyKitchenOnChangedTable)
            {
                string notifyText = Context.MultiFolderDataset.NotifyKitchen[0].NotifyText;
                // The notice is split into four lines: with 10 characters logoL is 2, giving lines
                // of 2, 2, 2 and the last 4 characters.
                int logoL = (int)Math.Floor((double)notifyText.Length / 4);
                orderPrintableUserControl.IsFactureDeleted = true;
                newWareNameList.Clear();
                newQuantityList.Clear();
                newExtraQuantityList.Clear();
                isDescriptions.Clear();
                newWareNameList.Add(notifyText.Substring(0, logoL));
                newWareNameList.Add(notifyText.Substring(logoL, logoL));
                newWareNameList.Add(notifyText.Substring(2 * logoL, logoL));
                newWareNameList.Add(notifyText.Substring(3 * logoL));
                newQuantityList.Add("0");
                newQuantityList.Add("0");
                newQuantityList.Add("0");
                newQuantityList.Add("0");
                isDescriptions.Add(false);
                isDescriptions.Add(false);
                isDescriptions.Add(false);
                isDescriptions.Add(false);
            }
            orderPrintableUserControl.IsDescriptions = isDescriptions;
            orderPrintableUserControl.WareNameList = newWareNameList;
            // The extra-quantity list is always assigned, to QuantityListPrevious.
            if (!SkipQuantityList)
                orderPrintableUserControl.QuantityList = newQuantityList;
            orderPrintableUserControl.QuantityListPrevious = newExtraQuantityList;
        }

        protected void AddDescriptionsToArrays(FACTURE_CONTAINERRow factureContainerRow)
        {
            int startIndex = 0;
            string reminder = string.Empty;
            // Each linked description id is looked up in the dataset's DESCRIPTION table to get
            // its text.
            var row_Desc = factureContainerRow.GetFACTURE_CONTAINER_DESCRIPTIONRows().Select(x => Context.MultiFolderDataset.DESCRIPTION.FirstOrDefault(d => d.DESCRIPTION_ID == x.DESCRIPTION_ID).DESCRIPTION_VC);
            string containerDesc = factureContainerRow.IsFACTURE_CONTAINER_DESCRIPTION_VCNull() ? "" : factureContainerRow.FACTURE_CONTAINER_DESCRIPTION_VC;
            // For example, descriptions "Spicy" and "Large" with the note "no salt" give "(Spicy،
            // Large) no salt". Without linked descriptions, only the note is used.
            string prefix = row_Desc.Any() ? "(" + string.Join("، ", row_Desc) + ") " + containerDesc : containerDesc;
            // The text is wrapped into 35-character lines: an 80-character prefix runs 3 times,
            // giving 35, 35 and 10 characters, and the last pass takes the remainder.
            for (int logoPart = 0; logoPart < prefix.Length / 35 + 1; logoPart++)
            {
                if ((prefix.Length / 35) + 1 - 1 == logoPart)
                {
                    for (int c = startIndex; c < prefix.Length; c++)
                    {
                        reminder += prefix[c].ToString();
                    }
                }
                else
                {
                    for (int b = startIndex; b < startIndex + 35; b++)
                    {
                        reminder += prefix[b].ToString();
                    }
                }
                startIndex += 35;
                newWareNameList.Add(reminder);
                // Description lines carry an int 0 as quantity, whereas item lines carry the
                // container's quantity value or an override.
                newQuantityList.Add(0);
                newExtraQuantityList.Add(0);
                isDescriptions.Add(true);
                reminder = "";
            }
        }

        /// <summary>
        /// New instances, not cleared ones, so lists already handed to an earlier control are left
        /// untouched.
        /// </summary>
        private void InitializeLists()
        {
            newWareNameList = new ArrayList();
            newQuantityList = new ArrayList();
            newExtraQuantityList = new ArrayList();
            isDescriptions = new List<bool>();
        }

    }
}
