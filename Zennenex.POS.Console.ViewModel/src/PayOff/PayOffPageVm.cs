using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Zennenex.POS.BusinessLogic.Console.Invoice;
using Zennenex.POS.Console.ViewModel.Bank;
using Zennenex.POS.Console.ViewModel.Company;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.ViewModel;
using PayOffType = Zennenex.Infrastructure.Enums.PayOffType;

namespace Zennenex.POS.Console.ViewModel.PayOff
{
    /// <summary>
    /// Pay-off dialog over one or more invoices: the amounts received by cash, bank card, company
    /// card or credit card are entered against the amount due, and OK settles the invoices. The
    /// rules (what may be received, when an invoice counts as settled, the card transactions) are
    /// Zennenex.POS's InvoicePay; this page only shows its state and hands it the user's entries.
    /// </summary>
    public class PayOffPageVm : DependencyObject, IDialogCloseRequested
    {
        #region Event
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        public void RaiseCloseRequested(bool? dialogResult)
        {
            CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(dialogResult));
        }
        #endregion

        #region Dependency Properties
        public static readonly DependencyProperty FactureAmountProperty =
            DependencyProperty.Register(nameof(FactureAmount), typeof(int), typeof(PayOffPageVm), new PropertyMetadata(0));

        public static readonly DependencyProperty ReceiveAmountProperty =
            DependencyProperty.Register(nameof(ReceiveAmount), typeof(int), typeof(PayOffPageVm), new PropertyMetadata(0));

        public static readonly DependencyProperty RemainAmountProperty =
            DependencyProperty.Register(nameof(RemainAmount), typeof(int), typeof(PayOffPageVm), new PropertyMetadata(0));

        public static readonly DependencyProperty AmountProperty =
            DependencyProperty.Register(nameof(Amount), typeof(int), typeof(PayOffPageVm), new PropertyMetadata(0));

        public static readonly DependencyProperty SelectedBankPosProperty =
            DependencyProperty.Register(nameof(SelectedBankPos), typeof(BankPosVm), typeof(PayOffPageVm), new PropertyMetadata(null));

        public static readonly DependencyProperty SelectedCompanyCardProperty =
            DependencyProperty.Register(nameof(SelectedCompanyCard), typeof(CompanyCardVm), typeof(PayOffPageVm), new PropertyMetadata(null));
        #endregion

        #region Field
        private readonly InvoicePay _invoicePay;
        private readonly ObservableCollection<ReceiveRowVm> _receiveRows = new ObservableCollection<ReceiveRowVm>();
        #endregion

        /// <summary>
        /// isPaidOff reloads what a settled invoice already received; deleteReceiveAmount drops it
        /// (a settled invoice whose total changed); onlyIsDebit marks the invoices as debit.
        /// </summary>
        public PayOffPageVm(List<Facture> factures, bool isPaidOff, bool deleteReceiveAmount, bool onlyIsDebit = false)
        {
            RealFactures = factures;
            _invoicePay = new InvoicePay(factures, isPaidOff, deleteReceiveAmount, onlyIsDebit);
            FactureId = _invoicePay.GetFactureId();
            FactureDate = _invoicePay.GetFactureDate();
            BankPoses = _invoicePay.BanksPOS.Select(b => new BankPosVm(b)).ToList();
            CompanyCards = _invoicePay.CompanyCards.Select(c => new CompanyCardVm(c)).ToList();
            if (BankPoses.Count > 0)
                SelectedBankPos = BankPoses[0];
            if (CompanyCards.Count > 0)
                SelectedCompanyCard = CompanyCards[0];

            AddReceiveAmountCommand = new GenericAlwaysOnCommand<PayOffType>(AddReceiveAmount);
            RemoveReceiveAmountCommand = new GenericAlwaysOnCommand<ReceiveRowVm>(RemoveReceiveAmount);
            OkDialogCommand = new AlwaysOnCommand(Ok);
            CancelDialogCommand = new AlwaysOnCommand(Cancel);
            UpdateVmFromModel();
        }

