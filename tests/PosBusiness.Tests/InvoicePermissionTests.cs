using System.Collections.Generic;
using Xunit;
using Zennenex.POS.Entity;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.SettingController.Business.Classes;
using Zennenex.POS.SettingController.Business.Services;
using InvoicePermissions = Zennenex.POS.BusinessLogic.Console.Permissions.Invoice;

namespace PosBusiness.Tests
{
    [Collection("container")]
    public class InvoicePermissionTests
    {
        /// <summary>
        /// Permission 1 is always granted besides the given ids. A save counts only when it returns
        /// true with an empty message, so any returned message also fails the check.
        /// </summary>
        private static bool canSave(Facture invoice, params int[] permissions)
        {
            var granted = new List<PERMISSION_OF_USER_GROUP> { new PERMISSION_OF_USER_GROUP { PERMISSION_ID = 1 } };
            foreach (int id in permissions)
                granted.Add(new PERMISSION_OF_USER_GROUP { PERMISSION_ID = id });
            // The user is replaced on every call, so permissions from an earlier test do not carry
            // over.
            CurrentSettings.CurrentUser = new UserClass { PermissionList = granted };
            return InvoicePermissions.CanSaveInvoice(invoice, out string message) && message == "";
        }

        [Fact]
        public void UnpaidDebitInvoiceIsSavedWithBothPermissions()
        {
            Assert.True(canSave(new Facture { IsPaidOff = false, IsDebit = true }, 51, 59));
        }

        [Fact]
        public void PaidCashInvoiceNeedsNeitherPermission()
        {
            Assert.True(canSave(new Facture { IsPaidOff = true, IsDebit = false }));
        }
    }
}
