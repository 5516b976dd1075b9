/*
 * Collects the payments taken against one or more sales invoices and writes the settlement back
 * onto them. The constructor works out the amount due, which is total price less earnest money. It
 * also loads the active bank POS terminals and company cards when those features are on. For a
 * single invoice that is already settled, it rebuilds the receipts from the stored invoice fields
 * and transactions. The caller adds or removes receipts with AddReceiveAmount and
 * RemoveReceiveAmount, which keep ReceiveAmount and RemainAmount in step, and PayOffFacture then
 * checks the total and stamps the invoices. ProcessCreditCardAndBankTransactionPayOff must come
 * after PayOffFacture: it reverses the credit card and bank transactions captured at load time and
 * books the current ones.
 */
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.BusinessLogic.Console.Bank;
using Zennenex.POS.BusinessLogic.Console.Company;
using Zennenex.POS.Business.Services;
using Zennenex.POS.Model.Enums;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Model.Sales.ViewModels;
using Zennenex.POS.LORVIROComponents;
using Zennenex.POS.SettingController.Business.Services;
using Zennenex.POS.Sales.Business.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Member = Zennenex.POS.Model.Members.EntityModels.Member;

namespace Zennenex.POS.BusinessLogic.Console.Invoice {
    public class InvoicePay {
        /// <summary>
        /// Outcome of the pay-off. Only OK lets ProcessCreditCardAndBankTransactionPayOff touch the
        /// stored transactions.
        /// </summary>
        private enum PayOffResult {
            OK,
            Cancel,
        }


        /// <summary>
        /// One payment line. Id is the bank POS id, company card id or credit card id depending on
        /// PayOffType, and 0 for cash. MemberBranchId is set only for credit cards.
        /// TransactionNumber is filled only for bank card payments that went through the device or
        /// were loaded from a stored transaction.
        /// </summary>
        public class ReceiveType {
            public PayOffType PayOffType { get; set; }
            public int Id { get; set; }
            public string Name { get; set; }
            public int Amount { get; set; }
            public int MemberBranchId { get; set; }
            public string TransactionNumber { get; set; }
        }

        /// <summary>
        /// Never null or empty after construction, because the constructor rejects both. Members
        /// that read it call First or Count on every access.
        /// </summary>
        private IEnumerable<Zennenex.POS.Model.Sales.EntityModels.Facture> Factures { get; set; }

        /// <summary>
        /// The first invoice. Callers use it only after IsSingleFacture is checked, except the
        /// device payment call in AddBankPOSAmount, which passes this invoice's id.
        /// </summary>
        private Zennenex.POS.Model.Sales.EntityModels.Facture GetSingleFacture {
            get {
                return Factures.First();
            }
        }

        /// <summary>
        /// Replaces the invoice list only. FactureAmount, RemainAmount and the receipts keep their
        /// old values until a later call recomputes them.
        /// </summary>
        public void SetSingleFacture(List<Zennenex.POS.Model.Sales.EntityModels.Facture> Factures) { this.Factures = Factures; }
        public int FactureAmount { get; set; }
        public int RemainAmount { get; set; }
        public int ReceiveAmount { get; set; }
        /// <summary>
        /// These feature flags read the current settings on every access, so they follow any change
        /// of settings made while the object is alive.
        /// </summary>
        public static bool IsBankFeatureEnable {
            get {
                return Zennenex.POS.SettingController.Business.Services.CurrentSettings.HasFeature(FeatureTypes.Bank);
            }
        }

        public static bool IsCompnayCartEnable {
            get {
                return Zennenex.POS.SettingController.Business.Services.CurrentSettings.HasFeature(FeatureTypes.CompnayCart);
            }
        }

        public static bool IsCreditCardEnable {
            get {
                return Zennenex.POS.SettingController.Business.Services.CurrentSettings.HasFeature(FeatureTypes.CreditCard);
            }
        }

        /// <summary>
        /// Copied onto the invoice as IsDebit by PayOffSingleFacture. Multi-invoice pay-off leaves
        /// IsDebit alone.
        /// </summary>
        public bool IsInvoiceDebit { get; set; }
        public int MemberId { get; set; }
        public List<ReceiveType> ReceiveTypes { get; set; }
        public IEnumerable<BankPos> BanksPOS { get; set; }
        public IEnumerable<CompanyCard> CompanyCards { get; set; }
        /// <summary>
        /// Decides between the single and the multi-invoice rules throughout. Count re-enumerates
        /// Factures on every call.
        /// </summary>
        private bool IsSingleFacture {
            get {
                return Factures.Count() == 1;
            }
        }

