/*
 * Static checks decide whether the current user may save, edit, print, settle, delete or otherwise
 * change a sales invoice. Each returns true to allow, and the out-parameter forms also give a
 * Persian refusal text in message. Every check reads permission codes from
 * CurrentSettings.CurrentUser through HasThisPermission. The save, edit and delete checks fall
 * back to TemporaryPermission.CheckTemporaryPermissions when a code is missing, while the print,
 * table and driver checks refuse outright. Edit and delete also apply a day limit from
 * CurrentSettings to users whose USER_GROUP_ID text is not "1", and nothing is kept between calls.
 */
using System;

using Zennenex.POS.LORVIROComponents.Permission;

using System.Collections.Generic;

using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.SettingController.Business.Services;

namespace Zennenex.POS.BusinessLogic.Console.Permissions
{
    public static class Invoice
    {
        /// <summary>
        /// Returns true at once when both 51 and 59 are held; otherwise the first matching case
        /// below decides. Unsettled means IsPaidOff is false or null, and debit means IsDebit is
        /// true, so a null IsDebit counts as not debit.
        /// </summary>
        public static bool CanSaveInvoice(Facture invoice, out string message)
        {
            message = "";
            var hasSavePermission = CurrentSettings.CurrentUser.HasThisPermission("51");
            var hasDangPermission = CurrentSettings.CurrentUser.HasThisPermission("59");

            // The three cases are tried in order and the first that applies returns the
            // temporary-permission answer as final. The message is set only when that answer is
            // false.
            if (!hasSavePermission || !hasDangPermission)
            {
                if (!hasSavePermission)
                {
                    // Applies when both codes are missing on an unsettled debit invoice. The
                    // temporary check is asked for 51 and 59 in one call.
                    if (!(invoice.IsPaidOff ?? false) && (!hasDangPermission))
                    {
                        if ((invoice.IsDebit ?? false))
                        {
                            var temporaryPermission = TemporaryPermission.CheckTemporaryPermissions(new List<int> { 51, 59 });
                            if (!temporaryPermission) message = "شما مجوز ثبت فاکتور تسویه نشده و غیر نقدی را ندارید";
                            return temporaryPermission;
                        }
                    }
                }

                // Reached when 51 is missing and the case above did not apply. Example: the user
                // lacks 51 but holds 59, and the invoice has IsPaidOff null and IsDebit true; the
                // first case is skipped because 59 is held, and here the invoice is unsettled, so
                // only 51 is asked for. A settled invoice falls through.
                if (!hasSavePermission)
                {
                    if (!(invoice.IsPaidOff ?? false))
                    {
                        var temporaryPermission = TemporaryPermission.CheckTemporaryPermissions(new List<int> { 51 });
                        if (!temporaryPermission) message = "شما مجوز ثبت فاکتور تسویه نشده را ندارید";
                        return temporaryPermission;
                    }
                }
                // Also reached by a settled invoice when the user lacks both codes. Example:
                // IsPaidOff true, IsDebit true, neither 51 nor 59 held; the first two cases skip
                // on IsPaidOff, and here only 59 is asked for.
                if (!hasDangPermission)
                {
                    if ((invoice.IsDebit ?? false))
                    {
                        var temporaryPermission = TemporaryPermission.CheckTemporaryPermissions(new List<int> { 59 });
                        if (!temporaryPermission) message = "شما مجوز ثبت فاکتور غیر نقدی را ندارید";
                        return temporaryPermission;
                    }
                }
            }

            // Every other combination passes; for example, a settled non-debit invoice needs
            // neither code.
            return true;
        }
        /// <summary>
        /// Same layout as CanSaveInvoice with codes 71 and 907, but restrictions apply to settled
        /// invoices (IsPaidOff true) and to ones already printed for the customer
        /// (FacturePrintCount above 0, with null read as 0). After that comes the day limit.
        /// </summary>
        public static bool CanEditInvoice(Facture invoice, out string message)
        {
            message = "";
            var hasEditPermission = CurrentSettings.CurrentUser.HasThisPermission("71");
            var canEditAfterPrint = CurrentSettings.CurrentUser.HasThisPermission("907");

            if (!hasEditPermission || !canEditAfterPrint)//هر کدام ندارد بررسی شود
            {
                if (!hasEditPermission)
                {
                    // A settled and printed invoice whose user lacks both codes asks for 71 and
                    // 907 together.
                    if ((invoice.IsPaidOff ?? false) && (!canEditAfterPrint))
                    {
                        if ((invoice.FacturePrintCount ?? 0) > 0)
                        {
                            var temporaryPermission = TemporaryPermission.CheckTemporaryPermissions(new List<int> { 71, 907 });
                            if (!temporaryPermission) message = "شما مجوز ویرایش فاکتور پس از تسویه و چاپ مشتری را ندارید";
                            return temporaryPermission;
                        }
                    }
                }
                // A settled invoice, whether printed or not, asks for 71 alone when 907 is held or
                // the invoice was never printed.
                if (!hasEditPermission)
                {
                    if ((invoice.IsPaidOff ?? false))
                    {
                        var temporaryPermission = TemporaryPermission.CheckTemporaryPermissions(new List<int> { 71 });
                        if (!temporaryPermission) message = "شما مجوز ویرایش فاکتور پس از تسویه را ندارید";
                        return temporaryPermission;
                    }
                }
                // An unsettled but printed invoice asks only for 907.
                if (!canEditAfterPrint)
                {
                    if ((invoice.FacturePrintCount ?? 0) > 0)
                    {
                        var temporaryPermission = TemporaryPermission.CheckTemporaryPermissions(new List<int> { 907 });
                        if (!temporaryPermission) message = "شما مجوز ویرایش فاکتور پس از چاپ مشتری را ندارید";
                        return temporaryPermission;
                    }
                }
            }
            // Any early return above, granted or refused, skips this limit. Users whose group id
            // text is "1" are also exempt, and a null USER_GROUP_ID value would throw on ToString.
            if (CurrentSettings.CurrentUser.UserData["USER_GROUP_ID"].ToString() != "1")
            {
                // Example: EditedFacCount 3 at the 10th 12:00 gives a cutoff of the 7th 12:00, so
                // an invoice dated the 7th 09:00 is refused and one dated the 8th passes. A null
                // Date is compared as the current time and passes.
                var date = DateTime.Now.AddDays((-1) * CurrentSettings.EditedFacCount);
                if ((invoice.Date ?? DateTime.Now) < date)
                {
                    message = " شما حداکثر فاکتورهای " + CurrentSettings.EditedFacCount + " روز قبل را می توانید ویرایش کنید ";
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Without 548, refuses when ServiceKind as an int is 2 and FactureOutputId is above 1. A
        /// null FactureOutputId is read as 1 and so passes, and there is no temporary fallback.
        /// </summary>
        public static bool CanEditInvoiceAfterDeliverToDriver(Facture invoice, out string message)
        {
            message = "";
            var hasEditPermission = CurrentSettings.CurrentUser.HasThisPermission("548");

            if (!hasEditPermission)
            {
                if ((int?)invoice.ServiceKind == 2
                    && (invoice.FactureOutputId ?? 1) > 1)
                {
                    message = "شما مجوز ویرایش فاکتور بعد از تحویل به پیک را ندارید";
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Checks the same code 62 as CanIncreaseProductAmount, but gives no message.
        /// </summary>
        public static bool CanEditInvoiceBase()
        {
            return CurrentSettings.CurrentUser.HasThisPermission("62");
        }
        /// <summary>
        /// Without 919, an unsettled non-debit invoice is refused, while an unsettled debit one
        /// passes this test. Without 52, any earlier kitchen print (OrderPrintCount above 0) is
        /// refused. Example: a user lacking both codes and an unsettled debit invoice with
        /// OrderPrintCount 1 pass the first test and are refused by the second.
        /// </summary>
        public static bool CanPrintKitchen(Facture invoice, out string message)
        {
            message = "";
            var canprintoff = CurrentSettings.CurrentUser.HasThisPermission("919");
            var hasprintoncemorepermisson = CurrentSettings.CurrentUser.HasThisPermission("52");

            if (!canprintoff || !hasprintoncemorepermisson)
            {
                if (!canprintoff)
                {
                    if (!(invoice.IsPaidOff ?? false))
                    {
                        if (!(invoice.IsDebit ?? false))
                        {
                            message = "شما مجوز چاپ فاکتور آشپزخانه قبل از تسویه فاکتور را ندارید";
                            return false;
                        }
                    }
                }
                if (!hasprintoncemorepermisson)
                {
                    if ((invoice.OrderPrintCount ?? 0) > 0)
                    {
                        message = "شما مجوز چاپ مجدد فاکتور آشپزخانه را ندارید";
                        return false;
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Same two tests as CanPrintKitchen, but with code 65 and FacturePrintCount, the counter
        /// CanEditInvoice also reads.
        /// </summary>
        public static bool CanPrintCustomer(Facture invoice, out string message)
        {
            message = "";
            var canprintoff = CurrentSettings.CurrentUser.HasThisPermission("919");
            var hasprintoncemorepermisson = CurrentSettings.CurrentUser.HasThisPermission("65");

            if (!canprintoff || !hasprintoncemorepermisson)
            {
                if (!canprintoff)
                {
                    if (!(invoice.IsPaidOff ?? false))
                    {
                        if (!(invoice.IsDebit ?? false))
                        {
                            message = "شما مجوز چاپ فاکتور مشتری قبل از تسویه فاکتور را ندارید";
                            return false;
                        }
                    }
                }
                if (!hasprintoncemorepermisson)
                {
                    if ((invoice.FacturePrintCount ?? 0) > 0)
                    {
                        message = "شما مجوز چاپ مجدد فاکتور مشتری را ندارید";
                        return false;
                    }
                }
            }

            return true;
        }
        public static bool CanPayOff(out string message)
        {
            message = "";
            if (!CurrentSettings.CurrentUser.HasThisPermission("63"))
            {
                message = "شما مجوز تسویه فاکتور را ندارید";
                return false;
            }
            return true;
        }
        public static bool CanChangeWareStatus(out string message)
        {
            message = "";
            if (!CurrentSettings.CurrentUser.HasThisPermission("909"))
            {
                message = "شما مجوز تغییر وضعیت محصول را ندارید";
                return false;
            }
            return true;
        }
        public static bool CanChangeMember(out string message)
        {
            message = "";
            if (!CurrentSettings.CurrentUser.HasThisPermission("70"))
            {
                message = "شما مجوز تغییر اشتراک را ندارید";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Only a FactureOutputId above 1 is restricted; a null value is read as 1 and allowed.
        /// </summary>
        public static bool CanChangeTable(Facture invoice, out string message)
        {
            message = "";

            if (!CurrentSettings.CurrentUser.HasThisPermission("66"))
            {
                if ((invoice.FactureOutputId ?? 1) > 1)
                {
                    message = "شما مجوز تغییر میز را ندارید";
                    return false;
                }
            }
            return true;
        }

        public static bool CanIncreaseProductAmount(out string message)
        {
            message = "";
            if (!CurrentSettings.CurrentUser.HasThisPermission("62"))
            {
                message = "شما مجوز اضافه کردن محصولات فاکتور را ندارید";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Users whose group id text is "1" pass both tests below. Any other user lacking 49 gets
        /// the temporary answer returned directly, so the day limit applies only to users holding
        /// 49 themselves.
        /// </summary>
        public static bool CanDeleteInvoice(Facture invoice, out string message)
        {
            message = "";
            if (CurrentSettings.CurrentUser.UserData["USER_GROUP_ID"].ToString() != "1"
                && (!CurrentSettings.CurrentUser.HasThisPermission("49")))
            {
                var temporaryPermission = TemporaryPermission.CheckTemporaryPermissions(new List<int> { 49 });
                if (!temporaryPermission) message = "شما مجوز ابطال فاکتور را ندارید";
                return temporaryPermission;
            }

            else if (CurrentSettings.CurrentUser.UserData["USER_GROUP_ID"].ToString() != "1")
            {
                // Example: DeleteFactureDayOffset 2 at the 10th 08:00 refuses anything dated
                // before the 8th 08:00. A null Date is compared as now and passes.
                var date = DateTime.Now.AddDays((-1) * CurrentSettings.DeleteFactureDayOffset);
                if ((invoice.Date ?? DateTime.Now) < date)
                {
                    message = " شما حداکثر فاکتورهای " + CurrentSettings.DeleteFactureDayOffset + " روز قبل را می توانید ابطال کنید ";
                    return false;
                }
            }
            return true;
        }

        public static bool CanSeeOtherUserInvoices()
        {
            return CurrentSettings.CurrentUser.HasThisPermission("60");
        }
        public static bool CanApplyDiscount()
        {
            return CurrentSettings.CurrentUser.HasThisPermission("50");
        }
        public static bool CanApplyDeliveryPrice()
        {
            return CurrentSettings.CurrentUser.HasThisPermission("107");
        }
        public static bool CanApplyServicePrice()
        {
            return CurrentSettings.CurrentUser.HasThisPermission("77");
        }
        public static bool CanSeeViewOrder()
        {
            return CurrentSettings.CurrentUser.HasThisPermission("105");
        }
        public static bool CanSeeViewSaloonOrders()
        {
            return CurrentSettings.CurrentUser.HasThisPermission("941");
        }
        public static bool CanSeeViewDeliveryOrders()
        {
            return CurrentSettings.CurrentUser.HasThisPermission("942");
        }
        public static bool CanSeeViewOnlineOrders()
        {
            return CurrentSettings.CurrentUser.HasThisPermission("944");
        }
        public static bool CanSeeViewPackingOrders()
        {
            return CurrentSettings.CurrentUser.HasThisPermission("943");
        }
        public static bool CanSeeViewSaveTemporaryBtn()
        {
            return CurrentSettings.CurrentUser.HasThisPermission("945");
        }
        /// <summary>
        /// Uses the same code 59 that CanSaveInvoice requires for debit invoices.
        /// </summary>
        public static bool CanCreateDebitInvoice()
        {
            return CurrentSettings.CurrentUser.HasThisPermission("59");
        }
        public static bool CanPayOffDebitInvoice()
        {
            return CurrentSettings.CurrentUser.HasThisPermission("948");
        }
    }
}
