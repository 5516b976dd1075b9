/*
 * Runs a purchase on a PC-POS terminal through the library's SetCom connection and turns the
 * terminal's reply into a PaymentResult. DoPayment stores the order id and calls
 * PurchaseInitialization, which configures the connection and initializes the terminal. It then
 * asks the terminal whether this is a card or QR transaction, starts the matching purchase call,
 * and maps the response code. The lazily created terminal, the order id and the last result are
 * kept in fields, so all calls on one instance share them.
 */
using System;
using System.Collections.Generic;
using Zennenex.POS.Model.BankPos;
using Zennenex.POS.Business.Interfaces;
using SSP1126.PcPos;
using SSP1126.PcPos.BaseClasses;
using SSP1126.PcPos.Infrastructure;
using AccountType = SSP1126.PcPos.Infrastructure.AccountType;

namespace Zennenex.POS.Business.Services
{
	public class SamanService :  IBankPosPaymentService
	{
		/// <summary>
		/// Last mapped outcome, which DoPayment returns. When posResult is null or the mode is not
		/// Sync, the value from an earlier call on this instance, or null, comes back.
		/// </summary>
		PaymentResult result;

		// Define constants
		private const string SuccessFullReponse = "00";	// Successful. ترراکنش موفق
		private const int FailedTransAction = -1;	// Unsuccessful transaction
		private const int SuccessFullTranAction = 0;// Successful transaction
		private const int EmptyOrderId = 0;//  Empty order ID
		/// <summary>
		/// Passed to the terminal's Initialization call as its timeout value.
		/// </summary>
		private const int TimeOut = 30;

		private int _orderId;
		private bool terminateProcess = false;

		private ResponseLanguage _responseLanguage;
		private AsyncType _asyncType = AsyncType.Sync;
		private TransactionType _tracsactionType;
		private string QRCode;


		private PcPosFactory _terminal = null;
		/// <summary>
		/// Creates the PcPosFactory on first access and reuses it for the life of this instance, so
		/// connection settings made through SetCom carry over between payments.
		/// </summary>
		private PcPosFactory terminal
		{
			get
			{
				if (_terminal == null)
				{
					_terminal = new PcPosFactory();
				}
				return _terminal;
			}
		}

		public SamanService(string qRCode = "")
		{
			QRCode = qRCode;
			_asyncType = AsyncType.Sync;
		}

		/// <summary>
		/// Points the terminal at the given address through SetCom. Returns false without touching
		/// the terminal when the address is null or empty.
		/// </summary>
		private bool TransactionMediaInitialization(string txtPosIP)
		{
			if (!string.IsNullOrEmpty(txtPosIP))
			{
				
				terminal.SetCom(txtPosIP); 
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sets the type to Buy and configures the connection, then initializes the terminal with
		/// the response language, TimeOut and the synchronous mode set in the constructor. This
		/// initialization comes before DoPayment asks the terminal for a transaction type.
		/// </summary>
		private bool PurchaseInitialization(string txtPosIP)
		{
			_tracsactionType = TransactionType.Buy;
			if (!TransactionMediaInitialization(txtPosIP))
				return false;
			terminal.Initialization(_responseLanguage, TimeOut, _asyncType);
			return false;
		}




		public PaymentResult DoPayment(int orderId, int price, string terminalAddress, string extraNeedCodes)
		{

			_orderId = orderId;
			
			if (PurchaseInitialization(terminalAddress))
			{
				return new PaymentResult(EmptyOrderId, FailedTransAction, "تراکنش در زمان مورد نظر برقرار نشد-خطا در اتصال به دستگاه", "");

			}
			PosResult posResult = new PosResult();

			terminateProcess = false;
			
			List<string> messages = new List<string>();

			PosResult posResultQR = new PosResult();
			string xmlParametr = "<?xml version='1.0' encoding='utf - 16'?><List><print><item>123</item><value>a</value><alignment>0</alignment><receipttype>0</receipttype></print><print><item>456</item><value>c</value><alignment>1</alignment><receipttype>1</receipttype></print></List>";


			// The terminal decides between a card and a QR purchase. A QR purchase needs the code
			// passed to the constructor.
			_tracsactionType = terminal.GetTransactionType();
			// Fixed to ChequeAccount, so the account checks below hold on every call.
			AccountType accountType = AccountType.ChequeAccount;

			if (_tracsactionType == TransactionType.QR && QRCode == "")
			{
				return new PaymentResult(EmptyOrderId, FailedTransAction, "QRCode نباید خالی باشد", "");
			}
			#region


			if (_tracsactionType != TransactionType.QR)
			{
				if (accountType == AccountType.ChequeAccount)
				{
					// The amount is sent as its decimal string, e.g. price 150000 becomes
					// "150000".
					posResult = terminal.PcStarterPurchase(price.ToString(), "", xmlParametr, "", null, null, "", -1, null, -1L);
				}
			}
			else if (_tracsactionType == TransactionType.QR && accountType == AccountType.ChequeAccount)
			{
				// The QR variant receives the constructor's QR code in its own parameter.
				posResult = terminal.PcStarterPurchase_QR(price.ToString(), string.Empty, xmlParametr, "", QRCode, null, null);
			}

			if (posResult != null)
			{
				if (this._asyncType == AsyncType.Sync)
				{
					// Only response code "00" counts as success and carries the terminal's trace
					// number. Any other code, or a null or empty one, maps to -1 with an empty
					// trace number.
					if (!string.IsNullOrEmpty(posResult.ResponseCode) && posResult.ResponseCode == SuccessFullReponse)
					{
						result = new PaymentResult(this._orderId, SuccessFullTranAction, posResult.ResponseDescription, posResult.TraceNumber);
					}
					else
					{
						result = new PaymentResult(this._orderId, FailedTransAction , posResult.ResponseDescription, "");
					}
				}
			}
			#endregion

			return result;
		}

		public void CancelPayment()
		{
			throw new NotImplementedException();
		}
	}


}
