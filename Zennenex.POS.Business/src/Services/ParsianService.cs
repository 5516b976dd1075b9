/*
 * Sends a sale to a PCPOS terminal over serial or TCP and waits for its GetResponse event, which
 * fills the result field that DoPayment returns. The handler is attached just before sending and
 * detached after the wait. The terminateProcess flag links the two: the handler sets it, and the
 * waiting loop stops on it or after 25 seconds.
 */
using Intek.PcPosLibrary;
using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Model.BankPos;
using Zennenex.Utility;
using System;
using System.Linq;
using System.Reflection;

namespace Zennenex.POS.Business.Services
{
	internal class ParsianService : IBankPosPaymentService
	{
		private PaymentResult result;
		private int _orderId;
		private bool terminateProcess;
		private PCPOS pcpos;

		public ParsianService()
		{
			pcpos = new PCPOS();
		}

		public PaymentResult DoPayment(int orderId, int price, string terminalAddress, string extraNeedCodes)
		{
			var isComConnection = terminalAddress.Contains("COM");
			_orderId = orderId;

			terminateProcess = false;

			// Reset on every call, so a reply that never arrives returns this timeout failure with
			// order id 0.
			result = new PaymentResult(0, -1, "تراکنش در زمان مورد نظر برقرار نشد", "");

			pcpos.Amount = price.ToString();

			// An address containing COM is used whole as the serial port name. Otherwise only the
			// text before the first semicolon is the IP, and the port is 1362.
			if (isComConnection)
			{
				pcpos.ConnectionType = PCPOS.cnType.pcSerial;
				pcpos.ComPort = terminalAddress;
			}
			else
			{
				var terminals = terminalAddress.Split(';');
				pcpos.ConnectionType = PCPOS.cnType.pcTCP;
				pcpos.Ip = terminals[0];
				pcpos.Port = 1362;
			}

			try
			{
				pcpos.GetResponse += ResponseReady;
				pcpos.send_transaction();
				var currentUTC = DateTime.Now;
				// Loops without sleeping until ResponseReady sets terminateProcess or 25 seconds
				// have passed since the send.
				while (!terminateProcess)
				{
					if ((DateTime.Now - currentUTC).TotalSeconds > 25)
						break;
				}
			}
			catch (Exception ex)
			{
			    Zennenex.Utility.LogManager.Logger.SaveError(ex, MethodBase.GetCurrentMethod());
				result.OrderId = _orderId;
				result.Message = "تراکنش در زمان مورد نظر برقرار نشد";
				result.Result = -1;
			}

			pcpos.GetResponse -= ResponseReady;

			return result;
		}

		/// <summary>
		/// The first parsed line is the response code. 00 gives success and anything else gives -1,
		/// and PersianMessage turns the code into text. A line starting with "RN =" supplies the
		/// transaction number, e.g. "RN =123" yields "123".
		/// </summary>
		private void ResponseReady(string raw_response)
		{
			var lines = pcpos.Response.GetParsedResp(raw_response).Split('\r', '\n');
			result.OrderId = _orderId;
			result.Message = PersianMessage((lines != null && lines.Count() > 0) ? lines.First() : "");
			result.TransactionNumber = (lines.FirstOrDefault(s => s.StartsWith("RN =")) ?? "").Replace("RN =", "");

			if (lines != null && lines.Count() > 0)
				if (lines.First() == "00")
					result.Result = 0;
				else
					result.Result = -1;
			else
				result.Result = -1;

			terminateProcess = true;
		}

		public void CancelPayment()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Codes not in the list, including an empty first line, return the generic unknown-error
		/// text.
		/// </summary>
		private string PersianMessage(string code)
		{
			switch (code)
			{
				case "12":
					return "تراکنش نامعتبر است";
				case "50":
					return "عدم برقراری ارتباط با مرکز";
				case "51":
					return "موجودی کافی نمی باشد";
				case "54":
					return "تاریخ انقضای کارت سپری شده است";
				case "55":
					return "رمز کارت اشتباه است";
				case "56":
					return "کارت نامعتبر است";
				case "58":
					return "پایانه غیر مجاز است";
				case "61":
					return "مبلغ تراکنش بیش از حد مجاز می باشد";
				case "65":
					return "تعداد دفعات ورود رمز غلط بیش از حد مجاز است";
				case "99":
					return "لغو درخواست";
				default:
					return "خطای ناشناس";
			}
		}
	}
}
