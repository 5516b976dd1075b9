/*
 * Sends a sale request to a terminal through MIREREN's clsMessage, then receives the reply and
 * converts it into a PaymentResult. The message object is recreated on each call, while the
 * request is kept in a field. A send failure, receive failure, non-00 code or exception all yield
 * Result -1 with order id 0. Only a 00 reply carries the order id and the system trace number.
 */
using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Model.BankPos;
using System;
using System.Collections.Generic;
using System.Linq;
using MIREREN;

namespace Zennenex.POS.Business.Services
{
	public class SaderatService : IBankPosPaymentService
	{
		private clsMessage transaction;
		private clsMessage.request_s req;
		/// <summary>
		/// Maps terminal response codes to display messages. GetMessage falls back to the generic
		/// unknown-error text for codes not listed.
		/// </summary>
		private Dictionary<string, string> responseMessage = new Dictionary<string, string>() {
			{"00","تراکنش با موفقیت انجام شد"}, { "01", "خطای ارتباط" }, { "02", "خطای دریافت" }, { "03", "خطای ارسال" }, { "05", "لفو تراکنش توسط کاربر" },
			{"06","خط شلوغ می باشد"},{"07","عدم دریافت جواب"},{"10","خطای اینترنت"},{"11","تراکنش در زمان مقرر انجام نشد"}, {"12","خطای خواندن کارت" },{"98","رمز کارت نامعتبر"},{"99","خطای ناشناخنه"}
		};

		public PaymentResult DoPayment(int orderId, int price, string terminalAddress, string extraNeedCodes)
		{
			PaymentResult res = new PaymentResult(0, -1, "تراکنش در زمان مورد نظر برقرار نشد", "");
			try
			{
				// The port number is the digits after COM: COM12 (length 5) gives 12, COM3 gives
				// 3, and without COM it stays 1. A non-numeric value makes int.Parse throw, and
				// the catch turns that into a failure.
				var portNumber = "1";
				if (terminalAddress.Contains("COM"))
				{
					if (terminalAddress.Length == 5)
						portNumber = terminalAddress.Substring(3, 2);
					else
						portNumber = terminalAddress.Substring(3, 1);
				}

				clsCommunication comm = new clsCommunication();
				comm.ConnType = 0;
				comm.PortNumber = int.Parse(portNumber);
				comm.BaundRate = 115200;
				comm.TimeOut = 60;
				transaction = new clsMessage();
				req.msgTyp = clsMessage.msgType.Sale;
				req.bankId = 1;
				req.terminalID = "";
				req.amount = price.ToString();
				req.printStr = 
					 "f8a4a2f8a120a2f7a8202020202020203aa2f7a820e1f8f7f191fea420858080202020202020203aedf29520fd91fa93f191fea42020888080203a20f191ec97f79020f820f1ecf7f191fea420878080202020203af9f7f291a820ada490f8e4";
				req.billID = "";
				req.paymentID = "";
				req.MultiAccEnable = false;
				req.POSSerialEnable = false;
				req.terminalID = "";
				req.amount = price.ToString();
				req.printStr =
					 "f8a4a2f8a120a2f7a8202020202020203aa2f7a820e1f8f7f191fea420858080202020202020203aedf29520fd91fa93f191fea42020888080203a20f191ec97f79020f820f1ecf7f191fea420878080202020203af9f7f291a820ada490f8e4";
				req.billID = "";
				req.paymentID = "";
				req.spServiceID = "";
				req.MultiAccEnable = false;

				req.MultiAccTableVer = false;
				req.MultiAccTableVerData = "";


				transaction.request = req;

				// A nonzero return from SendMessage means the request did not go out, so the
				// method returns before trying to receive.
				if (transaction.SendMessage(0) != 0)
				{
					res.Message = "خطا در ارسال اطلاعات ";
					res.OrderId = 0;
					res.Result = -1;
					res.TransactionNumber = "";
					return res;
				}

				// A zero return means a reply arrived, and its AppResponseCode decides success.
				if (transaction.ReceiveMessage(0) == 0)
				{
					if (transaction.response.AppResponseCode == "00")
					{
						res.Message = "دریافت با موفقیت انجام شد ";
						res.OrderId = orderId;
						res.Result = 0;
						res.TransactionNumber = transaction.response.SystemTraceNumber;
					}
					else
					{
						res.Message = GetMessage(transaction.response.AppResponseCode);
						res.OrderId = 0;
						res.Result = -1;
						res.TransactionNumber = "";
					}
				}
				else
				{
					res.Message = "دریافت انجام نشد ";
					res.OrderId = 0;
					res.Result = -1;
					res.TransactionNumber = "";
					return res;
				}
				return res;
			}
			catch (Exception ex)
			{
				// Replaces the default result and appends the exception message to the failure
				// text after a line break.
				res = new PaymentResult(0, -1, "خطایی در انجام تراکنش به وجود امده است" + "\r\n" + ex.Message, "");
				return res;
			}
		}

		/// <summary>
		/// Looks the code up in responseMessage: e.g. 06 returns the busy-line text, and an
		/// unlisted code returns the same text as 99.
		/// </summary>
		private string GetMessage(string code)
		{
			if (responseMessage.Keys.Contains(code))
			{
				return responseMessage[code];
			}
			return "خطای ناشناخنه";
		}

		public void CancelPayment()
		{
			throw new NotSupportedException();
		}
	}
}
