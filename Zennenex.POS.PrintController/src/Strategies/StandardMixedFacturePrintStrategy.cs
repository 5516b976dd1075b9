/*
 * Builds one printed bill that merges every bill loaded in the context and sends it to the
 * configured printers. Ware lines from all bills are gathered into parallel lists, and lines that
 * share a ware, unit price and description are merged into one. Member, card and bill-number text,
 * summed totals, tax and discount-group amounts are then set on a PrintFactureUC, which is
 * refreshed and printed. Header fields such as member, address and date come from the first
 * FACTURE row, while money totals add up all rows. The printer is chosen from a printer-settings
 * table keyed by service kind, with the station's comma or semicolon separated printer list as the
 * fallback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Zennenex.POS.Business;
using Zennenex.POS.Model;
using Zennenex.POS.Online.Core;
using Zennenex.POS.PrintController.BaseClasses;
using Zennenex.POS.PrintController.DAL;
using Zennenex.POS.PrintController.UtilityClasses;
using Zennenex.Utility.RalnozoMessageBox;

namespace Zennenex.POS.PrintController.Strategies
{
    /// <summary>
    /// Print strategy for a printout that joins several bills; all work happens in Print.
    /// </summary>
    public class StandardMixedFacturePrintStrategy : BaseReportPrintStrategy
    {
        public StandardMixedFacturePrintStrategy(IPrintControllerContext context) : base(context) { }

        /// <summary>
        /// Reaching the end always returns true: a printer that cannot be found shows a message box
        /// and is skipped, and the rest of the printing goes on.
        /// </summary>
        public override bool Print()
        {

            var printFactureUC = new PrintFactureUC();

            // Name, quantity, total and unit price each get one entry per printed row, so index k
            // in these lists is the same row; descriptionlist gets entries only when descriptions
            // are printed.
            var warelist = new ArrayList();
            var quantitylist = new List<double>();
            var pricelist = new List<double>();
            var unitPriceList = new List<double>();
            var descriptionlist = new ArrayList();


            // Labels and amounts are always added in pairs so each summary label lines up with its
            // amount.
            var summeryItemList = new ArrayList();
            var summeryPriceList = new ArrayList();

            //Preparing the ware list
            var containerRows = new List<DataRow[]>();
            // Ids of containers already merged into an earlier line; a container found here is
            // skipped when its own turn comes.
            var joinedContainer = new List<int>();
            for (int i = 0; i < Context.FactureCount; i++)
            {
                // containerRows[i] holds bill i's container rows through the
                // FACTUREFACTURE_CONTAINER relation, and it must be added before the inner loop
                // indexes it.
                containerRows.Add(Context.MultiFolderDataset.FACTURE[i].GetChildRows("FACTUREFACTURE_CONTAINER"));

                for (int j = 0; j < containerRows[i].Length; j++)
                {
                    if (!joinedContainer.Contains(Convert.ToInt32(containerRows[i][j]["FACTURE_CONTAINER_ID"])))
                    {
                        // Another container joins this line when it has a different id but the
                        // same ware id, the same unit price (compared after Convert.ToInt32) and
                        // the same description text; it may come from any bill in the dataset,
                        // this one included.
                        var containersToJoin = new List<MultiFolderDataSet.FACTURE_CONTAINERRow>();
                        //Finding containers that can be joined to this container
                        foreach (var facture in Context.MultiFolderDataset.FACTURE)
                        {
                            var containers = Context.MultiFolderDataset.FACTURE_CONTAINER.Select("FACTURE_ID = " + facture.FACTURE_ID);
                            for (int k = 0; k < containers.Length; k++)
                            {
                                var containerRow = (MultiFolderDataSet.FACTURE_CONTAINERRow)containers[k];
                                if (containerRow.FACTURE_CONTAINER_ID != Convert.ToInt32(containerRows[i][j]["FACTURE_CONTAINER_ID"]) &&
                                    containerRow.WARE_ID == Convert.ToInt32(containerRows[i][j]["WARE_ID"]) &&
                                    containerRow.FACTURE_CONTAINER_WARE_PRICE_IN == Convert.ToInt32(containerRows[i][j]["FACTURE_CONTAINER_WARE_PRICE_IN"]) &&
                                    containerRow["ALL_DESCRIPTIONS_VC"].ToString() == containerRows[i][j]["ALL_DESCRIPTIONS_VC"].ToString())
                                {
                                    containersToJoin.Add(containerRow);
                                    if (!joinedContainer.Contains(containerRow.FACTURE_CONTAINER_ID))
                                    {
                                        joinedContainer.Add(containerRow.FACTURE_CONTAINER_ID);
                                    }
                                }
                            }
                        }
                        // The ware name is cut to 21 characters by TrimLongStringLenght.
                        warelist.Add(Context.MultiFolderDataset.WARE.FindByWARE_ID(Convert.ToInt32(containerRows[i][j]["WARE_ID"])).WARE_NAME_VC.ToString().TrimLongStringLenght(21));
                        double currentContainerQuantity = 0;
                        // Example: ware 7 at 20000 with quantity 2 on one bill and 3 on another
                        // gives one row of quantity 5 and total 100000, and the second container,
                        // now in joinedContainer, adds no row of its own.
                        currentContainerQuantity = Convert.ToDouble(containerRows[i][j]["FACTURE_CONTAINER_WARE_QUANTITY_VC"]);
                        foreach (MultiFolderDataSet.FACTURE_CONTAINERRow container in containersToJoin)
                        {
                            currentContainerQuantity += container.FACTURE_CONTAINER_WARE_QUANTITY_VC;
                        }
                        quantitylist.Add(currentContainerQuantity);
                        double totalprice = 0;
                        double unit = 0;
                        // If the stored price cannot be converted, both the total and the unit
                        // price become 0 and printing continues.
                        try
                        {
                            totalprice = Convert.ToDouble(containerRows[i][j]["FACTURE_CONTAINER_WARE_PRICE_IN"]) * currentContainerQuantity;
                            unit = Convert.ToDouble(containerRows[i][j]["FACTURE_CONTAINER_WARE_PRICE_IN"]);
                        }
                        catch
                        {
                            totalprice = 0;
                            unit = 0;
                        }

                        pricelist.Add(totalprice);
                        unitPriceList.Add(unit);
                        if (Settings.PrintFactureDescriptionOnFacture)
                        {
                            // A null or empty description gives an empty description entry for the
                            // row.
                            if (containerRows[i][j]["ALL_DESCRIPTIONS_VC"] == DBNull.Value)
                            {
                                descriptionlist.Add("");
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(containerRows[i][j]["ALL_DESCRIPTIONS_VC"].ToString()))
                                {
                                    descriptionlist.Add("");
                                }
                                else
                                {
                                    // A non-empty description fills the ware row's description,
                                    // then a filler row follows with an empty name, -1 as
                                    // quantity, price and unit price, and an empty description,
                                    // which keeps all five lists the same length.
                                    descriptionlist.Add(containerRows[i][j]["ALL_DESCRIPTIONS_VC"].ToString());
                                    warelist.Add("");
                                    quantitylist.Add(-1);
                                    pricelist.Add(-1);
                                    unitPriceList.Add(-1);
                                    descriptionlist.Add("");
                                }
                            }
                        }
                    }
                }
            }

            //End of ware list

            #region MEMBER INFO

            //Adding MemberInfo
            if (Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_ID != 1)
            {
                try
                {
                    // The member code line is left out when the id is 0.
                    if (Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_ID != 0)
                        printFactureUC.AddMemberInfoText("کد اشتراک : " + Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_ID, 1);
                }
                catch { }
                try
                {
                    // The member's name is printed after the name of its member kind.
                    printFactureUC.AddMemberInfoText(
                    "نام مشترک : " +
                    Context.MultiFolderDataset.MEMBER_KIND.FindByMEMBER_KIND_ID(Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_KIND_ID).MEMBER_KIND_NAME_VC + " " +
                    Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_NAME_VC, 1);
                }
                catch
                {
                }

                if (Settings.PrintRegionNameOnFacture)
                {
                    try
                    {
                        printFactureUC.AddMemberInfoText("منطقه : " + Context.MultiFolderDataset.FACTURE[0].MEMBERRow.REGIONRow.REGION_NAME_VC, 1);
                    }
                    catch
                    {
                    }
                }
                try
                {
                    // The bill's own address is used when present and not blank, otherwise the
                    // member's stored address. The second argument is a line count of length / 50
                    // + 1, so a 120 character address takes 3 lines; the same rule sizes the other
                    // long texts below.
                    if (!Context.MultiFolderDataset.FACTURE[0].IsFACTURE_ADDRESS_VCNull() && (Context.MultiFolderDataset.FACTURE[0].FACTURE_ADDRESS_VC.ToString().Trim() != string.Empty))
                    {
                        printFactureUC.AddMemberInfoText("نشانی : " + Context.MultiFolderDataset.FACTURE[0].FACTURE_ADDRESS_VC, (Context.MultiFolderDataset.FACTURE[0].FACTURE_ADDRESS_VC.Length / 50) + 1);
                    }
                    else
                    {
                        printFactureUC.AddMemberInfoText("نشانی : " + Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_ADDRESS_VC, (Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_ADDRESS_VC.Length / 50) + 1);
                    }
                }
                catch
                {
                }
                try
                {
                    // The mobile line comes only from the bill's ready-SMS number, and only when
                    // that number is set and not blank.
                    if (!Context.MultiFolderDataset.FACTURE[0].IsFACTURE_READY_SMS_NUMBERNull() && (Context.MultiFolderDataset.FACTURE[0].FACTURE_READY_SMS_NUMBER.ToString().Trim() != string.Empty))
                    {
                        printFactureUC.AddMemberInfoText("موبایل : " + Context.MultiFolderDataset.FACTURE[0].FACTURE_READY_SMS_NUMBER.ToString(), (Context.MultiFolderDataset.FACTURE[0].FACTURE_READY_SMS_NUMBER.ToString().Length / 50) + 1);
                    }
                }
                catch
                {
                }

                try
                {
                    if (!Context.MultiFolderDataset.FACTURE[0].MEMBERRow.IsMarketerIdNull())
                    {
                        printFactureUC.AddMemberInfoText("کد بازاریاب : " + Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MarketerId,
                                                        (Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MarketerId.Length / 50) + 1);
                    }
                }
                catch
                {
                }

                try
                {
                    printFactureUC.AddMemberInfoText("تلفن : " + Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_TELL_VC, 1);
                }
                catch
                {
                }

                if (Context.MultiFolderDataset.FACTURE[0].FACTURE_HAS_DISCOUNT_GROUP_BL)
                {
                    try
                    {
                        // The counts of all remaining share entries for the first bill's member
                        // are added into one printed number.
                        int totalRemainingShareCount = 0;
                        var remainingShares = DiscountGroupController.GetRemainingShares(Context.MultiFolderDataset.FACTURE[0].MEMBER_ID);
                        foreach (var memberRemainingShare in remainingShares)
                        {
                            totalRemainingShareCount += memberRemainingShare.Count;
                        }
                        printFactureUC.AddMemberInfoText("تعداد سهمیه باقیمانده : " + totalRemainingShareCount, 1);
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                try
                {
                    if (Context.MultiFolderDataset.FACTURE[0].FACTURE_ADDRESS_VC.ToString().Trim() != string.Empty)
                    {
                        printFactureUC.AddMemberInfoText("نشانی : " + Context.MultiFolderDataset.FACTURE[0].FACTURE_ADDRESS_VC, (Context.MultiFolderDataset.FACTURE[0].FACTURE_ADDRESS_VC.Length / 50) + 1);
                    }
                }
                catch (Exception)
                {
                    // If reading the bill's address throws, an empty line is added in its place.
                    printFactureUC.AddMemberInfoText("", 1);
                }
            }

            if (Settings.PrintCreditCardInfoOnFacture)
            {
                int cardNumber = 0;
                int remainCredit = 0;
                // GetPayoffWithCreditCardInfo fills cardNumber and remainCredit through ref and
                // returns whether the bill was paid off by credit card; the card block prints only
                // when it returns true.
                if (Datalayer.GetPayoffWithCreditCardInfo(Context.MultiFolderDataset.FACTURE[0].FACTURE_ID, ref cardNumber, ref remainCredit))
                {
                    printFactureUC.AddMemberInfoText("", 1);
                    printFactureUC.AddMemberInfoText("مشخصات کارت اعتباری:", 1);
                    printFactureUC.AddMemberInfoText("      این فاکتور با کارت اعتباری تسویه شده است", 1);
                    printFactureUC.AddMemberInfoText("      شماره کارت: " + cardNumber, 1);
                    printFactureUC.AddMemberInfoText("      اعتبار باقیمانده: " + StringUtility.GetCommaDelimitedNumber(remainCredit.ToString()) + " ریال", 1);
                }
            }

            #endregion

            #region DiscountCredit

            // Current credit is previous + added + used, while the used line prints the value
            // negated; if used comes back as -300 with previous 1000 and added 50, the lines read
            // 300 used and 750 current.
            if (Datalayer.IsDiscountCardUsedForFacture(Context.MultiFolderDataset.FACTURE[0].FACTURE_ID))
            {
                int previousCreditValue = Datalayer.DiscountCardPreviousCreditForFacture(Context.MultiFolderDataset.FACTURE[0].FACTURE_ID);
                int usedCreditValue = Datalayer.DiscountCardUsedCreditForFacture(Context.MultiFolderDataset.FACTURE[0].FACTURE_ID);
                int addedCreditValue = Datalayer.DiscountCardAddedCreditForFacture(Context.MultiFolderDataset.FACTURE[0].FACTURE_ID);

                printFactureUC.AddMemberInfoText("", 1);
                printFactureUC.AddMemberInfoText("مشخصات کارت تخفیف:", 1);
                printFactureUC.AddMemberInfoText("      اعتبار گذشته:  " + previousCreditValue, 1);
                printFactureUC.AddMemberInfoText("      اعتبار استفاده شده:  " + (-1* usedCreditValue), 1);
                printFactureUC.AddMemberInfoText("      اعتبار اضافه شده:  " + addedCreditValue, 1);
                printFactureUC.AddMemberInfoText("      اعتبار کنونی:  " + (previousCreditValue + addedCreditValue + usedCreditValue), 1);
            }

            #endregion

            // The bill description block prints only when the text is neither null nor empty.
            if (Context.ReportTexts.strFacDescription != "" && Context.ReportTexts.strFacDescription != null)
            {
                printFactureUC.AddMemberInfoText("توضیحات فاکتور:", 1);
                printFactureUC.AddMemberInfoText(Context.ReportTexts.strFacDescription, 1);
            }

            // Several ids are joined with ", " and no trailing separator, so ids 12, 15 and 18
            // become "12, 15, 18"; a single bill still gets an empty line in this section.
            if (Context.FactureIds.Count > 1)
            {
                printFactureUC.AddSaloonFacture("فاکتورهای:", 1);
                string facTemp = "";
                for (int i = 0; i < Context.FactureIds.Count; i++)
                {
                    if (i < Context.FactureIds.Count - 1)
                    {
                        facTemp += string.Format("{0}, ", Context.FactureIds[i]);
                    }
                    else
                    {
                        facTemp += string.Format("{0}", Context.FactureIds[i]);
                    }
                }
                printFactureUC.AddSaloonFacture(facTemp, (facTemp.Length / 50) + 1);
            }
            else
            {
                printFactureUC.AddSaloonFacture("", 1);
            }

            //Adding Other Data To Report
            if (!Settings.ShowReprintFactureHeader)
                printFactureUC.PrintNumber = 1;
            else
                printFactureUC.PrintNumber = Context.MultiFolderDataset.FACTURE[0].FACTURE_LAST_PRINT_NO_IN;

            // The edited count is 0 when there is no previous-version dataset; otherwise it is
            // read from that dataset's first FactureLastVersionTotalCount row.
            printFactureUC.EditedFactureCount = Context.MultiFolderDatasetPreviousVersion == null ? 0 : Context.MultiFolderDatasetPreviousVersion.FactureLastVersionTotalCount[0].FactureEditedTotalCount;

            #region total of facture

            // Ware and description totals are doubles; the other totals are ints.
            double totalWarePrice = 0;
            double totalDescriptionPrice = 0;
            int totalServiceTaxPriceIn = 0;
            int totalTaxPriceIn = 0;
            int totalExtraPaymentIn = 0;
            int totalDeliveryPaymentIn = 0;
            int totalPayments = 0;
            int totalDestoryPrice = 0;
            int totalEarnestMoney = 0;

            // The totals are summed over every bill.
            foreach (var factureRow in Context.MultiFolderDataset.FACTURE)
            {
                totalWarePrice += factureRow.FACTURE_WARE_TOTAL_PRICE_IN;
                totalDescriptionPrice += factureRow.FACTURE_DESCRIPTIION_TOTAL_PRICE_IN;
                totalServiceTaxPriceIn += factureRow.FACTURE_SERVICE_TAX_PRICE_IN;
                totalTaxPriceIn += factureRow.FACTURE_TAX_PRICE_IN;
                totalExtraPaymentIn += factureRow.FACTURE_EXTRA_PAYMENT_IN;
                totalDeliveryPaymentIn += factureRow.FACTURE_DELIVERY_PAYMENT_IN;
                totalDestoryPrice += factureRow.FACTURE_DAMPING_PRICE_IN;
                totalPayments += factureRow.FACTURE_TOTAL_PRICE_IN;
                totalEarnestMoney += factureRow.FACTURE_EARNEST_MONEY_IN;
            }

            #endregion

            //Adding summery to the report
            if (!Settings.ShowSumOnFacture)
            {
                // With the sum hidden, a blank pair still fills the first summary row.
                summeryItemList.Add(" ");
                summeryPriceList.Add(" ");
            }
            else
            {
                summeryItemList.Add("+ : جمع");
                summeryPriceList.Add(StringUtility.GetCommaDelimitedNumber(totalWarePrice.ToString().Trim()));
            }

            if (totalDescriptionPrice != 0)
            {
                summeryItemList.Add("+ : اضافات توضیحات فاکتور");
                // The description total is cast to int before formatting, so any fraction is
                // dropped.
                summeryPriceList.Add(((int)totalDescriptionPrice).ToString().GetCommaDelimitedNumber());
            }

            if (totalServiceTaxPriceIn > 0)
            {
                // The summed service charge of every bill, comma grouped like the other amounts.
                var serviceTaxArrayVlue = totalServiceTaxPriceIn;
                summeryPriceList.Add(serviceTaxArrayVlue.ToString().Trim().GetCommaDelimitedNumber());
                summeryItemList.Add("+ : هزینه سرویس");
            }

            if (totalExtraPaymentIn > 0)
            {
                summeryPriceList.Add(StringUtility.GetCommaDelimitedNumber(totalExtraPaymentIn.ToString().Trim()));
                summeryItemList.Add("+ : اضافات");
            }

            if (totalDeliveryPaymentIn > 0)
            {
                summeryPriceList.Add(StringUtility.GetCommaDelimitedNumber(totalDeliveryPaymentIn.ToString().Trim()));
                summeryItemList.Add("+ : هزینه ارسال");
            }

            // The summed damping price is printed as the minus discount line.
            if (totalDestoryPrice > 0)
            {
                summeryPriceList.Add(StringUtility.GetCommaDelimitedNumber(totalDestoryPrice.ToString().Trim()));
                summeryItemList.Add("-  : تخفیف");
            }

            // This writes the void notice into the shared Context.ReportTexts, not only into the
            // printout; it has to run before DeletedFactorFlag copies strFacFlag further down.
            if (Context.MultiFolderDataset.FACTURE[0].FACTURE_ACCOUNTING_KIND_IN)
            {
                Context.ReportTexts.strFacFlag = "   این فاکتور باطل شده است";
            }

            #region forRalnozo

            printFactureUC.RalnozoMessage = "B Y :  V E N D O R . E X A M P L E";
            printFactureUC.OnlineOrder = null;

            #endregion

            // The bill number and date come from the first bill, while FactureId comes from the
            // context.
            printFactureUC.FactureNumber = Context.MultiFolderDataset.FACTURE[0].FactureNumber;
            printFactureUC.FactureId = Context.FactureId;
            printFactureUC.CashierName = Context.ReportTexts.strFacUserName;
            printFactureUC.ServiceKind = Context.ReportTexts.strFacService;
            printFactureUC.FactureOutput = Context.ReportTexts.strFacOutput;
            printFactureUC.DateTime = DateTimeConverter.getJalaliLongDateStr(Context.MultiFolderDataset.FACTURE[0].FACTURE_TIMEDATE_DT);
            printFactureUC.AddToMessage(Settings.PrintFactureMessage, Settings.PrintFactureMessage.Length / 50 + 1);

            printFactureUC.DeletedFactorFlag = Context.ReportTexts.strFacFlag;

            printFactureUC.WareNameList = warelist;
            printFactureUC.QuantityList = quantitylist;
            printFactureUC.DescriptionList = descriptionlist;
            printFactureUC.PriceList = pricelist;
            printFactureUC.UnitPriceList = unitPriceList;
            printFactureUC.SummeryItemList = summeryItemList;
            printFactureUC.SummeryPriceList = summeryPriceList;

            #region DocumentName

            // The document name ends with the current time down to milliseconds, so each print job
            // gets its own name.
            printFactureUC.DocumentName = "Zennenex POS Facture [ " + Context.FactureId + " - " + DateTime.Now.ToString("yy/MM/dd HH:mm") + ":" + DateTime.Now.Millisecond + " ]";
            printFactureUC.AddToRestaurantInfo(Settings.RestaurantName);
            printFactureUC.AddToRestaurantInfo(Settings.RestaurantTel);
            printFactureUC.AddToRestaurantInfo(Settings.RestaurantAddress, Settings.RestaurantAddress.Length / 50 + 1);

            #endregion

            #region TAX

            // The tax section shows when any bill has a rate. The printed percent is the
            // highest rate among all bills, and the amount is the sum of every bill's tax.
            if (Context.MultiFolderDataset.FACTURE.Any(x => x.FACTURE_TAX_IN > 0))
            {
                // For example, bills at 9 and 10 percent print "10%" next to the sum of both
                // bills' tax amounts.
                int factureMaxPercent = Context.MultiFolderDataset.FACTURE.Max(x => x.FACTURE_TAX_IN);
                printFactureUC.TaxPercent = factureMaxPercent.ToString() + "%";
                printFactureUC.TaxPrice = StringUtility.GetCommaDelimitedNumber(totalTaxPriceIn.ToString());
            }
            else
            {
                printFactureUC.HideTaxSection();
            }

            #endregion

            #region PayoffReservationMoney
            printFactureUC.PayOffType = Context.ReportTexts.strPayOffType;

            // With no earnest money the reservation line is hidden; otherwise the amount is shown
            // without comma grouping.
            if (totalEarnestMoney == 0)
            {
                printFactureUC.HideReservationPaidPrice();
            }
            else
            {
               printFactureUC.ReservationPaidPrice = totalEarnestMoney.ToString();
            }
            #endregion

            #region DiscountGroups

            // Both amounts start at 0 so they stay 0 when no bill adds to them.
            printFactureUC.DiscountGroupGroupDiscountPrice = 0;
            printFactureUC.DiscountGroupRestaurantDiscountPrice = 0;
            
            int discountSum = 0;//Sum of new groupDiscounts
            int totalGroupDiscounts = 0;
            int totalRestaurantDiscounts = 0;
            // A discount line is hidden only when no bill adds an amount to it.
            foreach (int factureId in Context.FactureIds)
            {
                // A bill with no discount-group info is skipped. Only amounts not flagged as
                // already applied on the bill are counted.
                var discountGroupInfo = Zennenex.POS.Business.DiscountGroupController.GetDiscountGroupUsageInfo(factureId);
                
                if (discountGroupInfo == null)
                {
                    continue;
                }
                if (discountGroupInfo.RestaurantDiscountPrice != 0 & !discountGroupInfo.IsRestaurantDiscountAppliedOnFacture)
                {
                    discountSum += discountGroupInfo.RestaurantDiscountPrice;
                    totalRestaurantDiscounts += discountGroupInfo.RestaurantDiscountPrice;
                    printFactureUC.DiscountGroupRestaurantDiscountPrice = totalRestaurantDiscounts;
                    // The title is overwritten on each match, so when several groups add amounts
                    // the last group's name is printed beside the summed amount.
                    printFactureUC.DiscountGroupRestaurantDiscountTitle = string.Format("تخفیف {0}", discountGroupInfo.DiscountGroups.Name);
                }
                if (discountGroupInfo.GroupDiscountPrice != 0 & !discountGroupInfo.IsGroupDiscountAppliedOnFacture)
                {
                    discountSum += discountGroupInfo.GroupDiscountPrice;
                    totalGroupDiscounts += discountGroupInfo.GroupDiscountPrice;
                    printFactureUC.DiscountGroupGroupDiscountPrice = totalGroupDiscounts;
                    printFactureUC.DiscountGroupGroupDiscountTitle = string.Format("تخفیف {0}", discountGroupInfo.DiscountGroups.Name);
                } 
            }
            if (totalRestaurantDiscounts == 0)
                printFactureUC.HideDiscountGroupRestaurantDiscount();
            if (totalGroupDiscounts == 0)
                printFactureUC.HideDiscountGroupGroupDiscount();
            // Example: payments 500000, earnest money 100000 and discountSum 50000 give a printed
            // total of 350000, comma grouped.
            printFactureUC.TotalPrice = StringUtility.GetCommaDelimitedNumber((totalPayments - totalEarnestMoney - discountSum).ToString().Trim());
            #endregion

            // Refresh runs after every field is set and before any PrintToPrinter call.
            printFactureUC.Refresh();

            string filePath = "PPCServerWCFService.PrintersSetting.xsd";
            var file = Zennenex.Utility.CurrentApplicationConfigFileUtility.ZennenexPOSPrinterSettingFilePath;
            // Printer rows are looked up under "Facture" followed by the first bill's service kind
            // number, for example "Facture2" for kind 2.
            DataRowCollection rows = PrinterHelper.PrinterNames(filePath, file, "Facture" + Context.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN);
            // The settings table is used only when it returns a collection and this is not a
            // direct print; a direct print or a null result falls through to the station list.
            if (rows != null && !Context.IsDirectPrint)
            {
                if (rows.Count > 0)
                {
                    foreach (DataRow row in rows)
                    {
                        // Each settings row prints its own Count copies, and a blank printer name
                        // falls back to the default printer.
                        for (int i = 1; i <= Convert.ToInt32(row["Count"]); i++)
                        {
                            string printerName = row["PrinterName"].ToString();
                            if (string.IsNullOrEmpty(printerName.Trim()))
                            {
                                printerName = Settings.DefaultPrinterName;
                            }

                            // A printer that cannot be found shows an error box and its copy is
                            // skipped, while the loop goes on.
                            if (!PrinterHelper.IsPrinterAvailable(printerName))
                            {
                                Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", string.Format("پرینتر {0} پیدا نشد.", printerName), "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine + "منوی مدیریت -> تنظیمات چاپگرها ");
                            }
                            else
                            {
                                printFactureUC.PrintToPrinter(printerName);
                            }
                        }
                    }
                }
                else
                {
                    // An empty settings table falls back to the station list, split on ',' and
                    // ';'. An empty entry, such as one left by a trailing comma, goes to the
                    // default printer, and each printer prints FacturePrintCount copies.
                    foreach (var printerNameString in Settings.FacturePrinterNames.Split(',', ';'))
                    {
                        var printerName = printerNameString.Trim();
                        if (string.IsNullOrEmpty(printerName.Trim()))
                        {
                            printerName = Settings.DefaultPrinterName;
                        }

                        if (!PrinterHelper.IsPrinterAvailable(printerName))
                        {
                            Messageboxes.ErrorMessageBox("پرینتر پیدا نشد",
                                string.Format("پرینتر {0} پیدا نشد.", printerName),
                                "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine +
                                "منوی مدیریت -> تنظیمات ایستگاهی -> چاپگر 1 -> پرینترهای فاکتور ");
                        }
                        else
                        {
                            for (int i = 0; i < Settings.FacturePrintCount; i++)
                            {
                                printFactureUC.PrintToPrinter(printerName);
                            }
                        }
                    }
                }
            }
            else
            {
                // Direct prints and a null settings result use the same station-list routing as
                // the empty-table case.
                foreach (var printerNameString in Settings.FacturePrinterNames.Split(',', ';'))
                {
                    var printerName = printerNameString.Trim();
                    if (string.IsNullOrEmpty(printerName.Trim()))
                    {
                        printerName = Settings.DefaultPrinterName;
                    }

                    if (!PrinterHelper.IsPrinterAvailable(printerName))
                    {
                        Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", string.Format("پرینتر {0} پیدا نشد.", printerName), "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine + "منوی مدیریت -> تنظیمات ایستگاهی -> چاپگر 1 -> پرینترهای فاکتور ");
                    }
                    else
                    {
                        for (int i = 0; i < Settings.FacturePrintCount; i++)
                        {
                            printFactureUC.PrintToPrinter(printerName);
                        }
                    }
                }
            }

            // True is returned even when no printer could be found.
            return true;
        }
    }
}