        /// <summary>
        /// Starts as Cancel, so the transaction step does nothing unless PayOffFacture has
        /// completed.
        /// </summary>
        private PayOffResult _payOffResult = PayOffResult.Cancel;
        private bool _deleteReceiveAmount;
        private bool _isInvoicePaidOff;
        /// <summary>
        /// Snapshot of the receipts as loaded from storage. It survives ClearReceiveAmount and
        /// RemoveReceiveAmount, so the old transactions can still be reversed after the user edits
        /// the receipts.
        /// </summary>
        private List<ReceiveType> _savedReceiveTypes;
        private POS.BusinessLogic.Console.Invoice.Invoice _invoiceService;

        /// <summary>
        /// The constructor throws for a null or empty invoice list. isInvoicePaidOff says the
        /// invoice was already settled. deleteReceiveAmount drops the loaded receipts but keeps
        /// their snapshot for reversal.
        /// </summary>
        public InvoicePay(IEnumerable<Zennenex.POS.Model.Sales.EntityModels.Facture> factures, bool isInvoicePaidOff, bool deleteReceiveAmount, bool isInvoiceDebit) {
            if (factures == null || factures.Count() == 0) {
                throw new Exception("فاکتور نامعتبر می باشد");
            }
            ReceiveTypes = new List<ReceiveType>();
            _savedReceiveTypes = new List<ReceiveType>();
            _invoiceService = new POS.BusinessLogic.Console.Invoice.Invoice();
            Factures = factures;
            _isInvoicePaidOff = isInvoicePaidOff;
            IsInvoiceDebit = isInvoiceDebit;
            _deleteReceiveAmount = deleteReceiveAmount;
            // The terminals and cards must be loaded before LoadReceiveAmount, because it looks up
            // receipt names in BanksPOS and CompanyCards.
            LoadBankPOS();
            LoadCompanyCard();
            if (IsSingleFacture) {
                // Amount due is total price less earnest money, with nulls taken as 0. For
                // example, a total of 12000 with earnest money of 2000 gives 10000. RemainAmount
                // starts equal to it because nothing has been received yet.
                FactureAmount = (GetSingleFacture.TotalPrice ?? 0) - (GetSingleFacture.EarnestMoneyPrice ?? 0);
                RemainAmount = (GetSingleFacture.TotalPrice ?? 0) - (GetSingleFacture.EarnestMoneyPrice ?? 0);
            } else {
                FactureAmount = Factures.Sum(f => f.TotalPrice ?? 0) - Factures.Sum(f => f.EarnestMoneyPrice ?? 0);
                RemainAmount = Factures.Sum(f => f.TotalPrice ?? 0) - Factures.Sum(f => f.EarnestMoneyPrice ?? 0);
            }
            // Receipts are rebuilt only for one settled invoice. A group of invoices always starts
            // with no receipts.
            if (_isInvoicePaidOff && IsSingleFacture) {
                LoadReceiveAmount();
            }
            // ClearReceiveAmount acts only when the invoice was paid off, so this is a no-op for
            // an unsettled invoice.
            if (_deleteReceiveAmount) {
                ClearReceiveAmount();
            }
        }

        /// <summary>
        /// Shows "-" when several invoices are paid together.
        /// </summary>
        public string GetFactureId() {
            if (IsSingleFacture == false) {
                return "-";
            }
            return GetSingleFacture.Id.ToString();
        }

        public string GetFactureDate() {
            if (IsSingleFacture == false) {
                return "-";
            }
            // A missing invoice date is shown as the current time.
            return CurrentSettings.GetFullFormatDate(GetSingleFacture.Date ?? DateTime.Now);
        }

        /// <summary>
        /// This is the single place where ReceiveAmount and RemainAmount are derived. Every change
        /// to ReceiveTypes calls it. For example, with 10000 due, receipts of 4000 and 3000 give a
        /// ReceiveAmount of 7000 and a RemainAmount of 3000.
        /// </summary>
        public void CalculateRemainAmount() {
            ReceiveAmount = ReceiveTypes.Sum(r => r.Amount);
            RemainAmount = FactureAmount - ReceiveAmount;
        }

