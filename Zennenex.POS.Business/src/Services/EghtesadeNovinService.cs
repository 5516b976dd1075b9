/*
 * Runs a card sale on a terminal through the PcPos library, over a serial port or over TCP port
 * 1362, with a timeout of 180. The field result is preset to a failure before each call. ParseResp
 * then reads the terminal's length-prefixed reply and overwrites the status, transaction number
 * and message from the response code. CancelPayment always throws NotSupportedException.
 */
using PcPos;
using System;
using System.Linq;
using Zennenex.POS.Model.BankPos;
using Zennenex.POS.Business.Interfaces;

namespace Zennenex.POS.Business.Services
{
    public class EghtesadeNovinService : IBankPosPaymentService
    {
        PaymentResult result;
        public void CancelPayment()
        {
            throw new NotSupportedException();
        }

        public PaymentResult DoPayment(int orderId, int price, string terminalAddress, string extraNeedCodes)
        {
            // This timeout failure is what the caller gets if the reply cannot be parsed. On a
            // parse failure ParseResp only sets Result, so this message stays.
            result = new PaymentResult(orderId, -1, "تراکنش در زمان مورد نظر برقرار نشد", "");
            PcPos.PcPos pcPos = new PcPos.PcPos(1, "", "", "", "", 0, "", "", 0, 0);

            pcPos.SendPacket.Amount = price.ToString();
            pcPos.TimeOut = 180;
            pcPos.SendPacket.ECRType = 1;

            if(terminalAddress.Contains("COM"))
            {
                pcPos.COMPort = terminalAddress;
                pcPos.ConnectionType = 2;
            }
            else
            {
                pcPos.IpAddress = terminalAddress;
                pcPos.Port = 1362;
                pcPos.ConnectionType = 1;
            }

            pcPos.SendRecv();
            ParseResp(pcPos.RecvString);

            return result;
        }

        private void ParseResp(string resp)
        {
            try
            {

                // A reply shorter than seven characters makes Substring throw, and the catch below
                // reports failure.
                if (resp.Substring(0, 7) != "@@PNA@@")
                {
                    result.Result = -1;
                    return;
                }
                int length = 0;
                int start = 7;
                string[] fieldName = { "Termial ID: ", "STAN: ", "RRN: ", "Batch No: ", "Response Type:", "Response Code: ", "Customer Card No:", "Transaction Date_Time: " };
                string rrn = "";
                // After the seven-character header come eight fields, each a two-digit decimal
                // length followed by that many characters. For example, with "@@PNA@@08ABCDEFGH…",
                // start goes 7 to 9, the value is ABCDEFGH, and start moves to 17.
                for (int i = 0; i < 8; i++)
                {
                    length = ushort.Parse(resp.Substring(start, 2));
                    start += 2;
                    // Field 2 holds the RRN, captured before field 5 so it can be attached on
                    // success.
                    if (i == 2)
                    {
                        rrn = resp.Substring(start, length);
                    }
                    // Field 5 is the response code. "00" is success with the RRN, "55" and "99"
                    // have their own messages, and anything else is a generic failure.
                    if (i == 5)
                    {
                        if (!string.IsNullOrEmpty(resp.Substring(start, length)) && resp.Substring(start, length) == "00")
                        {
                            result.Result = 0;
                            result.TransactionNumber = rrn;
                            result.Message = "تراکنش با موفقیت انجام شد";
                        }
                        else if (!string.IsNullOrEmpty(resp.Substring(start, length)) && resp.Substring(start, length) == "55")
                        {
                            result.Result = -1;
                            result.TransactionNumber = "";
                            result.Message = "رمز نامعتبر";
                        }
                        else if (!string.IsNullOrEmpty(resp.Substring(start, length)) && resp.Substring(start, length) == "99")
                        {
                            result.Result = -1;
                            result.TransactionNumber = "";
                            result.Message = "لغو عملیات به وسیله ی کاربر";
                        }
                        else
                        {
                            result.Result = -1;
                            result.TransactionNumber = "";
                            result.Message = "خطا در انجام تراکنش";
                        }
                    }
                    start += length;
                }
            }
            catch
            {
                // A bad length or a truncated reply ends up here. The status is set to -1, and any
                // message already set is kept.
                result.Result = -1;
            }
        }
    }
}
