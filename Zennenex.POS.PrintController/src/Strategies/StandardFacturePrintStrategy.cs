/*
 * Builds a printed invoice for one or more facture rows and sends it to one or more printers.
 * Print copies ware lines, member details, card and discount info, summary totals, tax and
 * optional QR data from the context's dataset into a PrintFactureUC control. It then picks
 * printers from a printer-settings file, from per-service setting strings, or from the general
 * facture printer list, with the default printer as a fallback. Every list handed to the control
 * is built in step, so each index across the ware, quantity, price, unit price and description
 * lists describes the same printed row.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using Zennenex.POS.PrintController.DAL;  
using System.Collections.Generic;
using static Zennenex.POS.PrintController.BaseClasses.MultiFolderDataSet;
using Zennenex.POS.SettingController.Business.Services;
using Zennenex.POS.Business;
using Zennenex.POS.BusinessLogic.Console.Online;
using Zennenex.POS.PrintController.UtilityClasses;
using System.Linq;
using Zennenex.POS.Online.Core;
using QRCoder;
using Zennenex.Infrastructure.DependencyInjection;

namespace Zennenex.POS.PrintController.Strategies
{
    /// <summary>
    /// Print strategy that renders the standard facture layout from the data held in the
    /// IPrintControllerContext passed to the base class.
    /// </summary>
    public class StandardFacturePrintStrategy : BaseReportPrintStrategy
    {
        public StandardFacturePrintStrategy(IPrintControllerContext context) : base(context) { }

        #region IPrintStrategy Members

        /// <summary>
        /// Fills the control from every FACTURE row in the dataset and prints it. Member, address,
        /// date and tax-percent details come from the first row, FACTURE[0], while money totals are
        /// summed over all rows. Discount-group amounts are gathered per id in Context.FactureIds.
        /// </summary>
        public override bool Print()
        {
            #region New Print (UC)

            // Each list below is filled here and assigned to the control only after all rows are
            // read. The summary lists are paired by index.
            PrintFactureUC uc = new PrintFactureUC();
            ArrayList arrWareNameList = new ArrayList();
            List<double> QuantityList = new List<double>();
            List<double> PriceList = new List<double>();
            List<double> UnitPriceList = new List<double>();
            ArrayList arrAllDescriptions = new ArrayList();
            ArrayList arrSummeryPriceList = new ArrayList();
            ArrayList arrSummeryItemList = new ArrayList();
            var childsOfFactureLst = new List<DataRow[]>();
            // Child rows are gathered per facture, so line items from every facture print together
            // in one item table.
            for (int i = 0; i < this.Context.MultiFolderDataset.FACTURE.Count; i++)
            {
                childsOfFactureLst.Add(this.Context.MultiFolderDataset.FACTURE[i].GetChildRows("FACTUREFACTURE_CONTAINER"));
                for (int childIndex = 0; childIndex < childsOfFactureLst[i].Length; childIndex++)
                {
                    var rowChild = childsOfFactureLst[i][childIndex];
                    // The ware name comes from the WARE table by the child's WARE_ID and is passed
                    // through TrimLongStringLenght with 21 before it is stored.
                    string strNameTemp = this.Context.MultiFolderDataset.WARE.FindByWARE_ID(Convert.ToInt32(rowChild["WARE_ID"])).WARE_NAME_VC;
                    arrWareNameList.Add(strNameTemp.TrimLongStringLenght(21));
                    QuantityList.Add(Convert.ToDouble(rowChild["FACTURE_CONTAINER_WARE_QUANTITY_VC"]));
                    double price, unitPrice;
                    // A null price column gives zero for both price and unit price. Otherwise
                    // price is unit price times quantity; for example unit 15000 and quantity 2
                    // give 30000.
                    if (rowChild.IsNull("FACTURE_CONTAINER_WARE_PRICE_IN"))
                    {
                        price = 0;
                        unitPrice = 0;
                    }
                    else
                    {
                        unitPrice = Convert.ToDouble(rowChild["FACTURE_CONTAINER_WARE_PRICE_IN"]);
                        price = unitPrice * Convert.ToDouble(rowChild["FACTURE_CONTAINER_WARE_QUANTITY_VC"]);
                    }
                    PriceList.Add(price);
                    UnitPriceList.Add(unitPrice);

                    // When descriptions are off, no description entries are added at all.
                    if (Settings.PrintFactureDescriptionOnFacture)
                    {
                        // An empty or null description adds one blank entry, so the description
                        // list stays aligned with the ware row just added.
                        if (childsOfFactureLst[i][childIndex]["ALL_DESCRIPTIONS_VC"] == DBNull.Value)
                            arrAllDescriptions.Add("");
                        else if (string.IsNullOrEmpty(childsOfFactureLst[i][childIndex]["ALL_DESCRIPTIONS_VC"].ToString()))
                            arrAllDescriptions.Add("");
                        else
                        {
                            // A non-empty description adds an extra filler row after the ware row:
                            // a blank name, -1 for quantity, price and unit price, and a blank
                            // description. The ware row carries the text, and all five lists still
                            // grow by two.
                            arrAllDescriptions.Add(childsOfFactureLst[i][childIndex]["ALL_DESCRIPTIONS_VC"].ToString());
                            arrWareNameList.Add("");
                            QuantityList.Add(-1);
                            PriceList.Add(-1);
                            UnitPriceList.Add(-1);
                            arrAllDescriptions.Add("");
                        }
                    }
                }
            }
            // Member id 1 takes the else branch, which prints only the facture address. Any other
            // member gets the full block of member info lines.
            if (this.Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_ID != 1)
            {
                // Each member info line sits in its own empty try/catch, so a failing lookup drops
                // only that line and the rest still print.
                try
                {
                    // Member id 0 prints no member code line but still gets the later lines.
                    if (this.Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_ID != 0)
                        uc.AddMemberInfoText(@"کد اشتراک : " + this.Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_ID.ToString(), 1);
                }
                catch { }
                try
                {
                    // Joins the member kind name, found by MEMBER_KIND_ID, with the member's name.
                    uc.AddMemberInfoText(@"نام مشترک : " + this.Context.MultiFolderDataset.MEMBER_KIND.FindByMEMBER_KIND_ID(this.Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_KIND_ID).MEMBER_KIND_NAME_VC + " " + this.Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_NAME_VC, 1);
                }
                catch { }
                if (Settings.PrintRegionNameOnFacture)
                {
                    try
                    {
                        uc.AddMemberInfoText(@"منطقه : " + this.Context.MultiFolderDataset.FACTURE[0].MEMBERRow.REGIONRow.REGION_NAME_VC, 1);
                    }
                    catch { }
                }
                try
                {
                    #region Address
                    // The facture's own address wins when it is present and not blank. Otherwise
                    // the member's address is used, and a dash placeholder is printed when both
                    // are missing. The second argument grows by one per 50 characters; for example
                    // a 120-character address passes 3.
                    if (!this.Context.MultiFolderDataset.FACTURE[0].IsFACTURE_ADDRESS_VCNull() && this.Context.MultiFolderDataset.FACTURE[0].FACTURE_ADDRESS_VC.ToString().Trim() != "")
                        uc.AddMemberInfoText(@"نشانی : " + this.Context.MultiFolderDataset.FACTURE[0].FACTURE_ADDRESS_VC, (this.Context.MultiFolderDataset.FACTURE[0].FACTURE_ADDRESS_VC.Length / 50) + 1);
                    else if (this.Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_ADDRESS_VC != null)
                        uc.AddMemberInfoText(@"نشانی : " + this.Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_ADDRESS_VC, (this.Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_ADDRESS_VC.Length / 50) + 1);

                    else
                        uc.AddMemberInfoText("نشانی : " + "--- ", 1);
                    #endregion Address
                }
                catch { }
                #region Mobile
                try
                {
                    // The mobile line is added only when the facture's SMS number is present and
                    // not blank.
                    if (!this.Context.MultiFolderDataset.FACTURE[0].IsFACTURE_READY_SMS_NUMBERNull() && this.Context.MultiFolderDataset.FACTURE[0].FACTURE_READY_SMS_NUMBER.ToString().Trim() != "")
                        uc.AddMemberInfoText("موبایل : " + this.Context.MultiFolderDataset.FACTURE[0].FACTURE_READY_SMS_NUMBER.ToString(), (this.Context.MultiFolderDataset.FACTURE[0].FACTURE_READY_SMS_NUMBER.ToString().Length / 50) + 1);
                }
                catch { }
                #endregion
                #region MarketerId
                try
                {
                    // The marketer id is printed only when the member row has one.
                    if (!this.Context.MultiFolderDataset.FACTURE[0].MEMBERRow.IsMarketerIdNull())
                        uc.AddMemberInfoText(@"کد بازاریاب : " + this.Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MarketerId, (this.Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MarketerId.Length / 50) + 1);
                }
                catch { }
                #endregion MarketerId
                try
                {
                    uc.AddMemberInfoText(@"تلفن : " + this.Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_TELL_VC, 1);
                }
                catch { }

                // Remaining shares print only for factures flagged with a discount group. The
                // value is the sum of Count over every share returned for the member; for example
                // shares of 2 and 3 print 5.
                if (Context.MultiFolderDataset.FACTURE[0].FACTURE_HAS_DISCOUNT_GROUP_BL)
                {
                    try
                    {
                        int totalRemaining = 0;
                        foreach (MemberRemainingShare item in DiscountGroupController.GetRemainingShares(Context.MultiFolderDataset.FACTURE[0].MEMBER_ID))
                        {
                            totalRemaining += item.Count;
                        }
                        uc.AddMemberInfoText(@"تعداد سهمیه باقیمانده : " + totalRemaining, 1);
                    }
                    catch { }
                }
            }
            else
            {
                // For member id 1 only a non-blank facture address is printed. If reading it
                // throws, a blank member info line is added instead.
                try
                {
                    if (this.Context.MultiFolderDataset.FACTURE[0].FACTURE_ADDRESS_VC.ToString().Trim() != "")
                        uc.AddMemberInfoText(@"نشانی : " + this.Context.MultiFolderDataset.FACTURE[0].FACTURE_ADDRESS_VC, (this.Context.MultiFolderDataset.FACTURE[0].FACTURE_ADDRESS_VC.Length / 50) + 1);
                }
                catch (Exception)
                {
                    uc.AddMemberInfoText("", 1);
                }
            }

            // GetPayoffWithCreditCardInfo fills cardNumber and cardCredit through ref and returns
            // whether card info exists. The block is printed only when it returns true.
            if (Settings.PrintCreditCardInfoOnFacture)
            {
                // Credit Card Payment Info
                int cardNumber = 0, cardCredit = 0;
                if (Datalayer.GetPayoffWithCreditCardInfo(this.Context.MultiFolderDataset.FACTURE[0].FACTURE_ID, ref cardNumber, ref cardCredit))
                {
                    uc.AddMemberInfoText("", 1);
                    uc.AddMemberInfoText("مشخصات کارت اعتباری:", 1);
                    uc.AddMemberInfoText("      این فاکتور با کارت اعتباری تسویه شده است", 1);
                    uc.AddMemberInfoText("      شماره کارت: " + cardNumber.ToString(), 1);
                    uc.AddMemberInfoText("      اعتبار باقیمانده: " + cardCredit.ToString().GetCommaDelimitedNumber() + " ریال", 1);
                }
            }

            // Each credit figure is fetched separately by the first facture's id.
            if (Datalayer.IsDiscountCardUsedForFacture(this.Context.MultiFolderDataset.FACTURE[0].FACTURE_ID))
            {
                // Discount Card Info
                int previousCredit = Datalayer.DiscountCardPreviousCreditForFacture(this.Context.MultiFolderDataset.FACTURE[0].FACTURE_ID);
                int usedCredit = Datalayer.DiscountCardUsedCreditForFacture(this.Context.MultiFolderDataset.FACTURE[0].FACTURE_ID);
                int addedCredit = Datalayer.DiscountCardAddedCreditForFacture(this.Context.MultiFolderDataset.FACTURE[0].FACTURE_ID);
                uc.AddMemberInfoText("", 1);
                uc.AddMemberInfoText("مشخصات کارت تخفیف:", 1);
                uc.AddMemberInfoText("      اعتبار گذشته:  " + previousCredit, 1);
                // The used credit is shown negated but added unchanged into the current credit.
                // For example, previous 500, used -200 and added 50 show 200 used and 350 current.
                uc.AddMemberInfoText("      اعتبار استفاده شده:  " + (-usedCredit), 1);
                uc.AddMemberInfoText("      اعتبار اضافه شده:  " + addedCredit, 1);
                uc.AddMemberInfoText("      اعتبار کنونی:  " + (previousCredit + addedCredit + usedCredit), 1);
            }

            // The facture description heading and text print only when the text is not null or
            // empty.
            if (!string.IsNullOrEmpty(this.Context.ReportTexts.strFacDescription))
            {
                uc.AddMemberInfoText("توضیحات فاکتور:", 1);
                uc.AddMemberInfoText(this.Context.ReportTexts.strFacDescription, 1);
            }

            // Several facture ids are joined with ", " and no trailing separator; for example ids
            // 10, 11 and 12 give "10, 11, 12". A single id prints one blank line.
            if (Context.FactureIds.Count > 1)
            {
                uc.AddSaloonFacture("فاکتورهای:", 1);
                var temp = "";
                for (int i = 0; i < Context.FactureIds.Count; i++)
                {
                    if (i < Context.FactureIds.Count - 1)
                        temp += string.Format("{0}, ", Context.FactureIds[i]);
                    else
                        temp += string.Format("{0}", Context.FactureIds[i]);
                }

                uc.AddSaloonFacture(temp, (temp.Length / 50) + 1);
            }
            else
            {
                uc.AddSaloonFacture("", 1);
            }

            // With the reprint header setting on, the stored last print number of the first
            // facture is shown; otherwise the number is always 1.
            uc.PrintNumber = Settings.ShowReprintFactureHeader ? this.Context.MultiFolderDataset.FACTURE[0].FACTURE_LAST_PRINT_NO_IN : 1;
            // Without a previous-version dataset, the null-conditional chain yields 0 edited
            // versions.
            uc.EditedFactureCount = this.Context.MultiFolderDatasetPreviousVersion?.FactureLastVersionTotalCount[0].FactureEditedTotalCount ?? 0;
            double totalPrice = 0;
            double total_description_price = 0;
            int service_tax = 0, tax_price = 0, extra_payment = 0, delivery_payment = 0, damping = 0, totalPriceIn = 0, earnestMoneyIn = 0;
            // Money figures are summed over every facture row, so a multi-facture print shows
            // combined totals.
            for (int i = 0; i < this.Context.MultiFolderDataset.FACTURE.Count; i++)
            {
                FACTURERow row = this.Context.MultiFolderDataset.FACTURE[i];
                totalPrice += row.FACTURE_WARE_TOTAL_PRICE_IN;
                total_description_price += row.FACTURE_DESCRIPTIION_TOTAL_PRICE_IN;
                service_tax += row.FACTURE_SERVICE_TAX_PRICE_IN;
                tax_price += row.FACTURE_TAX_PRICE_IN;
                extra_payment += row.FACTURE_EXTRA_PAYMENT_IN;
                delivery_payment += row.FACTURE_DELIVERY_PAYMENT_IN;
                damping += row.FACTURE_DAMPING_PRICE_IN;
                totalPriceIn += row.FACTURE_TOTAL_PRICE_IN;
                earnestMoneyIn += row.FACTURE_EARNEST_MONEY_IN;
            }
            // Show Summery
            if (!Settings.ShowSumOnFacture)
            {
                // A blank pair still fills the first summary slot when the sum is hidden, so both
                // summary lists stay the same length.
                arrSummeryItemList.Add(" ");
                arrSummeryPriceList.Add(" ");
            }
            else
            {
                arrSummeryItemList.Add("+ : جمع");
                arrSummeryPriceList.Add(totalPrice.ToString().Trim().GetCommaDelimitedNumber());
            }
            if (total_description_price != 0)
            {
                arrSummeryItemList.Add("+ : اضافات توضیحات فاکتور");
                // The description total is a double and is cast to int before formatting, so any
                // fraction is dropped.
                arrSummeryPriceList.Add(((int)total_description_price).ToString().GetCommaDelimitedNumber());
            }
            // The service tax shown is the sum across all factures, comma formatted.
            if (service_tax > 0)
            {
                // Each summary branch adds exactly one price and one item, in either order, which
                // keeps the two lists paired by index.
                string summeryService = service_tax.ToString().Trim().GetCommaDelimitedNumber();
                arrSummeryPriceList.Add(summeryService);
                arrSummeryItemList.Add("+ : هزینه سرویس");
            }
            if (extra_payment > 0)
            {
                arrSummeryPriceList.Add(extra_payment.ToString().Trim().GetCommaDelimitedNumber());
                arrSummeryItemList.Add("+ : اضافات");
            }
            if (delivery_payment > 0)
            {
                arrSummeryPriceList.Add(delivery_payment.ToString().Trim().GetCommaDelimitedNumber());
                arrSummeryItemList.Add("+ : هزینه ارسال");
            }
            if (damping > 0)
            {
                arrSummeryPriceList.Add(damping.ToString().Trim().GetCommaDelimitedNumber());
                arrSummeryItemList.Add("-  : تخفیف");
            }
            // The cancelled-facture flag text is written into ReportTexts here, before it is
            // copied to DeletedFactorFlag below. Moving this after that assignment would leave the
            // old flag on the print.
            if (this.Context.MultiFolderDataset.FACTURE[0].FACTURE_ACCOUNTING_KIND_IN)
            {
                this.Context.ReportTexts.strFacFlag = "   این فاکتور باطل شده است";
            }
            uc.RalnozoMessage = "B Y :  V E N D O R . E X A M P L E";
            // Looks up online order source info for the context's facture id, passing false.
            uc.OnlineOrder = Zennenex.POS.BusinessLogic.Console.Online.Online.GetOnlineOrderSourceInfo(Context.FactureId, false);
            uc.FactureNumber = Context.MultiFolderDataset.FACTURE[0].FactureNumber;
            uc.FactureId = this.Context.FactureId;
            uc.CashierName = this.Context.ReportTexts.strFacUserName;
            uc.ServiceKind = this.Context.ReportTexts.strFacService;
            uc.FactureOutput = this.Context.ReportTexts.strFacOutput;
            // The printed date is the first facture's timestamp, formatted by
            // getJalaliLongDateStr.
            uc.DateTime = this.Context.MultiFolderDataset.FACTURE[0].FACTURE_TIMEDATE_DT.getJalaliLongDateStr();
            // The printed message takes one extra line argument per 50 characters of the message
            // setting.
            uc.AddToMessage(Settings.PrintFactureMessage, (Settings.PrintFactureMessage.Length / 50) + 1);
            uc.DeletedFactorFlag = this.Context.ReportTexts.strFacFlag;
            uc.WareNameList = arrWareNameList;
            uc.QuantityList = QuantityList;
            uc.DescriptionList = arrAllDescriptions;
            uc.PriceList = PriceList;
            uc.UnitPriceList = UnitPriceList;
            uc.SummeryItemList = arrSummeryItemList;
            uc.SummeryPriceList = arrSummeryPriceList;
            // The print job name combines the facture id, the current time and the millisecond
            // part.
            uc.DocumentName = "Zennenex POS Facture [ " + Context.FactureId.ToString() + " - " + DateTime.Now.ToString("yy/MM/dd HH:mm") + ":" + DateTime.Now.Millisecond.ToString() + " ]";
            uc.AddToRestaurantInfo(Settings.RestaurantName, 1);
            uc.AddToRestaurantInfo(Settings.RestaurantTel, 1);
            // Name and phone pass a line argument of 1. The address passes one more per 50
            // characters.
            uc.AddToRestaurantInfo(Settings.RestaurantAddress, (Settings.RestaurantAddress.Length / 50) + 1);

            // The tax section shows when any facture has a rate. The tax percent shown is the
            // highest across all factures, while the tax amount is the sum of all of them.
            if (this.Context.MultiFolderDataset.FACTURE.Any(p => p.FACTURE_TAX_IN > 0))
            {
                // The tax price is the tax_price sum gathered in the totals loop, not a value
                // computed from the highest percent.
                int tax = this.Context.MultiFolderDataset.FACTURE.Max(p => p.FACTURE_TAX_IN);
                uc.TaxPercent = tax.ToString() + "%";
                uc.TaxPrice = tax_price.ToString().GetCommaDelimitedNumber();
            }
            else
            {
                uc.HideTaxSection();
            }

            uc.PayOffType = this.Context.ReportTexts.strPayOffType;
            
            // A zero earnest total hides the reservation line. Otherwise the raw,
            // uncomma-formatted earnest sum is shown.
            if (earnestMoneyIn == 0)
                uc.HideReservationPaidPrice();
            else uc.ReservationPaidPrice = earnestMoneyIn.ToString();

            // Both discount prices start at zero, so a section that is later hidden never keeps a
            // stale amount on the control.
            uc.DiscountGroupGroupDiscountPrice = 0;
            uc.DiscountGroupRestaurantDiscountPrice = 0;
            int discountGroupTotalDiscount = 0;
            int discountGroupRestaurantTotalDiscount = 0;
            int discountGroupGroupTotalDiscount = 0;
            // A discount section is hidden only when no facture id adds an amount to it; amounts
            // build up across all ids.
            foreach (int item in this.Context.FactureIds)
            {
                // A null usage means that facture id adds nothing to either discount section.
                DiscountGroupUsage discountGroupUsage = DiscountGroupController.GetDiscountGroupUsageInfo(item);
                if (discountGroupUsage != null)
                {
                    // A restaurant discount counts only when it is non-zero and not already
                    // applied on the facture. This keeps it from being taken off the total twice.
                    // The title shows the name of the last group that added to it.
                    if (discountGroupUsage.RestaurantDiscountPrice != 0 & !discountGroupUsage.IsRestaurantDiscountAppliedOnFacture)
                    {
                        discountGroupTotalDiscount += discountGroupUsage.RestaurantDiscountPrice;
                        discountGroupRestaurantTotalDiscount += discountGroupUsage.RestaurantDiscountPrice;
                        // Show Discount Information to the customer
                        uc.DiscountGroupRestaurantDiscountPrice = discountGroupRestaurantTotalDiscount;
                        uc.DiscountGroupRestaurantDiscountTitle = string.Format("تخفیف {0}", discountGroupUsage.DiscountGroups.Name);
                    }

                    // The group discount follows the same rule, with its own running total. Both
                    // totals feed discountGroupTotalDiscount.
                    if (discountGroupUsage.GroupDiscountPrice != 0 & !discountGroupUsage.IsGroupDiscountAppliedOnFacture)
                    {
                        discountGroupTotalDiscount += discountGroupUsage.GroupDiscountPrice;
                        discountGroupGroupTotalDiscount += discountGroupUsage.GroupDiscountPrice;
                        // Show Discount Information to the customer
                        uc.DiscountGroupGroupDiscountPrice = discountGroupGroupTotalDiscount;
                        uc.DiscountGroupGroupDiscountTitle = string.Format("تخفیف {0}", discountGroupUsage.DiscountGroups.Name);
                    }
                }
            }
            if (discountGroupRestaurantTotalDiscount == 0)
                uc.HideDiscountGroupRestaurantDiscount();
            if (discountGroupGroupTotalDiscount == 0)
                uc.HideDiscountGroupGroupDiscount();
            // The payable total is the summed facture total minus earnest money and minus
            // uncounted discounts. For example, 1,000,000 minus 200,000 minus 50,000 gives
            // 750,000.
            uc.TotalPrice = (totalPriceIn - earnestMoneyIn - discountGroupTotalDiscount).ToString().Trim().GetCommaDelimitedNumber();

            #region QrCode

            // The QR image uses the same net amount as the printed total, plus the facture id and
            // the first facture's timestamp.
            if (SettingController.Business.Services.CurrentSettings.PrintQrCodeOnFacture)
            {
                // QrCodePrintControl is resolved from the DI kernel through IServiceProvider
                // rather than created directly.
                var qrCodePrintControl = (QrCodePrintControl)((IServiceProvider)Zennenex.Infrastructure.DependencyInjection.DIContainer.Current.Kernel).GetService(typeof(QrCodePrintControl));
                uc.SetQrCodePictureBox(qrCodePrintControl.GetQrCodeImage(Context.FactureId, (totalPriceIn - earnestMoneyIn - discountGroupTotalDiscount),
                    Context.MultiFolderDataset.FACTURE[0].FACTURE_TIMEDATE_DT));
            }

            #endregion

            // The control is refreshed after all data is set and before any PrintToPrinter call.
            uc.Refresh();
            var requestPrinterSettingFileName = "PPCServerWCFService.PrintersSetting.xsd";
            var requestPrinterSettingFilePath = Zennenex.Utility.CurrentApplicationConfigFileUtility.ZennenexPOSPrinterSettingFilePath;
            // The printer-settings table is chosen by the service kind; for example kind 2 reads
            // table "Facture2".
            var kindNameTable = "Facture" + Context.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN;
            var dataRowCollection = PrinterHelper.PrinterNames(requestPrinterSettingFileName,
                    requestPrinterSettingFilePath, kindNameTable);
            // The settings-file route is used only when a row collection is returned and the print
            // is not direct. A null collection or a direct print goes to the setting strings in
            // the else branch.
            if (dataRowCollection != null && !Context.IsDirectPrint)
            {
                // print facture to service printer setting printer(s)
                if (dataRowCollection.Count > 0)
                {
                    foreach (DataRow dataRow in dataRowCollection)
                    {
                        // Each settings row prints its Count copies to its printer. A blank
                        // printer name falls back to the default printer.
                        for (int count = 1; count <= Convert.ToInt32(dataRow["Count"]); count++)
                        {
                            var pName = dataRow["PrinterName"].ToString();
                            if (string.IsNullOrEmpty(pName.Trim()))
                                pName = Settings.DefaultPrinterName;
                            // The availability check runs once per copy, so a missing printer
                            // shows its error for each copy.
                            if (!PrinterHelper.IsPrinterAvailable(pName))
                                Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", $"پرینتر {pName} پیدا نشد.",
                                    "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine + @"منوی مدیریت -> تنظیمات چاپگرها ", false, false);
                            else
                                uc.PrintToPrinter(pName);
                        }
                    }
                }
                else
                {
                    // When the settings table has no rows, the general facture printer list is
                    // split on both ',' and ';'. Each entry prints FacturePrintCount copies, and a
                    // blank entry uses the default printer.
                    var fPrinterNames = Settings.FacturePrinterNames.Split(new char[] { ',', ';' });
                    foreach (var fPrinter in fPrinterNames)
                    {
                        var pName = fPrinter.Trim();
                        if (string.IsNullOrEmpty(pName.Trim()))
                            pName = Settings.DefaultPrinterName;
                        // A missing printer shows an error and skips its copies. The remaining
                        // printers in the list are still tried.
                        if (!PrinterHelper.IsPrinterAvailable(pName))
                            Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("پرینتر پیدا نشد",
                                "پرینتر " + pName + " پیدا نشد.",
                                "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine + @"منوی مدیریت -> تنظیمات ایستگاهی -> چاپگر 1 -> پرینترهای فاکتور ", false, false);
                        else
                            for (int count = 0; count < Settings.FacturePrintCount; count++)
                                uc.PrintToPrinter(pName);
                    }
                }
            }
            else
            {
                var printerNames = new List<Tuple<string, int>>();
                var facturePrinterNames = string.Empty;
                // The per-service printer string is picked by matching the service text against
                // the three service names. With no match it stays empty, and the general list
                // below is used.
                if (Context.ReportTexts.strFacService == Settings.ServiceName0)
                    facturePrinterNames = CurrentSettings.Facture0_PrinterNames;
                else if (Context.ReportTexts.strFacService == Settings.ServiceName1)
                    facturePrinterNames = CurrentSettings.Facture1_PrinterNames;
                else if (Context.ReportTexts.strFacService == Settings.ServiceName2)
                    facturePrinterNames = CurrentSettings.Facture2_PrinterNames;

                // PrinterName and Count
                if (!string.IsNullOrEmpty(facturePrinterNames.Trim()))
                    foreach (var item in facturePrinterNames.Trim().Split(';'))
                    {
                        // Entries are "name,count" separated by ';'. An entry without a comma,
                        // or with an unparsable or non-positive count, skips the printer.
                        // Example: "P1,2;P2,1" prints 2 copies on P1 and 1 on P2.
                        var printerName = item.Split(',')[0].Trim();
                        if (!string.IsNullOrEmpty(printerName.Trim()))
                        {
                            int count;
                            // A missing count part reaches TryParse as null, which fails and
                            // leaves count at 0, so the entry is skipped.
                            int.TryParse(item.Split(',').ElementAtOrDefault(1), out count);
                            if (count > 0)
                                printerNames.Add(new Tuple<string, int>(printerName, count));
                        }
                    }
                else if (!string.IsNullOrEmpty(Settings.FacturePrinterNames.Trim()))
                    foreach (var item in Settings.FacturePrinterNames.Split(new char[] { ',', ';' }))
                        printerNames.Add(new Tuple<string, int>(item.Trim(), Settings.FacturePrintCount));
                else
                    printerNames.Add(new Tuple<string, int>(Settings.DefaultPrinterName, 1));

                foreach (var item in printerNames)
                {
                    var pName = item.Item1;
                    var pCount = item.Item2;
                    // Unavailable printers show an error message and print nothing. Available ones
                    // print their set number of copies.
                    if (!PrinterHelper.IsPrinterAvailable(pName))
                        Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", $"پرینتر {pName} پیدا نشد.",
                                     "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine + @"منوی مدیریت -> سایر تنظیمات -> چاپگرها 1 -> پرینترهای فاکتور ", false, false);
                    else
                        for (int count = 0; count < pCount; count++)
                            uc.PrintToPrinter(pName);
                }
            }
            // True is returned once the printer loops finish. Missing printers are reported
            // through message boxes, not through this result.
            return true;

            #endregion New Print (UC)
        }

        #endregion
    }
}
