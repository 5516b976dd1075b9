/*
 * Builds one printed invoice from every facture row in MultiFolderDataset and sends it to the
 * configured printers. PrintAccountingMixedFacture first turns the container rows of all factures
 * into parallel ware lists, merging rows of the same ware, price and description into one line. It
 * then adds member, card and description text taken from the first facture, sums the money fields
 * over all factures into summary rows, and subtracts discount-group amounts not yet applied. It
 * reads instance state such as MultiFolderDataset, FactureIds, Settings and the strFac fields,
 * fills a PrintFactureUC, refreshes it, and prints it. The small private methods at the end pass
 * card queries straight to Datalayer.
 */
using CrystalDecisions.Shared;
using log4net;
using Ralnozo;
using Zennenex.Utility.RalnozoMessageBox;
using Ralnozo.Serialization;
using Zennenex.POS.Business;
using Zennenex.POS.Model;
using Zennenex.POS.PrintController.BaseClasses;
using Zennenex.POS.PrintController.Accounting.DAL;
using Zennenex.POS.PrintController.Accounting.UtilityClasses;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace Zennenex.POS.PrintController.Accounting
{
    public partial class PrintController : IDisposable
    {
        /// <summary>
        /// Every list is filled in a set order, and the print control reads them index by index.
        /// Member, card and date details come from FACTURE[0] only, while prices, taxes and
        /// discounts are summed over all factures.
        /// </summary>
        private void PrintAccountingMixedFacture()
        {
            PrintFactureUC printUC = new PrintFactureUC();
            ArrayList wareNameList = new ArrayList();
            List<double> quantityList = new List<double>();
            List<double> priceList = new List<double>();
            List<double> unitPriceList = new List<double>();
            ArrayList descriptionList = new ArrayList();
            ArrayList summeryPriceList = new ArrayList();
            ArrayList summeryItemList = new ArrayList();
            // Holds the container rows of each facture, indexed the same way as
            // MultiFolderDataset.FACTURE, so index a below is facture a.
            List<DataRow[]> factureContainerRowsList = new List<DataRow[]>();
            // Holds FACTURE_CONTAINER_IDs that have already been folded into an earlier line as
            // duplicates. The row being processed is never added itself, so a row is skipped only
            // when an earlier row claimed it.
            List<int> createdWares = new List<int>();
            for (int a = 0; a < MultiFolderDataset.FACTURE.Count; a++)
            {
                factureContainerRowsList.Add(MultiFolderDataset.FACTURE[a].GetChildRows("FACTUREFACTURE_CONTAINER"));
                double wareTotalPriceTmp = 0;
                double wareUnitPriceTmp = 0;
                for (int i = 0; i < factureContainerRowsList[a].Length; i++)
                {
                    // A row already merged into an earlier line is skipped completely. It adds no
                    // name, quantity, price or description entry.
                    if (!createdWares.Contains(Convert.ToInt32(factureContainerRowsList[a][i]["FACTURE_CONTAINER_ID"])))
                    {
                        // Collects every other container row, in any facture including this one,
                        // that duplicates the current row. Their quantities are added to this line
                        // below.
                        List<MultiFolderDataSet.FACTURE_CONTAINERRow> ware_duplicate_row_container = new List<MultiFolderDataSet.FACTURE_CONTAINERRow>();
                        foreach (MultiFolderDataSet.FACTURERow item in MultiFolderDataset.FACTURE)
                        {
                            // Reads the container rows of each facture through a filter expression
                            // built from its FACTURE_ID. The search covers all factures, not just
                            // facture a.
                            MultiFolderDataSet.FACTURE_CONTAINERRow[] containererwows = (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDataset.FACTURE_CONTAINER.Select("FACTURE_ID = " + item.FACTURE_ID);
                            for (int j = 0; j < containererwows.Length; j++)
                            {
                                MultiFolderDataSet.FACTURE_CONTAINERRow rowItem = containererwows[j];
                                // A duplicate has a different container ID but the same WARE_ID,
                                // the same price after conversion to Int32, and the same
                                // description text. Example: facture 1 holds ware 5 with quantity
                                // 2 at price 1000, and facture 2 holds ware 5 with quantity 3 at
                                // price 1000 and the same description. The facture 2 row is
                                // claimed here, so one line with quantity 5 is printed.
                                if (rowItem.FACTURE_CONTAINER_ID != Convert.ToInt32(factureContainerRowsList[a][i]["FACTURE_CONTAINER_ID"])
                                    && rowItem.WARE_ID == Convert.ToInt32(factureContainerRowsList[a][i]["WARE_ID"])
                                    && rowItem.FACTURE_CONTAINER_WARE_PRICE_IN == Convert.ToInt32(factureContainerRowsList[a][i]["FACTURE_CONTAINER_WARE_PRICE_IN"])
                                    && rowItem.ALL_DESCRIPTIONS_VC == factureContainerRowsList[a][i]["ALL_DESCRIPTIONS_VC"].ToString()
                                    )
                                {
                                    ware_duplicate_row_container.Add(rowItem);
                                    if (!createdWares.Contains(rowItem.FACTURE_CONTAINER_ID))
                                    {
                                        createdWares.Add(rowItem.FACTURE_CONTAINER_ID);
                                    }
                                }
                            }
                        }

                        // The ware name comes from the WARE table by WARE_ID and is passed through
                        // TrimLongStringLenght with a limit of 21.
                        wareNameList.Add(StringUtility.TrimLongStringLenght(MultiFolderDataset.WARE.FindByWARE_ID(Convert.ToInt32(factureContainerRowsList[a][i]["WARE_ID"])).WARE_NAME_VC.ToString(),
                        21));
                        double wareQuantity = 0;
                        // The quantity starts from the current row and then takes in the quantity
                        // of each duplicate found above.
                        wareQuantity = Convert.ToDouble(factureContainerRowsList[a][i]["FACTURE_CONTAINER_WARE_QUANTITY_VC"]);
                        foreach (MultiFolderDataSet.FACTURE_CONTAINERRow row in ware_duplicate_row_container)
                        {
                            wareQuantity += row.FACTURE_CONTAINER_WARE_QUANTITY_VC;
                        }
                        quantityList.Add(wareQuantity);
                        // The line total is the unit price times the merged quantity. Example:
                        // price 1500 and quantity 3 give 4500. If the price cannot be converted,
                        // both total and unit price become 0, while the quantity entry already
                        // added stays as it is.
                        try
                        {
                            wareTotalPriceTmp = Convert.ToDouble(factureContainerRowsList[a][i]["FACTURE_CONTAINER_WARE_PRICE_IN"]) * wareQuantity;
                            wareUnitPriceTmp = Convert.ToDouble(factureContainerRowsList[a][i]["FACTURE_CONTAINER_WARE_PRICE_IN"]);
                        }
                        catch (System.Exception)
                        {
                            wareTotalPriceTmp = 0;
                            wareUnitPriceTmp = 0;
                        }
                        priceList.Add(wareTotalPriceTmp);
                        unitPriceList.Add(wareUnitPriceTmp);
                        // Descriptions are collected only when this setting is on. When it is off,
                        // descriptionList gets no entries, and the four other lists grow by one
                        // entry per line.
                        if (Settings.PrintFactureDescriptionOnFacture)
                        {
                            // DBNull and empty descriptions both add an empty entry, so the
                            // description list stays aligned with the ware line.
                            if (factureContainerRowsList[a][i]["ALL_DESCRIPTIONS_VC"] == DBNull.Value)
                            {
                                descriptionList.Add("");
                            }
                            else if (String.IsNullOrEmpty(factureContainerRowsList[a][i]["ALL_DESCRIPTIONS_VC"].ToString()))
                            {
                                descriptionList.Add("");
                            }
                            else
                            {
                                // A non-empty description is stored with the ware line. Then a
                                // filler entry is added to all five lists: an empty name, -1 for
                                // quantity and both prices, and an empty description. This keeps
                                // the lists the same length.
                                descriptionList.Add(factureContainerRowsList[a][i]["ALL_DESCRIPTIONS_VC"].ToString());
                                wareNameList.Add("");
                                quantityList.Add(-1);
                                priceList.Add(-1);
                                unitPriceList.Add(-1);
                                descriptionList.Add("");
                            }
                        }

                    }
                }

            }

            // The member block uses only the member of the first facture. Member ID 1 takes the
            // else branch, which prints the address alone. Each detail sits in its own empty
            // catch, so a failing lookup leaves out just that line.
            if (MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_ID != 1)
            {
                try
                {
                    // Member ID 0 prints no subscription-code line. The name and the other lines
                    // below are still tried.
                    if (MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_ID != 0)
                        printUC.AddMemberInfoText("کد اشتراک : " + MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_ID, 1);
                }
                catch (Exception)
                {
                }

                try
                {
                    // The member kind name is looked up by MEMBER_KIND_ID and printed before the
                    // member's own name.
                    printUC.AddMemberInfoText("نام مشترک : " + 
                        MultiFolderDataset.MEMBER_KIND.FindByMEMBER_KIND_ID(MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_KIND_ID).MEMBER_KIND_NAME_VC + " "
                        + MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_NAME_VC, 1);
                }
                catch (Exception)
                {
                }

                if (Settings.PrintRegionNameOnFacture)
                {
                    try
                    {
                        printUC.AddMemberInfoText("منطقه : " + MultiFolderDataset.FACTURE[0].MEMBERRow.REGIONRow.REGION_NAME_VC, 1);
                    }
                    catch (Exception)
                    {
                    }
                }


                try
                {
                    // The address stored on the facture is used first. The member's address is
                    // used only when the facture's is null or blank. The second argument is a line
                    // count, length / 50 + 1, so a 120-character address takes 3 lines.
                    if (!MultiFolderDataset.FACTURE[0].IsFACTURE_ADDRESS_VCNull() && MultiFolderDataset.FACTURE[0].FACTURE_ADDRESS_VC.ToString().Trim() != "")
                    {
                        printUC.AddMemberInfoText("نشانی : " + MultiFolderDataset.FACTURE[0].FACTURE_ADDRESS_VC, (MultiFolderDataset.FACTURE[0].FACTURE_ADDRESS_VC.Length / 50) + 1);

                    }
                    else
                    {
                        printUC.AddMemberInfoText("نشانی : " + MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_ADDRESS_VC, (MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_ADDRESS_VC.Length / 50) + 1);
                    }
                }
                catch (Exception)
                {
                }

                try
                {
                    // The SMS number is printed only when it is not null and not blank. It uses
                    // the same length / 50 + 1 line count.
                    if (!MultiFolderDataset.FACTURE[0].IsFACTURE_READY_SMS_NUMBERNull() && MultiFolderDataset.FACTURE[0].FACTURE_READY_SMS_NUMBER.ToString().Trim() != "")
                        printUC.AddMemberInfoText("موبایل : " + MultiFolderDataset.FACTURE[0].FACTURE_READY_SMS_NUMBER.ToString(), MultiFolderDataset.FACTURE[0].FACTURE_READY_SMS_NUMBER.ToString().Length / 50 + 1);
                }
                catch (Exception)
                {
                }

                try
                {
                    if (!MultiFolderDataset.FACTURE[0].MEMBERRow.IsMarketerIdNull())
                        printUC.AddMemberInfoText("کد بازاریاب : " + MultiFolderDataset.FACTURE[0].MEMBERRow.MarketerId, MultiFolderDataset.FACTURE[0].MEMBERRow.MarketerId.Length / 50 + 1);
                }
                catch (Exception)
                {
                }

                try
                {
                    printUC.AddMemberInfoText("تلفن : " + MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_TELL_VC, 1);
                }
                catch (Exception)
                {
                }

                // For discount-group factures, the Count of every remaining share of the first
                // facture's member is added up and printed as one total.
                if (MultiFolderDataset.FACTURE[0].FACTURE_HAS_DISCOUNT_GROUP_BL)
                {
                    try
                    {
                        int count = 0;
                        IList<MemberRemainingShare> existingShares = DiscountGroupController.GetRemainingShares(MultiFolderDataset.FACTURE[0].MEMBER_ID);
                        foreach (MemberRemainingShare share in existingShares)
                        {
                            count += share.Count;
                        }

                        printUC.AddMemberInfoText("تعداد سهمیه باقیمانده : " + count.ToString(), 1);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            else
            {
                // For member ID 1, only a non-blank facture address is printed. If reading it
                // throws, an empty info line is added.
                try
                {
                    if (MultiFolderDataset.FACTURE[0].FACTURE_ADDRESS_VC.ToString().Trim() != "")
                        printUC.AddMemberInfoText("نشانی : " + MultiFolderDataset.FACTURE[0].FACTURE_ADDRESS_VC, MultiFolderDataset.FACTURE[0].FACTURE_ADDRESS_VC.Length / 50 + 1);
                }
                catch (System.Exception)
                {
                    printUC.AddMemberInfoText("", 1);
                }
            }

            if (Settings.PrintCreditCardInfoOnFacture)
            {
                int remainderCredit = 0;
                int cardId = 0;
                // Card details print only when the data layer reports a credit-card payoff for the
                // first facture. In that case it also fills cardId and remainderCredit through the
                // ref parameters.
                if (getPayoffWithCreditCardInfo(MultiFolderDataset.FACTURE[0].FACTURE_ID, ref cardId, ref remainderCredit))
                {
                    printUC.AddMemberInfoText("", 1);
                    printUC.AddMemberInfoText("مشخصات کارت اعتباری:", 1);
                    printUC.AddMemberInfoText("      این فاکتور با کارت اعتباری تسویه شده است", 1);
                    printUC.AddMemberInfoText("      شماره کارت: " + cardId.ToString(), 1);
                    // The remaining credit is comma grouped before it is printed.
                    printUC.AddMemberInfoText("      اعتبار باقیمانده: " + StringUtility.GetCommaDelimitedNumber(remainderCredit.ToString()) + " ریال", 1);
                }
            }

            if (isDiscountCardUsedForFacture(MultiFolderDataset.FACTURE[0].FACTURE_ID))
            {
                // Three separate data-layer calls return the card credits for the first facture
                // only.
                int previousCredit = discountCardPreviousCreditForFacture(MultiFolderDataset.FACTURE[0].FACTURE_ID);
                int usedCredit = discountCardUsedCreditForFacture(MultiFolderDataset.FACTURE[0].FACTURE_ID);
                int addedCredit = discountCardAddedCreditForFacture(MultiFolderDataset.FACTURE[0].FACTURE_ID);
                printUC.AddMemberInfoText("", 1);
                printUC.AddMemberInfoText("مشخصات کارت تخفیف:", 1);
                printUC.AddMemberInfoText("      اعتبار گذشته:  " + previousCredit, 1);
                // The used amount is printed with its sign flipped, but it is added as is to the
                // current credit. Example: previous 10000, used -3000 and added 500 print as 3000
                // used and 7500 current.
                printUC.AddMemberInfoText("      اعتبار استفاده شده:  " + (-usedCredit), 1);
                printUC.AddMemberInfoText("      اعتبار اضافه شده:  " + addedCredit, 1);
                printUC.AddMemberInfoText("      اعتبار کنونی:  " + (previousCredit + addedCredit + usedCredit), 1);
            }

            // strFacDescription is an instance field set outside this method. A null or empty
            // value prints nothing.
            if (strFacDescription != "" && strFacDescription != null)
            {
                printUC.AddMemberInfoText("توضیحات فاکتور:", 1);
                printUC.AddMemberInfoText(strFacDescription, 1);
            }

            // When more than one facture ID is held, all of them are listed with a ", " separator
            // and no trailing comma. Example: 12, 15 and 18 give "12, 15, 18". A single ID prints
            // only an empty line.
            if (this.FactureIds.Count > 1)
            {
                printUC.AddSaloonFacture("فاکتورهای:", 1);
                string saloonFactureStr = "";
                for (int i = 0; i < this.FactureIds.Count; i++)
                {
                    if (i < this.FactureIds.Count - 1)
                    {
                        saloonFactureStr += string.Format("{0}, ", this.FactureIds[i]);
                    }
                    else
                    {
                        saloonFactureStr += string.Format("{0}", this.FactureIds[i]);
                    }
                }

                printUC.AddSaloonFacture(saloonFactureStr, saloonFactureStr.Length / 50 + 1);
            }
            else
            {
                printUC.AddSaloonFacture("", 1);
            }

            // With further-print numbering off, the print number is always 1. Otherwise it is the
            // first facture's last print number.
            if (!Settings.PrintFurtherPtintOnFacture)
            {
                printUC.PrintNumber = 1;
            }
            else
            {
                printUC.PrintNumber = MultiFolderDataset.FACTURE[0].FACTURE_LAST_PRINT_NO_IN;
            }

            // The edited count is read from the previous-version dataset, and is 0 when that
            // dataset is null.
            printUC.EditedFactureCount = MultiFolderDatasetPreviousVersion == null ? 0 : MultiFolderDatasetPreviousVersion.FactureLastVersionTotalCount[0].FactureEditedTotalCount;

            // The ware total is a double and every other total is an int. Each one sums the stored
            // value of every facture below.
            double facWareTotalPrice = 0;
            double facDescTotalPrice = 0;
            int facServiceTaxPrice = 0;
            int facTaxPrice = 0;
            int facExtraPrice = 0;
            int facDeliveryPrice = 0;
            int facWareDampingPrice = 0;
            int facTotalPrice = 0;
            int facEarnestMonney = 0;

            for (int i = 0; i < MultiFolderDataset.FACTURE.Count; i++)
            {
                facWareTotalPrice += MultiFolderDataset.FACTURE[i].FACTURE_WARE_TOTAL_PRICE_IN;
                facDescTotalPrice += MultiFolderDataset.FACTURE[i].FACTURE_DESCRIPTIION_TOTAL_PRICE_IN;
                facServiceTaxPrice += MultiFolderDataset.FACTURE[i].FACTURE_SERVICE_TAX_PRICE_IN;
                facTaxPrice += MultiFolderDataset.FACTURE[i].FACTURE_TAX_PRICE_IN;                
                facExtraPrice += MultiFolderDataset.FACTURE[i].FACTURE_EXTRA_PAYMENT_IN;
                facDeliveryPrice += MultiFolderDataset.FACTURE[i].FACTURE_DELIVERY_PAYMENT_IN;
                facWareDampingPrice += MultiFolderDataset.FACTURE[i].FACTURE_DAMPING_PRICE_IN;
                facTotalPrice += MultiFolderDataset.FACTURE[i].FACTURE_TOTAL_PRICE_IN;

                facEarnestMonney += MultiFolderDataset.FACTURE[i].FACTURE_EARNEST_MONEY_IN;
            }

            // The first summary row is either a blank placeholder pair or the comma-grouped ware
            // total. Every branch below adds to both summary lists, so the item and price lists
            // stay paired.
            if (!Settings.ShowSumOnFacture)
            {
                summeryItemList.Add(" ");
                summeryPriceList.Add(" ");
            }
            else
            {
                summeryItemList.Add("+ : جمع");
                summeryPriceList.Add(StringUtility.GetCommaDelimitedNumber(facWareTotalPrice.ToString().Trim()));
            }


            if (facDescTotalPrice != 0)
            {
                summeryItemList.Add("+ : اضافات توضیحات فاکتور");
                // The description total is cast to int before formatting, so any fractional part
                // is dropped.
                summeryPriceList.Add(StringUtility.GetCommaDelimitedNumber(((int)facDescTotalPrice).ToString()));
            }


            // The printed amount is the summed service charge of every order, comma grouped.
            if (facServiceTaxPrice > 0)
            {
                summeryPriceList.Add(StringUtility.GetCommaDelimitedNumber(facServiceTaxPrice.ToString().Trim()));
                summeryItemList.Add("+ : هزینه سرویس");
            }
            
            // Extra, delivery and damping rows appear only for positive sums. The damping row is
            // labelled as a deduction, but the final total below comes from the stored facture
            // totals, not from these rows.
            if (facExtraPrice > 0)
            {
                summeryPriceList.Add(StringUtility.GetCommaDelimitedNumber(facExtraPrice.ToString().Trim()));
                summeryItemList.Add("+ : اضافات");
            }

            if (facDeliveryPrice > 0)
            {
                summeryPriceList.Add(StringUtility.GetCommaDelimitedNumber(facDeliveryPrice.ToString().Trim()));
                summeryItemList.Add("+ : هزینه ارسال");
            }

            if (facWareDampingPrice > 0)
            {
                summeryPriceList.Add(StringUtility.GetCommaDelimitedNumber(facWareDampingPrice.ToString().Trim()));
                summeryItemList.Add("-  : تخفیف");
            }

            // Only the first facture's accounting-kind flag is checked. When it is false,
            // strFacFlag keeps the value it already had.
            if (MultiFolderDataset.FACTURE[0].FACTURE_ACCOUNTING_KIND_IN)
            {
                strFacFlag = "   این فاکتور باطل شده است";
            }
            printUC.RalnozoMessage = "B Y :  P O S V E N D O R . E X A M P L E";

            // The facture number comes from the first facture, while FactureId is this instance's
            // own field.
            printUC.FactureNumber = MultiFolderDataset.FACTURE[0].FactureNumber;
            printUC.FactureId = this.FactureId;
            printUC.CashierName = strFacUserName;
            printUC.ServiceKind = strFacService;
            printUC.FactureOutput = strFacOutput;
            printUC.DateTime = DateTimeConverter.getJalaliLongDateStr(MultiFolderDataset.FACTURE[0].FACTURE_TIMEDATE_DT);
            // The configured message uses the same length / 50 + 1 line count as the other
            // multi-line texts.
            printUC.AddToMessage(Settings.PrintFactureMessage, Settings.PrintFactureMessage.Length / 50 + 1);
            printUC.DeletedFactorFlag = strFacFlag;
            printUC.WareNameList = wareNameList;
            printUC.QuantityList = quantityList;

            printUC.DescriptionList = descriptionList;
            printUC.PriceList = priceList;
            printUC.UnitPriceList = unitPriceList;
            printUC.SummeryItemList = summeryItemList;
            printUC.SummeryPriceList = summeryPriceList;

            // The document name includes the time down to the minute plus the current millisecond.
            // Example: "[ 42 - 24/01/05 13:07:512 ]".
            printUC.DocumentName = "Zennenex POS Facture [ " + this.FactureId + " - " + DateTime.Now.ToString("yy/MM/dd HH:mm") + ":" + DateTime.Now.Millisecond + " ]";
            printUC.AddToRestaurantInfo(Settings.RestaurantName, 1);
            printUC.AddToRestaurantInfo(Settings.RestaurantTel, 1);
            printUC.AddToRestaurantInfo(Settings.RestaurantAddress, Settings.RestaurantAddress.Length / 50 + 1);
            // The tax section shows when any order has a tax rate. The rate printed is the
            // highest rate among all orders, while the tax amount is the sum over all of them.
            if (MultiFolderDataset.FACTURE.Any(f => f.FACTURE_TAX_IN > 0))
            {
                int Tax = 0;
                for (int i = 0; i < MultiFolderDataset.FACTURE.Count; i++)
                {
                    if (MultiFolderDataset.FACTURE[i].FACTURE_TAX_IN > Tax)
                    {
                        Tax = MultiFolderDataset.FACTURE[i].FACTURE_TAX_IN;
                    }
                }
                // The highest tax rate is printed with a percent sign, so 9 becomes "9%". The tax
                // amount is the comma-grouped sum from the totals loop.
                printUC.TaxPercent = Tax.ToString() + "%";
                printUC.TaxPrice = StringUtility.GetCommaDelimitedNumber(facTaxPrice.ToString());
            }
            else
            {
                printUC.HideTaxSection();
            }
            printUC.PayOffType = strPayOffType;

            // A zero earnest sum hides the reservation row. Otherwise the sum is printed as a
            // plain number without comma grouping.
            if(facEarnestMonney == 0)
            {
                printUC.HideReservationPaidPrice();
            }
            else
            {
                printUC.ReservationPaidPrice = facEarnestMonney.ToString();
            }

            // Both discount-group amounts start at 0 on the control. totalDiscount collects both
            // kinds so it can be subtracted from the final total.
            printUC.DiscountGroupGroupDiscountPrice = 0;
            printUC.DiscountGroupRestaurantDiscountPrice = 0;
            int discountGroupRestaurantDiscountPriceSum = 0;
            int discountGroupGroupDiscountPriceSum = 0;
            int totalDiscount = 0;
            // Each order's discount-group usage is checked in turn. The printed amounts are
            // running sums across the orders, and each title shows the group name of the last
            // order that added to it. A section is hidden only when no order adds to it.
            foreach (var item in this.FactureIds)
            {
                DiscountGroupUsage dgUsage = DiscountGroupController.GetDiscountGroupUsageInfo(item);
                if (dgUsage != null)
                {
                    // An amount counts only when it is non-zero and not already applied on the
                    // facture. Applied amounts are already inside the stored totals.
                    if (dgUsage.RestaurantDiscountPrice != 0 & !dgUsage.IsRestaurantDiscountAppliedOnFacture)
                    {
                        totalDiscount += dgUsage.RestaurantDiscountPrice;
                        discountGroupRestaurantDiscountPriceSum += dgUsage.RestaurantDiscountPrice;
                        printUC.DiscountGroupRestaurantDiscountPrice = discountGroupRestaurantDiscountPriceSum;
                        printUC.DiscountGroupRestaurantDiscountTitle = string.Format("تخفیف {0}", dgUsage.DiscountGroups.Name);
                    }

                    if (dgUsage.GroupDiscountPrice != 0 & !dgUsage.IsGroupDiscountAppliedOnFacture)
                    {
                        totalDiscount += dgUsage.GroupDiscountPrice;
                        discountGroupGroupDiscountPriceSum += dgUsage.GroupDiscountPrice;
                        printUC.DiscountGroupGroupDiscountPrice = discountGroupGroupDiscountPriceSum;
                        printUC.DiscountGroupGroupDiscountTitle = string.Format("تخفیف {0}", dgUsage.DiscountGroups.Name);
                    }
                }


            }
            if (discountGroupRestaurantDiscountPriceSum == 0)
                printUC.HideDiscountGroupRestaurantDiscount();
            if (discountGroupGroupDiscountPriceSum == 0)
                printUC.HideDiscountGroupGroupDiscount();

            // The printed total is the summed facture totals minus the earnest money minus the
            // discount-group amounts counted above. Example: 250000 - 50000 - 20000 gives 180000.
            printUC.TotalPrice = StringUtility.GetCommaDelimitedNumber((facTotalPrice - facEarnestMonney - totalDiscount).ToString().Trim());
            // Refresh is called after every property and list is set, and before any copy is
            // printed.
            printUC.Refresh();
            string TableName = "PPCServerWCFService.PrintersSetting.xsd";
            string FilePath = Settings.ZennenexPOSPrinterSettingFilePath;
            // Printer rows are looked up by a column built from the first facture's service kind.
            // For example, kind 2 reads column "Facture2".
            string ColumnName = "Facture" + MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN;
            System.Data.DataRowCollection rows = PrinterNames(TableName, FilePath, ColumnName);
            // Rows from the settings file are used only when the lookup returns rows and direct
            // print is off. Every other case falls back to the comma- or semicolon-separated
            // FacturePrinterNames list.
            if (rows != null && !IsDirectPrint)
            {
                if (rows.Count > 0)
                {
                    foreach (DataRow item in rows)
                    {
                        // Each settings row is printed "Count" times. A blank PrinterName means
                        // the default printer. Availability is checked before each copy, so a
                        // missing printer shows its message once per copy.
                        for (int i = 1; i <= Convert.ToInt32(item["Count"]); i++)
                        {
                            string printerName = item["PrinterName"].ToString();
                            if (string.IsNullOrEmpty(printerName.Trim()))
                                printerName = Settings.DefaultPrinterName;
                            if (!IsPrinterAvailable(printerName))
                            {
                                Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", string.Format("پرینتر {0} پیدا نشد.", printerName), "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine + "منوی مدیریت -> تنظیمات چاپگرها "
                                        , false, false);
                                continue;
                            }
                            printUC.PrintToPrinter(printerName);
                        }
                    }
                }
                else
                {
                    // With an empty row set, the names list is used. Example: "P1;;P2" prints to
                    // P1, the default printer, then P2, each FacturePrintCount times after one
                    // availability check.
                    foreach (var item in Settings.FacturePrinterNames.Split(new char[] { ',', ';' }))
                    {
                        string printerName = item.Trim();
                        if (string.IsNullOrEmpty(printerName.Trim()))
                            printerName = Settings.DefaultPrinterName;
                        if (!IsPrinterAvailable(printerName))
                        {
                            Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", string.Format("پرینتر {0} پیدا نشد.", printerName), "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine + "منوی مدیریت -> تنظیمات ایستگاهی -> چاپگر 1 -> پرینترهای فاکتور "
                          , false, false);

                            continue;
                        }
                        for (int i = 0; i < Settings.FacturePrintCount; i++)
                        {
                            printUC.PrintToPrinter(printerName);
                        }
                    }
                }
            }
            else
            {
                // Same fallback for direct printing or a null row set: each listed or default
                // printer gets FacturePrintCount copies.
                foreach (var item in Settings.FacturePrinterNames.Split(new char[] { ',', ';' }))
                {
                    string printerName = item.Trim();
                    if (string.IsNullOrEmpty(printerName.Trim()))
                        printerName = Settings.DefaultPrinterName;
                    if (!IsPrinterAvailable(printerName))
                    {
                        Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", string.Format("پرینتر {0} پیدا نشد.", printerName), "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine + "منوی مدیریت -> تنظیمات ایستگاهی -> چاپگر 1 -> پرینترهای فاکتور "
                          , false, false);
                        continue;
                    }
                    for (int i = 0; i < Settings.FacturePrintCount; i++)
                    {
                        printUC.PrintToPrinter(printerName);
                    }
                }
            }


        }

        /// <summary>
        /// Passes the query to Datalayer. The bool result decides whether card details print, and
        /// the ref parameters carry the card ID and remaining credit back.
        /// </summary>
        private bool getPayoffWithCreditCardInfo(int factureID, ref int cardId, ref int remainderCredit)
        {
            return Datalayer.GetPayoffWithCreditCardInfo(factureID, ref cardId, ref remainderCredit);
        }

        /// <summary>
        /// Passes straight to Datalayer. A true result makes the caller make the three credit calls
        /// below.
        /// </summary>
        private bool isDiscountCardUsedForFacture(int factureId)
        {
            return Datalayer.IsDiscountCardUsedForFacture(factureId);
        }

        /// <summary>
        /// Returns the card credit before this facture, as read by Datalayer.
        /// </summary>
        private int discountCardPreviousCreditForFacture(int factureId)
        {
            return Datalayer.DiscountCardPreviousCreditForFacture(factureId);
        }

        /// <summary>
        /// Returns the used credit as Datalayer gives it. The caller flips its sign for display and
        /// adds it unchanged to the current credit.
        /// </summary>
        private int discountCardUsedCreditForFacture(int factureId)
        {
            return Datalayer.DiscountCardUsedCreditForFacture(factureId);
        }

        /// <summary>
        /// Returns the credit added by this facture, which the caller adds to the current credit.
        /// </summary>
        private int discountCardAddedCreditForFacture(int factureId)
        {
            return Datalayer.DiscountCardAddedCreditForFacture(factureId);
        }
    }
}