        #region Properties
        /// <summary>
        /// The invoices being settled; InvoicePay writes the pay-off onto these same objects.
        /// </summary>
        public List<Facture> RealFactures { get; private set; }

        public string FactureId { get; private set; }

        public string FactureDate { get; private set; }

        public List<BankPosVm> BankPoses { get; private set; }

        public List<CompanyCardVm> CompanyCards { get; private set; }

        public ObservableCollection<ReceiveRowVm> ReceiveRows { get { return _receiveRows; } }

        public GenericAlwaysOnCommand<PayOffType> AddReceiveAmountCommand { get; set; }

        public GenericAlwaysOnCommand<ReceiveRowVm> RemoveReceiveAmountCommand { get; set; }

        public AlwaysOnCommand OkDialogCommand { get; set; }

        public AlwaysOnCommand CancelDialogCommand { get; set; }

        public int FactureAmount
        {
            get { return (int)GetValue(FactureAmountProperty); }
            set { SetValue(FactureAmountProperty, value); }
        }

        public int ReceiveAmount
        {
            get { return (int)GetValue(ReceiveAmountProperty); }
            set { SetValue(ReceiveAmountProperty, value); }
        }

        public int RemainAmount
        {
            get { return (int)GetValue(RemainAmountProperty); }
            set { SetValue(RemainAmountProperty, value); }
        }

        /// <summary>
        /// The amount the cashier is about to add; after each addition it offers what remains.
        /// </summary>
        public int Amount
        {
            get { return (int)GetValue(AmountProperty); }
            set { SetValue(AmountProperty, value); }
        }

        public BankPosVm SelectedBankPos
        {
            get { return (BankPosVm)GetValue(SelectedBankPosProperty); }
            set { SetValue(SelectedBankPosProperty, value); }
        }

        public CompanyCardVm SelectedCompanyCard
        {
            get { return (CompanyCardVm)GetValue(SelectedCompanyCardProperty); }
            set { SetValue(SelectedCompanyCardProperty, value); }
        }
        #endregion

        #region Method
        /// <summary>
        /// Settles the invoices with what has been received; throws when they are not fully
        /// settled.
        /// </summary>
        public void OkPayOff()
        {
            _invoicePay.PayOffFacture();
        }

        /// <summary>
        /// Books the credit card and bank transactions once the invoice has its id.
        /// </summary>
        public void ProcessTaskNeedOrderId(int orderId)
        {
            _invoicePay.ProcessCreditCardAndBankTransactionPayOff(orderId);
        }

        private void AddReceiveAmount(PayOffType type)
        {
            try
            {
                int id = 0;
                if (type == PayOffType.BankCard)
                    id = SelectedBankPos?.Id ?? 0;
                else if (type == PayOffType.CompanyCard)
                    id = SelectedCompanyCard?.Id ?? 0;
                // A bank card amount is sent to the selected terminal when the settings connect it.
                _invoicePay.AddReceiveAmount(type, Amount, id, true);
                UpdateVmFromModel();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void RemoveReceiveAmount(ReceiveRowVm row)
        {
            if (row == null)
                return;
            _invoicePay.RemoveReceiveAmount((PayOffType)(int)row.Type);
            UpdateVmFromModel();
        }

        private void Ok()
        {
            try
            {
                OkPayOff();
                RaiseCloseRequested(true);
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void Cancel()
        {
            _invoicePay.CancelPayOff();
            RaiseCloseRequested(false);
        }

        private void UpdateVmFromModel()
        {
            FactureAmount = _invoicePay.FactureAmount;
            ReceiveAmount = _invoicePay.ReceiveAmount;
            RemainAmount = _invoicePay.RemainAmount;
            Amount = _invoicePay.RemainAmount;
            _receiveRows.Clear();
            foreach (var receive in _invoicePay.ReceiveTypes)
            {
                var row = new ReceiveRowVm(receive);
                row.UpdateVmFromModel();
                _receiveRows.Add(row);
            }
        }

        private void ShowError(Exception ex)
        {
            DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", ex, Tools.MessageBoxButton.OK, Tools.MessageBoxImage.Error));
        }
        #endregion
    }
}
