/*
 * Sends a synchronous sale to a PcPosBusiness terminal over LAN and copies its outcome into a
 * PaymentResult. Cancellation is not supported.
 */
using System;
using PcPosDll;
using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Model.BankPos;
using Zennenex.Utility;
using TosanProtocol;

namespace Zennenex.POS.Business.Services
{
	public class MelliBankService : IBankPosPaymentService
	{
		public void CancelPayment()
		{
			throw new NotSupportedException();
		}

		public PaymentResult DoPayment(int orderId, int price, string terminalAddress, string extraNeedCodes)
		{
			// Starts as a failure with order id 0. A null terminal result leaves this default
			// untouched, and a thrown exception returns it too.
			PaymentResult result = new PaymentResult(0, -1, "تراکنش در زمان مورد نظر برقرار نشد", "");
			PcPosDll.PcPosBusiness pcpos;

			try
			{
				pcpos = new PcPosDll.PcPosBusiness();
				pcpos.PcPosIp = terminalAddress;
				pcpos.PcPosPort = 8888;
				pcpos.PcPosMode = PcPosConnectionType.Lan;
				pcpos.Pc2PosAmount = price.ToString();
				// Each array holds three timeout values in milliseconds. The first response
				// timeout is 60000, so the terminal gets a minute for the card holder.
				pcpos.PcPosRetryTimeOut = new int[] {5000, 5000, 5000};
				pcpos.PcPosResponseTimeout = new int[] {60000, 5000, 5000};
				var cc = pcpos.SyncSaleTransaction();
				PcPosSaleResult(cc, result);
				return result;
			}
			catch (Exception)
			{
				result.Result = -1;
				return result;
			}
		}

		/// <summary>
		/// Maps response code 00 to success with the RRN as transaction number, and code 3 to a
		/// failure cancelled by the user. Any other code is a failure whose message is the
		/// terminal's OptionalField.
		/// </summary>
		private void PcPosSaleResult(PosResult e, PaymentResult result)
		{
			if (e != null)
				if (e.ResponseCode == "00")
				{
					result.Result = 0;
					result.TransactionNumber = e.Rrn;
					result.Message = "تراکنش با موفقیت انجام شد";
				}
				else if (e.ResponseCode == "3")
				{
					result.Result = -1;
					result.TransactionNumber = "";
					result.Message = "لغو تراکنش توسط  کاربر پوز ";
				}
				else
				{
					result.Result = -1;
					result.TransactionNumber = "";
					result.Message = e.OptionalField;
				}
		}
	}
}