        /// <summary>
        /// Only applies to a single invoice. For several invoices the call does nothing.
        /// </summary>
        public void ProcessDiscountOnFacture(int discount, DiscountSourceType discountType) {
            if (IsSingleFacture) {
                // Values up to 100 are taken as a percent and larger ones as a fixed price: 15
                // means 15 percent, while 5000 means 5000 off. The other field is zeroed so only
                // one discount kind is stored.
                if (discount <= 100) {
                    GetSingleFacture.DiscountPercent = discount;
                    GetSingleFacture.DiscountPrice = 0;
                } else {
                    GetSingleFacture.DiscountPrice = discount;
                    GetSingleFacture.DiscountPercent = 0;
                }

                // Casts through int between two enum types, so their numeric values must match.
                GetSingleFacture.DiscountSourceTypeId = (Model.Discount.Enums.DiscountSourceType)(int)discountType;
                var invoice = Factures.First();
                // FactureAmount is re-read from TotalPrice right after this call, and existing
                // receipts are kept. RemainAmount can therefore become negative if the discount
                // drops the due below what was already received.
                _invoiceService.CalculateTotalPayment(GetSingleFacture, true);
                FactureAmount = (GetSingleFacture.TotalPrice ?? 0) - (GetSingleFacture.EarnestMoneyPrice ?? 0);
                CalculateRemainAmount();
            }
        }

        /// <summary>
        /// Removes only the first receipt of that type. The add methods allow at most one per type,
        /// so that is the whole entry. An absent type is ignored.
        /// </summary>
        public void RemoveReceiveAmount(PayOffType type) {
            var data = ReceiveTypes.Where(r => r.PayOffType == type).FirstOrDefault();
            if (data != null) {
                ReceiveTypes.Remove(data);
                CalculateRemainAmount();
            }
        }

        public void ClearReceiveAmounts() {
            ReceiveTypes.Clear();
            CalculateRemainAmount();
        }

        /// <summary>
        /// A throw here means the invoice is not fully settled. For an unsettled invoice, having
        /// receipts that do not add up to the due is rejected. For a settled one, the receipts must
        /// either be empty, which undoes the pay-off, or cover the due. For example, with 1000 due,
        /// receipts of 600 are rejected, while receipts of 0 or 1000 pass.
        /// </summary>
        public void PayOffFacture() {
            if (_isInvoicePaidOff == false && ReceiveTypes.Count > 0 && FactureAmount != ReceiveAmount ||
                (_isInvoicePaidOff && FactureAmount != RemainAmount && FactureAmount != ReceiveAmount)) {
                throw new Exception("این فاکتور به صورت کامل تسویه نشده است");
            }
            if (IsSingleFacture) {
                PayOffSingleFacture();
            } else {
                PayOffMultiFactures();
            }


            // Reached only when the invoices were stamped without an exception. This enables
            // ProcessCreditCardAndBankTransactionPayOff.
            _payOffResult = PayOffResult.OK;
        }

        /// <summary>
        /// Blocks the later transaction step, for example when the caller abandons the save after
        /// PayOffFacture.
        /// </summary>
        public void CancelPayOff() {
            _payOffResult = PayOffResult.Cancel;
        }

