/*
 * Runs a card purchase on a POSManager terminal for one order and turns the terminal's response
 * into a PaymentResult, with 0 for success and -1 for any failure. Cancellation is not supported.
 */
using System;
using Commander;
using Commander.Bean;
using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Model.BankPos;
using TosanProtocol.Enums;

namespace Zennenex.POS.Business.Services
{
	public class KeshavarziService : IBankPosPaymentService
	{
		/// <summary>
		/// Static, so a successful Init is shared by every instance and is not repeated. A failed
		/// Init leaves it false, so the next payment tries again.
		/// </summary>
		private static bool _isInitialized;

		public PaymentResult DoPayment(int orderId, int price, string terminalAddress, string extraNeedCodes)
		{
			if (!_isInitialized)
				if (POSManager.Instance.Init(terminalAddress.Trim(), "2400", 20))
					_isInitialized = true;

			if (!_isInitialized)
				return new PaymentResult(orderId, -1, "امکان برقراری ارتباط با دستگاه وجود ندارد", "");

			ResponseBean resultBean = POSManager.Instance.PurchaseByInvoiceNumber(price.ToString(), "", orderId.ToString(), CodePages.Codepage1256, PrintTypes.NoPrint, false);

			if (resultBean.Success)
			{
				// Success needs reason code 00, action code 01 and a 12-character RRN, and that
				// RRN becomes the result's transaction number.
				if (resultBean.TransactionInfo.ReasonCode == "00" && resultBean.TransactionInfo.ActionCode == "01" && resultBean.TransactionInfo.RRN.Length == 12)
					return new PaymentResult(orderId, 0, "", resultBean.TransactionInfo.RRN);
				else
					return new PaymentResult(orderId, -1, "خطایی در هنگام انجام تراکنش اتفاق افتاد", "");
			}
			else
			{
				return new PaymentResult(orderId, -1, "خطایی در هنگام انجام تراکنش اتفاق افتاد", "");
			}
		}

		public void CancelPayment()
		{
			throw new NotSupportedException("کنسل کردن تراکنش توسط این دستگاه پشتیبانی نمی شود.");
		}
	}
}
