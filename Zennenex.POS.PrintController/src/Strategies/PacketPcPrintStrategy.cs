/*
 * Builds the printable image text of a customer facture. Every facture row in the shared dataset
 * adds its item lines and money totals, while member details, address, payment and discount-card
 * notes come mostly from the first facture. The values are gathered into index-aligned lists and
 * label/value summary pairs and set on a PrintFactureUC control, whose image document is returned
 * as a string. Several lookups go to the data layer and the discount group controller, and
 * ReportTexts.strFacFlag may be written back into the shared context.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Zennenex.POS.Business;
using Zennenex.POS.PrintController.BaseClasses;
using Zennenex.POS.PrintController.DAL;
using Zennenex.POS.PrintController.UtilityClasses;

namespace Zennenex.POS.PrintController.Strategies
{
    public class PacketPcPrintStrategy : BaseReportPrintStrategy
    {
        public PacketPcPrintStrategy(IPrintControllerContext context)
            : base(context)
        {
        }

        public override string GetPrintString()
        {
            // The five item lists below are parallel: position k of each describes the same
            // printed row.
            PrintFactureUC tempPrintFactureUC = new PrintFactureUC();
            ArrayList wareNameList = new ArrayList();
            List<double> quantityList = new List<double>();
            List<double> totalPriceList = new List<double>();
            List<double> unitPriceList = new List<double>();
            ArrayList descriptionList = new ArrayList();
            ArrayList summeryWareList = new ArrayList();
            ArrayList summeryPriceList = new ArrayList();
            List<DataRow[]> childRowsList = new List<DataRow[]>();

            // Each facture's container rows are kept in childRowsList at the same index j, so
            // childRowsList[j] always belongs to FACTURE[j].
            for (int j = 0; j < Context.MultiFolderDataset.FACTURE.Count; j++)
            {
                childRowsList.Add(Context.MultiFolderDataset.FACTURE[j].GetChildRows("FACTUREFACTURE_CONTAINER"));
                for (int i = 0; i < childRowsList[j].Length; i++)
                {
                    var rowInfo = childRowsList[j][i];
                    // A WARE_ID with no matching WARE row makes FindByWARE_ID return null, and
                    // this line then throws, uncaught in this method. Names are cut to 21
                    // characters by the helper.
                    string strWareName = Context.MultiFolderDataset.WARE.FindByWARE_ID(Convert.ToInt32(rowInfo["WARE_ID"])).WARE_NAME_VC;
                    wareNameList.Add(StringUtility.TrimLongStringLenght(strWareName, 21));

                    quantityList.Add(Convert.ToDouble(rowInfo["FACTURE_CONTAINER_WARE_QUANTITY_VC"]));

                    double dblFactureContainerWarePriceIn;
                    double priceTemp;
                    // A null price gives 0 for both the unit price and the line total; otherwise
                    // the total is unit price times quantity, e.g. 12000 × 2.5 = 30000.
                    if (rowInfo.IsNull("FACTURE_CONTAINER_WARE_PRICE_IN"))
                    {
                        priceTemp = 0;
                        dblFactureContainerWarePriceIn = 0;
                    }
                    else
                    {
                        dblFactureContainerWarePriceIn = Convert.ToDouble(rowInfo["FACTURE_CONTAINER_WARE_PRICE_IN"]);
                        priceTemp = dblFactureContainerWarePriceIn * Convert.ToDouble(rowInfo["FACTURE_CONTAINER_WARE_QUANTITY_VC"]);
                    }

                    totalPriceList.Add(priceTemp);
                    unitPriceList.Add(dblFactureContainerWarePriceIn);


                    // When this setting is off, descriptionList stays empty while the other four
                    // lists grow by one per item, so the lists are index-aligned only when it is
                    // on.
                    if (Settings.PrintFactureDescriptionOnFacture)
                    {
                        if (childRowsList[j][i]["ALL_DESCRIPTIONS_VC"] == DBNull.Value)
                        {
                            descriptionList.Add("");
                        }
                        else if (string.IsNullOrEmpty(childRowsList[j][i]["ALL_DESCRIPTIONS_VC"].ToString()))
                        {
                            descriptionList.Add("");
                        }
                        else
                        {
                            // A non-empty description stays on the item row. A filler row is then
                            // appended to all five lists, with an empty name, -1 quantity and
                            // prices, and an empty description, so one described item takes two
                            // positions.
                            descriptionList.Add(childRowsList[j][i]["ALL_DESCRIPTIONS_VC"].ToString());
                            wareNameList.Add("");
                            quantityList.Add(-1);
                            totalPriceList.Add(-1);
                            unitPriceList.Add(-1);
                            descriptionList.Add("");
                        }
                    }
                }
            }

            // Member details come from the first facture only, and MEMBERRow is read outside any
            // try, so it must exist. Member ID 1 takes the else branch, which prints only the
            // facture address.
            if (Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_ID != 1)
            {
                // Each detail has its own empty catch, so a failed lookup or a null column drops
                // just that line and the rest still print.
                try
                {
                    // An ID of 0 skips the ID line.
                    if (Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_ID != 0)
                        tempPrintFactureUC.AddMemberInfoText("کد اشتراک : " + Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_ID, 1);
                }
                catch { };

                try
                {
                    tempPrintFactureUC.AddMemberInfoText("نام مشترک : " +
                        Context.MultiFolderDataset.MEMBER_KIND.FindByMEMBER_KIND_ID(Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_KIND_ID).MEMBER_KIND_NAME_VC + " "
                        + Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_NAME_VC.ToString(), 1);
                }
                catch { };


                if (Settings.PrintRegionNameOnFacture)
                {
                    try
                    {
                        tempPrintFactureUC.AddMemberInfoText("منطقه : " + Context.MultiFolderDataset.FACTURE[0].MEMBERRow.REGIONRow.REGION_NAME_VC, 1);
                    }
                    catch { };
                }

                try
                {
                    // The facture's own address wins when it is non-null and not blank; otherwise
                    // the member's address is used. The line count is length / 50 + 1, e.g. 120
                    // characters give 3.
                    if ((!Context.MultiFolderDataset.FACTURE[0].IsFACTURE_ADDRESS_VCNull() && (Context.MultiFolderDataset.FACTURE[0].FACTURE_ADDRESS_VC.ToString().Trim() != "")))
                        tempPrintFactureUC.AddMemberInfoText("نشانی : " + Context.MultiFolderDataset.FACTURE[0].FACTURE_ADDRESS_VC, Context.MultiFolderDataset.FACTURE[0].FACTURE_ADDRESS_VC.ToString().Length / (50) + 1);
                    else
                        tempPrintFactureUC.AddMemberInfoText("نشانی : " + Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_ADDRESS_VC, Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_ADDRESS_VC.ToString().Length / (50) + 1);
                }
                catch { };
                try
                {
                    // The FACTURE_READY_SMS_NUMBER line appears only when that column is set and
                    // not blank.
                    if ((!Context.MultiFolderDataset.FACTURE[0].IsFACTURE_READY_SMS_NUMBERNull() && (Context.MultiFolderDataset.FACTURE[0].FACTURE_READY_SMS_NUMBER.ToString().Trim() != "")))
                    {

                        tempPrintFactureUC.AddMemberInfoText("موبایل : " + Context.MultiFolderDataset.FACTURE[0].FACTURE_READY_SMS_NUMBER, Context.MultiFolderDataset.FACTURE[0].FACTURE_READY_SMS_NUMBER.ToString().Length / (50) + 1);
                    }
                }
                catch { };
                try
                {
                    if (!Context.MultiFolderDataset.FACTURE[0].MEMBERRow.IsMarketerIdNull())
                    {
                        tempPrintFactureUC.AddMemberInfoText("کد بازاریاب : " + Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MarketerId, Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MarketerId.ToString().Length / (50) + 1);
                    }
                }
                catch { };
                try
                {
                    tempPrintFactureUC.AddMemberInfoText("تلفن : " + Context.MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_TELL_VC, 1);
                }
                catch { };
                // Remaining shares are fetched for the first facture's member and their Count
                // values summed, e.g. items of 2 and 3 print 5.
                if (Context.MultiFolderDataset.FACTURE[0].FACTURE_HAS_DISCOUNT_GROUP_BL)
                {
                    try
                    {
                        var memberRemainingShares = DiscountGroupController.GetRemainingShares(Context.MultiFolderDataset.FACTURE[0].MEMBER_ID);
                        int reaminShare = 0;
                        foreach (var item in memberRemainingShares)
                        {
                            reaminShare += item.Count;
                        }
                        tempPrintFactureUC.AddMemberInfoText("تعداد سهمیه باقیمانده : " + reaminShare, 1);

                    }
                    catch { };
                }
            }
            else
            {
                // Here a blank address adds nothing. If reading it throws, such as the typed
                // accessor throwing on a null column, one empty member-info line is added instead.
                try
                {
                    if (Context.MultiFolderDataset.FACTURE[0].FACTURE_ADDRESS_VC.ToString().Trim() != "")
                        tempPrintFactureUC.AddMemberInfoText("نشانی : " + Context.MultiFolderDataset.FACTURE[0].FACTURE_ADDRESS_VC, Context.MultiFolderDataset.FACTURE[0].FACTURE_ADDRESS_VC.ToString().Length / (50) + 1);
                }
                catch (Exception)
                {
                    tempPrintFactureUC.AddMemberInfoText("", 1);
                };
            }

            if (Settings.PrintCreditCardInfoOnFacture)
            {
                int creditCardId = 0;
                int credit = 0;
                // The data layer fills both values through ref parameters, and they are read only
                // when the call returns true.
                if (Datalayer.GetPayoffWithCreditCardInfo(Context.MultiFolderDataset.FACTURE[0].FACTURE_ID, ref creditCardId, ref credit))
                {
                    tempPrintFactureUC.AddMemberInfoText("", 1);
                    tempPrintFactureUC.AddMemberInfoText("مشخصات کارت اعتباری:", 1);
                    tempPrintFactureUC.AddMemberInfoText("      این فاکتور با کارت اعتباری تسویه شده است", 1);
                    tempPrintFactureUC.AddMemberInfoText("      شماره کارت: " + creditCardId, 1);
                    tempPrintFactureUC.AddMemberInfoText("      اعتبار باقیمانده: " + StringUtility.GetCommaDelimitedNumber(credit.ToString()) + " ریال", 1);
                }
            }



            // The current credit shown is previous + added + used, while used is printed negated;
            // e.g. previous 5000, used -2000 and added 300 print 2000 as used and 3300 as current.
            if (Datalayer.IsDiscountCardUsedForFacture(Context.MultiFolderDataset.FACTURE[0].FACTURE_ID))
            {
                int previousCredit = Datalayer.DiscountCardPreviousCreditForFacture(Context.MultiFolderDataset.FACTURE[0].FACTURE_ID);
                int usedCredit = Datalayer.DiscountCardUsedCreditForFacture(Context.MultiFolderDataset.FACTURE[0].FACTURE_ID);
                int addedCredit = Datalayer.DiscountCardAddedCreditForFacture(Context.MultiFolderDataset.FACTURE[0].FACTURE_ID);

                tempPrintFactureUC.AddMemberInfoText("", 1);
                tempPrintFactureUC.AddMemberInfoText("مشخصات کارت تخفیف:", 1);
                tempPrintFactureUC.AddMemberInfoText("      اعتبار گذشته:  " + previousCredit, 1);
                tempPrintFactureUC.AddMemberInfoText("      اعتبار استفاده شده:  " + -usedCredit, 1);
                tempPrintFactureUC.AddMemberInfoText("      اعتبار اضافه شده:  " + addedCredit, 1);
                tempPrintFactureUC.AddMemberInfoText("      اعتبار کنونی:  " + (previousCredit + addedCredit + usedCredit), 1);
            }

            if (!string.IsNullOrEmpty(Context.ReportTexts.strFacDescription))
            {
                tempPrintFactureUC.AddMemberInfoText("توضیحات فاکتور:", 1);
                tempPrintFactureUC.AddMemberInfoText(Context.ReportTexts.strFacDescription, 1);
            }

            // Several facture ids are joined as "101, 102, 103" and given length / 50 + 1 lines; a
            // single id adds an empty saloon entry instead.
            if (Context.FactureIds.Count > 1)
            {
                tempPrintFactureUC.AddSaloonFacture("فاکتورهای:", 1);

                string separatedIds = "";
                for (int counter = 0; counter < Context.FactureIds.Count; counter++)
                {
                    if (counter < Context.FactureIds.Count - 1)
                    {
                        separatedIds += string.Format("{0}, ", Context.FactureIds[counter]);
                    }
                    else
                    {
                        separatedIds += string.Format("{0}", Context.FactureIds[counter]);
                    }
                }

                tempPrintFactureUC.AddSaloonFacture(separatedIds, separatedIds.Length / 50 + 1);
            }
            else
            {
                tempPrintFactureUC.AddSaloonFacture("", 1);
            }

            // With ShowReprintFactureHeader off, the print number is always 1. On the next line,
            // EditedFactureCount is 0 when no previous-version dataset is present.
            tempPrintFactureUC.PrintNumber = Settings.ShowReprintFactureHeader ? Context.MultiFolderDataset.FACTURE[0].FACTURE_LAST_PRINT_NO_IN : 1;
            tempPrintFactureUC.EditedFactureCount = Context.MultiFolderDatasetPreviousVersion == null ? 0 : Context.MultiFolderDatasetPreviousVersion.FactureLastVersionTotalCount[0].FactureEditedTotalCount;

            double FactureWareTotalPriceIn = 0;
            double FactureDescriptionTotalPriceIn = 0;
            int FactureServiceTaxPriceIn = 0;
            int FactureTaxPriceIn = 0;
            int FactureExtraPaymentIn = 0;
            int FactureDeliveryPaymentIn = 0;
            int FactureDampingPriceIn = 0;
            int FactureTotalPriceIn = 0;
            int FactureEarnestMoneyIn = 0;

            // All money totals are summed over every facture row, not just the first. The ware and
            // description totals are doubles and the rest are ints.
            foreach (MultiFolderDataSet.FACTURERow factureRow in Context.MultiFolderDataset.FACTURE)
            {
                FactureWareTotalPriceIn += factureRow.FACTURE_WARE_TOTAL_PRICE_IN;
                FactureDescriptionTotalPriceIn += factureRow.FACTURE_DESCRIPTIION_TOTAL_PRICE_IN;
                FactureServiceTaxPriceIn += factureRow.FACTURE_SERVICE_TAX_PRICE_IN;
                FactureTaxPriceIn += factureRow.FACTURE_TAX_PRICE_IN;
                FactureExtraPaymentIn += factureRow.FACTURE_EXTRA_PAYMENT_IN;
                FactureDeliveryPaymentIn += factureRow.FACTURE_DELIVERY_PAYMENT_IN;
                FactureDampingPriceIn += factureRow.FACTURE_DAMPING_PRICE_IN;
                FactureTotalPriceIn += factureRow.FACTURE_TOTAL_PRICE_IN;
                FactureEarnestMoneyIn += factureRow.FACTURE_EARNEST_MONEY_IN;
            }

            // summeryWareList and summeryPriceList grow in label/value pairs. With the sum hidden,
            // a pair of single spaces still takes the first position.
            if (!Settings.ShowSumOnFacture)
            {
                summeryWareList.Add(" ");
                summeryPriceList.Add(" ");
            }
            else
            {
                summeryWareList.Add("+ : جمع");
                summeryPriceList.Add(StringUtility.GetCommaDelimitedNumber(FactureWareTotalPriceIn.ToString().Trim()));
            }

            // Unlike the entries below, this one shows for any non-zero value, negatives included,
            // and the cast drops the fraction, e.g. 1500.7 becomes 1500 before formatting.
            if (FactureDescriptionTotalPriceIn != 0)
            {
                summeryWareList.Add("+ : اضافات توضیحات فاکتور");
                summeryPriceList.Add(StringUtility.GetCommaDelimitedNumber(((int)FactureDescriptionTotalPriceIn).ToString()));
            }

            if (FactureServiceTaxPriceIn > 0)
            {
                // This prints the summed service tax of all factures, with comma grouping.
                summeryPriceList.Add(StringUtility.GetCommaDelimitedNumber(FactureServiceTaxPriceIn.ToString().Trim()));
                summeryWareList.Add("+ : هزینه سرویس");
            }
            // The extras, delivery and damping entries each appear only for a positive total.
            if (FactureExtraPaymentIn > 0)
            {
                summeryPriceList.Add(StringUtility.GetCommaDelimitedNumber(FactureExtraPaymentIn.ToString().Trim()));
                summeryWareList.Add("+ : اضافات");
            }
            if (FactureDeliveryPaymentIn > 0)
            {
                summeryPriceList.Add(StringUtility.GetCommaDelimitedNumber(FactureDeliveryPaymentIn.ToString().Trim()));
                summeryWareList.Add("+ : هزینه ارسال");
            }
            if (FactureDampingPriceIn > 0)
            {
                summeryPriceList.Add(StringUtility.GetCommaDelimitedNumber(FactureDampingPriceIn.ToString().Trim()));
                summeryWareList.Add("-  : تخفیف");
            }
            // A set accounting flag on the first facture overwrites ReportTexts.strFacFlag in the
            // shared context. The text stays there for later users of that context and is copied
            // to DeletedFactorFlag below.
            if (Context.MultiFolderDataset.FACTURE[0].FACTURE_ACCOUNTING_KIND_IN)
            {
                Context.ReportTexts.strFacFlag = "   این فاکتور باطل شده است";
            }

            tempPrintFactureUC.RalnozoMessage = "B Y :  V E N D O R . E X A M P L E";
            // Online order info is looked up by Context.FactureId, not by the list of FactureIds.
            tempPrintFactureUC.OnlineOrder = BusinessLogic.Console.Online.Online.GetOnlineOrderSourceInfo(Context.FactureId, true);

            tempPrintFactureUC.FactureNumber = Context.MultiFolderDataset.FACTURE[0].FactureNumber;
            tempPrintFactureUC.FactureId = Context.FactureId;
            tempPrintFactureUC.CashierName = Context.ReportTexts.strFacUserName;
            tempPrintFactureUC.ServiceKind = Context.ReportTexts.strFacService;
            tempPrintFactureUC.FactureOutput = Context.ReportTexts.strFacOutput;
            // The first facture's timestamp is shown as a long Jalali date string.
            tempPrintFactureUC.DateTime = DateTimeConverter.getJalaliLongDateStr(Context.MultiFolderDataset.FACTURE[0].FACTURE_TIMEDATE_DT);
            // Each multi-line text passes its line count as length / 50 + 1, e.g. a 75-character
            // message reserves 2 lines.
            tempPrintFactureUC.AddToMessage(Settings.PrintFactureMessage, Settings.PrintFactureMessage.Length / 50 + 1);

            tempPrintFactureUC.DeletedFactorFlag = Context.ReportTexts.strFacFlag;

            tempPrintFactureUC.WareNameList = wareNameList;
            tempPrintFactureUC.QuantityList = quantityList;
            tempPrintFactureUC.DescriptionList = descriptionList;
            tempPrintFactureUC.PriceList = totalPriceList;
            tempPrintFactureUC.UnitPriceList = unitPriceList;
            tempPrintFactureUC.SummeryItemList = summeryWareList;
            tempPrintFactureUC.SummeryPriceList = summeryPriceList;
            // The name carries the facture id, the current minute and the millisecond, so two
            // prints in the same minute usually get different names.
            tempPrintFactureUC.DocumentName = "Zennenex POS Facture [ " + Context.FactureId + " - " + DateTime.Now.ToString("yy/MM/dd HH:mm") + ":" + DateTime.Now.Millisecond + " ]";

            tempPrintFactureUC.AddToRestaurantInfo(Settings.RestaurantName, 1);
            tempPrintFactureUC.AddToRestaurantInfo(Settings.RestaurantTel, 1);
            tempPrintFactureUC.AddToRestaurantInfo(Settings.RestaurantAddress, Settings.RestaurantAddress.Length / 50 + 1);

            // The tax section shows when any facture has a rate. The percent shown is the
            // highest rate across factures, and the amount is the summed tax.
            if (Context.MultiFolderDataset.FACTURE.Any(p => p.FACTURE_TAX_IN > 0))
            {
                // E.g. rates of 9 and 6 across factures show "9%".
                int TaxPercent = Context.MultiFolderDataset.FACTURE.Max(p => p.FACTURE_TAX_IN);
                tempPrintFactureUC.TaxPercent = TaxPercent + "%";
                tempPrintFactureUC.TaxPrice = StringUtility.GetCommaDelimitedNumber(FactureTaxPriceIn.ToString());
            }
            else
            {
                tempPrintFactureUC.HideTaxSection();
            }

            tempPrintFactureUC.PayOffType = Context.ReportTexts.strPayOffType;

            // Earnest money is set as its plain integer string, without passing through
            // GetCommaDelimitedNumber like the other amounts.
            if (FactureEarnestMoneyIn == 0)
            {
                tempPrintFactureUC.HideReservationPaidPrice();
            }
            else
            {
                tempPrintFactureUC.ReservationPaidPrice = FactureEarnestMoneyIn.ToString();
            }

            // Both amounts are zeroed first, so when no facture contributes they stay 0 and their
            // rows are hidden below.
            tempPrintFactureUC.DiscountGroupGroupDiscountPrice = 0;
            tempPrintFactureUC.DiscountGroupRestaurantDiscountPrice = 0;

            int discountGroupDiscountPrice = 0;
            int discountGroupGroupDiscountPrice = 0;
            int discountGroupRestaurantDiscountPrice = 0;

            // A discount row is hidden only when no facture in the loop contributes to it.
            foreach (var factureId in Context.FactureIds)
            {
                DiscountGroupUsage discountGroupUsageInfo = DiscountGroupController.GetDiscountGroupUsageInfo(factureId);
                if (discountGroupUsageInfo != null)
                {
                    // An amount counts only when it is non-zero and not already applied on the
                    // facture. The running sum is stored each time, so the control ends with the
                    // total and with the title of the last contributing facture's group.
                    if (discountGroupUsageInfo.RestaurantDiscountPrice != 0 & !discountGroupUsageInfo.IsRestaurantDiscountAppliedOnFacture)
                    {
                        discountGroupDiscountPrice += discountGroupUsageInfo.RestaurantDiscountPrice;
                        discountGroupRestaurantDiscountPrice += discountGroupUsageInfo.RestaurantDiscountPrice;
                        tempPrintFactureUC.DiscountGroupRestaurantDiscountPrice = discountGroupRestaurantDiscountPrice;
                        tempPrintFactureUC.DiscountGroupRestaurantDiscountTitle = string.Format("تخفیف {0}", discountGroupUsageInfo.DiscountGroups.Name);
                    }

                    if (discountGroupUsageInfo.GroupDiscountPrice != 0 & !discountGroupUsageInfo.IsGroupDiscountAppliedOnFacture)
                    {
                        discountGroupDiscountPrice += discountGroupUsageInfo.GroupDiscountPrice;
                        discountGroupGroupDiscountPrice += discountGroupUsageInfo.GroupDiscountPrice;
                        tempPrintFactureUC.DiscountGroupGroupDiscountPrice = discountGroupGroupDiscountPrice;
                        tempPrintFactureUC.DiscountGroupGroupDiscountTitle = string.Format("تخفیف {0}", discountGroupUsageInfo.DiscountGroups.Name);
                    }
                }
            }
            if (discountGroupRestaurantDiscountPrice == 0)
                tempPrintFactureUC.HideDiscountGroupRestaurantDiscount();
            if (discountGroupGroupDiscountPrice == 0)
                tempPrintFactureUC.HideDiscountGroupGroupDiscount();
            // Total = summed facture totals − earnest money − discount group amounts not already
            // on the factures, e.g. 500000 − 100000 − 20000 gives 380000 before formatting.
            tempPrintFactureUC.TotalPrice = StringUtility.GetCommaDelimitedNumber((FactureTotalPriceIn - FactureEarnestMoneyIn - discountGroupDiscountPrice).ToString().Trim());

            // Refresh runs after all values are set and before the image document is taken.
            tempPrintFactureUC.Refresh();
            tempPrintFactureUC.IsFromImage = true;
            return tempPrintFactureUC.GetImageDoc();
        }
    }
}