        /// <summary>
        /// Dispatches to the per-type add methods, which throw on an invalid or duplicate amount.
        /// id selects the bank POS or company card and is unused for cash and credit card.
        /// sendDataToDevice matters only for bank cards.
        /// </summary>
        public void AddReceiveAmount(PayOffType type, int amount, int id = 0, bool sendDataToDevice = false) {
            switch (type) {
                case PayOffType.Cash:
                    AddCashAmount(amount);
                    break;
                case PayOffType.BankCard:
                    AddBankPOSAmount(amount, id, sendDataToDevice);
                    break;
                case PayOffType.CompanyCard:
                    AddCompanyCardAmount(amount, id);
                    break;
                case PayOffType.CreditCard:
                    AddCreditCardAmount(amount);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// invoiceId is the saved invoice's id. The old transaction is removed before the new one
        /// is added, so the lookup by invoice id finds the earlier record and not the one just
        /// written. For example, a card previously charged 3000 and now 5000 is first credited 3000
        /// and then debited 5000.
        /// </summary>
        public void ProcessCreditCardAndBankTransactionPayOff(int invoiceId) {
            if (IsSingleFacture && _payOffResult == PayOffResult.OK
                && invoiceId > 0) {
                RemoveCreditCartTransaction(invoiceId);
                AddCreditCartTransaction(invoiceId);
                RemoveBankTransaction(invoiceId);
                AddBankTransaction(invoiceId);
            }
        }

        /// <summary>
        /// Marks an unsettled invoice paid when it has receipts or nothing is due. It reverts a
        /// settled invoice to unpaid when all receipts were removed. Bank and company card amounts
        /// are stored on the invoice, while cash is not and credit cards are recorded only as
        /// transactions.
        /// </summary>
        private void PayOffSingleFacture() {
            if (_isInvoicePaidOff == false) {
                if (ReceiveTypes.Count > 0 || FactureAmount == 0) {
                    GetSingleFacture.IsPaidOff = true;
                    GetSingleFacture.PayoffDate = DateTime.Now;
                    GetSingleFacture.PayoffUserId = Convert.ToInt32(CurrentSettings.CurrentUser.UserData["USERS_ID"].ToString());
                }
            }
            if (ReceiveTypes.Count == 0 && _isInvoicePaidOff && FactureAmount > 0) {
                GetSingleFacture.IsPaidOff = false;
                GetSingleFacture.PayoffDate = null;
                GetSingleFacture.PayoffUserId = null;
            }

            // At most one bank receipt exists, so its id and amount are copied directly. Without
            // one, the fields are cleared so a previous bank payment does not linger.
            var bank = ReceiveTypes.Where(r => r.PayOffType == PayOffType.BankCard).FirstOrDefault();
            if (bank != null) {
                GetSingleFacture.BankPosId = bank.Id;
                GetSingleFacture.PaidOffByBankPosPrice = bank.Amount;
            } else {
                GetSingleFacture.BankPosId = null;
                GetSingleFacture.PaidOffByBankPosPrice = 0;
            }
            var companyCard = ReceiveTypes.Where(r => r.PayOffType == PayOffType.CompanyCard).FirstOrDefault();
            if (companyCard != null) {
                GetSingleFacture.CompanyCardId = companyCard.Id;
                GetSingleFacture.PaidOffByCompanyCardPrice = companyCard.Amount;
            } else {
                GetSingleFacture.CompanyCardId = null;
                GetSingleFacture.PaidOffByCompanyCardPrice = 0;
            }
            GetSingleFacture.IsDebit = IsInvoiceDebit;
        }

        /// <summary>
        /// Every invoice is marked paid regardless of the receipts. PayOffFacture has already
        /// checked that the receipts match the combined due.
        /// </summary>
        private void PayOffMultiFactures() {
            foreach (var item in Factures) {
                item.IsPaidOff = true;
                item.PayoffDate = DateTime.Now;
                item.PayoffUserId = Convert.ToInt32(CurrentSettings.CurrentUser.UserData["USERS_ID"].ToString());
                // The one bank or company card receipt covers every invoice, each credited what it
                // has due: its TotalPrice less its earnest money.
                var bank = ReceiveTypes.Where(r => r.PayOffType == PayOffType.BankCard).FirstOrDefault();
                if (bank != null) {
                    item.BankPosId = bank.Id;
                    item.PaidOffByBankPosPrice = (item.TotalPrice ?? 0) - (item.EarnestMoneyPrice ?? 0);
                } else {
                    item.BankPosId = null;
                    item.PaidOffByBankPosPrice = 0;
                }
                var companyCard = ReceiveTypes.Where(r => r.PayOffType == PayOffType.CompanyCard).FirstOrDefault();
                if (companyCard != null) {
                    item.CompanyCardId = companyCard.Id;
                    item.PaidOffByCompanyCardPrice = (item.TotalPrice ?? 0) - (item.EarnestMoneyPrice ?? 0);
                } else {
                    item.CompanyCardId = null;
                    item.PaidOffByCompanyCardPrice = 0;
                }
            }
        }

        /// <summary>
        /// Starts from an empty list, so BanksPOS is never null even when the bank feature is off.
        /// </summary>
        private void LoadBankPOS() {
            BanksPOS = new List<BankPos>();
            if (IsBankFeatureEnable == false) {
                return;
            }
            var bankService = new POS.BusinessLogic.Console.Bank.Bank();
            BanksPOS = bankService.GetActive();
        }

        /// <summary>
        /// Like LoadBankPOS, this leaves an empty, non-null list when the feature is off.
        /// </summary>
        private void LoadCompanyCard() {
            CompanyCards = new List<CompanyCard>();
            if (IsCompnayCartEnable == false) {
                return;
            }
            var companyService = new POS.BusinessLogic.Console.Company.Company();
            CompanyCards = companyService.GetAll();
        }

        /// <summary>
        /// Rebuilds the receipts from what a settled invoice stored. Bank and company card come
        /// from invoice fields, and the credit card comes from its transaction. Whatever of the due
        /// is still uncovered is taken to have been cash.
        /// </summary>
        private void LoadReceiveAmount() {
            int totalReceive = 0;
            //---------------------- پرداختی با کارتخوان-------------
            if (GetSingleFacture.PaidOffByBankPosPrice > 0 && GetSingleFacture.BankPosId > 0 && IsBankFeatureEnable) {

                // The stored BankPosId must be among the active banks, since First throws when
                // none matches. The transaction number is reloaded so AddBankTransaction can
                // recreate the record after RemoveBankTransaction deletes it.
                ReceiveTypes.Add(new ReceiveType() {
                    PayOffType = PayOffType.BankCard,
                    Amount = GetSingleFacture.PaidOffByBankPosPrice ?? 0,
                    Id = GetSingleFacture.BankPosId ?? 0,
                    Name = BanksPOS.Where(b => b.Id == GetSingleFacture.BankPosId).First().Name,
                    MemberBranchId = 0,
                    TransactionNumber = Controller.GetService<IBankPosTransactionService>().GetSingle(t => t.FactureId == GetSingleFacture.Id
                        && t.BankPosId == GetSingleFacture.BankPosId)?.TransactionNumber ?? ""
                });

                totalReceive += (GetSingleFacture.PaidOffByBankPosPrice ?? 0);
            }
            //---------------------- پرداختی با کارت شرکتی------------
            if (GetSingleFacture.PaidOffByCompanyCardPrice > 0 && GetSingleFacture.CompanyCardId > 0 &&
                IsCompnayCartEnable) {

                ReceiveTypes.Add(new ReceiveType() {
                    PayOffType = PayOffType.CompanyCard,
                    Amount = GetSingleFacture.PaidOffByCompanyCardPrice ?? 0,
                    Id = GetSingleFacture.CompanyCardId ?? 0,
                    Name = CompanyCards.Where(c => c.Id == GetSingleFacture.CompanyCardId).First().Name,
                    MemberBranchId = 0,
                    TransactionNumber = ""
                });

                totalReceive += (GetSingleFacture.PaidOffByCompanyCardPrice ?? 0);
            }
            //---------------------- پرداختی با کارت اعتباری------------
            var creditCardTransaction = Controller.GetService<ICreditCardTransactionService>().GetMany(c => c.FactureId == GetSingleFacture.Id).FirstOrDefault();
            if (creditCardTransaction != null) {
                // A credit card receipt is rebuilt only when the invoice has a MemberId above 1.
                // Otherwise the transaction is neither listed nor counted, and its amount falls
                // into the cash remainder.
                if (GetSingleFacture.MemberId != null && GetSingleFacture.MemberId > 1) {
                    var memberService = Controller.GetService<Zennenex.POS.Members.Business.Shared.IMemberService>();
                    ReceiveTypes.Add(new ReceiveType() {
                        PayOffType = PayOffType.CreditCard,
                        Amount = Math.Abs(creditCardTransaction.TransactionAmount ?? 0),
                        Id = creditCardTransaction.CreditCardId,
                        Name = memberService.GetSingle(m => m.Id == GetSingleFacture.MemberId).Name,
                        MemberBranchId = creditCardTransaction.MemberBranchId ?? 0,
                        TransactionNumber = ""
                    });

                    totalReceive += Math.Abs(creditCardTransaction.TransactionAmount ?? 0);
                }
            }
            // Cash is whatever remains. For example, a total of 10000 with 2000 earnest money,
            // 5000 by bank and 1000 by credit card leaves 2000 cash. Zero or a negative remainder
            // adds no cash line.
            var cash = (GetSingleFacture.TotalPrice ?? 0) - (GetSingleFacture.EarnestMoneyPrice ?? 0) - totalReceive;
            if (cash > 0) {
                ReceiveTypes.Add(new ReceiveType() {
                    PayOffType = PayOffType.Cash,
                    Amount = cash,
                    Id = 0,
                    Name = "",
                    MemberBranchId = 0,
                    TransactionNumber = ""
                });
            }
            CalculateRemainAmount();
            // Copies are taken so that later edits to ReceiveTypes do not alter the snapshot. The
            // reversal methods read only the type, Id and MemberBranchId from it.
            foreach (var receive in ReceiveTypes) {
                _savedReceiveTypes.Add(new ReceiveType() {
                    Amount = receive.Amount,
                    Id = receive.Id,
                    MemberBranchId = receive.MemberBranchId,
                    Name = receive.Name,
                    PayOffType = receive.PayOffType,
                    TransactionNumber = ""
                });
            }
        }

        private void ClearReceiveAmount() {
            if (_isInvoicePaidOff && ReceiveTypes.Count > 0) {
                // The loop iterates over a copy because RemoveReceiveAmount removes items from
                // ReceiveTypes.
                foreach (var type in ReceiveTypes.ToList()) {
                    RemoveReceiveAmount(type.PayOffType);
                }
            }
        }

        /// <summary>
        /// Reverses the previous credit card charge for this invoice. The amount is refunded to the
        /// matching active card, and the transaction is deleted even when no such card is found.
        /// </summary>
        private void RemoveCreditCartTransaction(int invoiceId) {
            if (_savedReceiveTypes.Count > 0) {
                var creditCardTransactionService = Controller.GetService<Zennenex.POS.Sales.Business.Shared.ICreditCardTransactionService>();
                var creditCardTransaction = creditCardTransactionService.GetSingle(c => c.FactureId == invoiceId);
                var creditCardPayment = _savedReceiveTypes.Where(r => r.PayOffType == PayOffType.CreditCard).FirstOrDefault();
                if (creditCardPayment != null && creditCardTransaction != null) {
                    var creditCardService = Controller.GetService<ICreditCardService>();
                    var creditCard = creditCardService.GetSingle(c => c.Id == creditCardPayment.Id
                        && c.MemberBranchId == creditCardPayment.MemberBranchId
                        && c.IsActive == true);
                    if (creditCard != null) {
                        creditCard.CreditAmount += Math.Abs(creditCardTransaction.TransactionAmount ?? 0);
                        creditCardService.Edit(creditCard);
                    }
                    creditCardTransactionService.Delete(creditCardTransaction);
                }
            }
        }

        /// <summary>
        /// Deducts the receipt amount from the matching active card and records a transaction with
        /// the negative amount. The transaction is added even when the card lookup finds nothing.
        /// </summary>
        private void AddCreditCartTransaction(int invoiceId) {
            var creditCardPayment = ReceiveTypes.Where(r => r.PayOffType == PayOffType.CreditCard).FirstOrDefault();
            if (creditCardPayment != null) {
                var creditCardService = Controller.GetService<ICreditCardService>();
                var creditCard = creditCardService.GetSingle(c => c.Id == creditCardPayment.Id
                        && c.MemberBranchId == creditCardPayment.MemberBranchId
                        && c.IsActive == true);
                if (creditCard != null) {
                    creditCard.CreditAmount -= creditCardPayment.Amount;
                    creditCardService.Edit(creditCard);
                }
                var creditCardTransactionService = Controller.GetService<ICreditCardTransactionService>();
                var transaction = new CreditCardTransaction() {
                    CreditCardId = creditCardPayment.Id,
                    MemberBranchId = creditCardPayment.MemberBranchId,
                    TransactionAmount = -1 * creditCardPayment.Amount,
                    UserId = Convert.ToInt32(CurrentSettings.CurrentUser.UserData["USERS_ID"]),
                    FactureId = invoiceId,
                    BankAmountReceive = 0,
                    IsChargeCreditCardGift = false,
                    BankId = null,
                    IsReturnDeductionAmount = false,
                    TransactionType = 5,
                    TransactionDateTime = DateTime.Now
                };
                creditCardTransactionService.Add(transaction);
            }
        }

        /// <summary>
        /// Deletes the stored bank transaction only when the loaded receipts contained a bank
        /// payment.
        /// </summary>
        private void RemoveBankTransaction(int invoiceId) {
            var bankPayment = _savedReceiveTypes.Where(r => r.PayOffType == PayOffType.BankCard).FirstOrDefault();
            if (bankPayment != null) {
                var bankPosTransactionService = Controller.GetService<IBankPosTransactionService>();
                var bankPosTransaction = bankPosTransactionService.GetSingle(t => t.FactureId == invoiceId
                    && t.BankPosId == bankPayment.Id);
                if (bankPosTransaction != null) {
                    bankPosTransactionService.Delete(bankPosTransaction);
                }
            }
        }

        private void AddBankTransaction(int invoiceId) {
            var bankPayment = ReceiveTypes.Where(r => r.PayOffType == PayOffType.BankCard).FirstOrDefault();
            // Only receipts carrying a transaction number are stored. Those are device payments or
            // ones loaded from an existing transaction, so manually entered bank amounts leave no
            // transaction record.
            if (bankPayment != null && string.IsNullOrEmpty(bankPayment.TransactionNumber) == false) {
                var bankPosTransactionService = Controller.GetService<IBankPosTransactionService>();
                bankPosTransactionService.Add(new BankPosTransaction() {
                    BankPosId = bankPayment.Id,
                    FactureId = invoiceId,
                    Date = DateTime.Now,
                    Price = bankPayment.Amount,
                    TransactionNumber = bankPayment.TransactionNumber
                });
            }
        }

        private void AddCashAmount(int amount) {
            // With several invoices only one payment type may be used, so cash is refused once any
            // other type has been added.
            if (IsSingleFacture == false && ReceiveTypes.Count > 0) {
                if (ReceiveTypes.Where(r => r.PayOffType != PayOffType.Cash).Select(r => r.PayOffType).Count() > 0) {
                    throw new Exception("امکان اضافه کردن بیش از یک نوع دریافت وجود ندارد");
                }
            }

            // The new amount plus what has already been received may not exceed the due, and zero
            // is refused. For example, with 10000 due and 4000 received, 6000 is accepted but 7000
            // throws. A second cash line is refused only after the amount passes this check.
            if (amount + ReceiveAmount <= FactureAmount && amount != 0) {
                if (ReceiveTypes.Where(r => r.PayOffType == PayOffType.Cash).Count() >= 1) {
                    throw new Exception("امکان اضافه کردن بیش از یک نوع دریافت وجود ندارد");
                }
                ReceiveTypes.Add(new ReceiveType() {
                    PayOffType = PayOffType.Cash,
                    Amount = amount,
                    Id = 0,
                    Name = "",
                    MemberBranchId = 0,
                    TransactionNumber = ""
                });
                CalculateRemainAmount();
                return;
            }
            throw new Exception("مبلغ وارد شده معتبر نیست");
        }

        /// <summary>
        /// Follows the same one-type rule for several invoices and the same amount and duplicate
        /// rules as cash.
        /// </summary>
        private void AddBankPOSAmount(int amount, int id, bool sendDataToDevice) {
            if (IsSingleFacture == false && ReceiveTypes.Count > 0) {
                if (ReceiveTypes.Where(r => r.PayOffType != PayOffType.BankCard).Select(r => r.PayOffType).Count() > 0) {
                    throw new Exception("امکان اضافه کردن بیش از یک نوع دریافت وجود ندارد");
                }
            }

            if (amount + ReceiveAmount <= FactureAmount && amount != 0) {
                if (ReceiveTypes.Where(r => r.PayOffType == PayOffType.BankCard).Count() >= 1) {
                    throw new Exception("امکان اضافه کردن بیش از یک بانک وجود ندارد");
                }

                //----------------- اتصال به دستگاه-----------------
                if (CurrentSettings.ConnectToBankPos && sendDataToDevice) {
                    var waitingFrm = new WaitingFrm();
                    waitingFrm.Message = "در حال برقراری ارتباط با دستگاه کارتخوان" + Environment.NewLine + "لطفا کارت را بکشید";
                    waitingFrm.Show();
                    // Lets the waiting form paint before DoPayment blocks the UI thread.
                    Application.DoEvents();
                    var result = BankPosServiceNew.GetInstance().DoPayment((BankPosType)BanksPOS.Where(b => b.Id == id).First().BankPosTypeId, id, GetSingleFacture.Id,
                        amount, BanksPOS.Where(b => b.Id == id).First().DeviceIpAddress);
                    waitingFrm.Close();
                    // A non-zero Result means the device payment failed. The form is already
                    // closed, and no receipt is added.
                    if (result.Result != 0) {
                        throw new Exception(result.Message);
                    }
                    ReceiveTypes.Add(new ReceiveType() {
                        PayOffType = PayOffType.BankCard,
                        Amount = amount,
                        Id = id,
                        Name = BanksPOS.Where(b => b.Id == id).First().Name,
                        MemberBranchId = 0,
                        TransactionNumber = result.TransactionNumber
                    });

                } else {
                    ReceiveTypes.Add(new ReceiveType() {
                        PayOffType = PayOffType.BankCard,
                        Amount = amount,
                        Id = id,
                        Name = BanksPOS.Where(b => b.Id == id).First().Name,
                        MemberBranchId = 0,
                        TransactionNumber = ""
                    });
                }
                CalculateRemainAmount();
                return;
            }
            throw new Exception("مبلغ وارد شده معتبر نیست");
        }

        /// <summary>
        /// Applies the same one-type rule for several invoices and the same amount and duplicate
        /// checks as cash. The id must be present in CompanyCards for the name lookup.
        /// </summary>
        private void AddCompanyCardAmount(int amount, int id) {
            if (IsSingleFacture == false && ReceiveTypes.Count > 0) {
                if (ReceiveTypes.Where(r => r.PayOffType != PayOffType.CompanyCard).Select(r => r.PayOffType).Count() > 0) {
                    throw new Exception("امکان اضافه کردن بیش از یک نوع دریافت وجود ندارد");
                }
            }

            if (amount + ReceiveAmount <= FactureAmount && amount != 0) {
                if (ReceiveTypes.Where(r => r.PayOffType == PayOffType.CompanyCard).Count() >= 1) {
                    throw new Exception("امکان اضافه کردن بیش از یک کارت شرکتی وجود ندارد");
                }
                ReceiveTypes.Add(new ReceiveType() {
                    PayOffType = PayOffType.CompanyCard,
                    Amount = amount,
                    Id = id,
                    Name = CompanyCards.Where(c => c.Id == id).First().Name,
                    MemberBranchId = 0,
                    TransactionNumber = ""
                });
                CalculateRemainAmount();
                return;
            }
            throw new Exception("مبلغ وارد شده معتبر نیست");
        }

        private void AddCreditCardAmount(int amount) {
            // The credit card charge is booked for one invoice only, so several invoices cannot
            // be paid by credit card.
            if (IsSingleFacture == false) {
                throw new Exception("امکان تسویه چند فاکتور با کارت اعتباری وجود ندارد");
            }

            if (amount + ReceiveAmount <= FactureAmount && amount != 0) {
                if (ReceiveTypes.Where(r => r.PayOffType == PayOffType.CreditCard).Count() > 0) {
                    throw new Exception("امکان اضافه کردن بیش از یک کارت اعتباری وجود ندارد");
                }

                // The dialog picks the member and card. When it is closed without saving, nothing
                // is added and no exception is raised. The card balance is not changed here;
                // AddCreditCartTransaction deducts it after pay-off.
                var feromCreditCard = new CardCreateChargeFrm(Convert.ToInt32(amount));
                feromCreditCard.Text = "تسویه فاکتور";
                feromCreditCard.ShowDialog();
                if (feromCreditCard.Save) {
                    ReceiveTypes.Add(new ReceiveType() {
                        PayOffType = PayOffType.CreditCard,
                        Amount = amount,
                        Id = feromCreditCard._creditCard.Id,
                        Name = feromCreditCard.memberInfo.Name,
                        MemberBranchId = feromCreditCard._creditCard.MemberBranchId,
                        TransactionNumber = ""
                    });
                    // Records which member paid by credit card, taken from the dialog.
                    MemberId = feromCreditCard.memberInfo.Id;
                    CalculateRemainAmount();
                }

            } else {
                throw new Exception("مبلغ وارد شده معتبر نیست");
            }
        }
    }
}
