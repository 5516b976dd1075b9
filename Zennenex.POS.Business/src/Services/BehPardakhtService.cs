/*
 * Sends a sale request to a bank card terminal over TCP port 1024 and turns the JSON reply into a
 * PaymentResult. DoPayment builds and writes the request and waits up to three minutes for a
 * single reply. ParseJson then reads ReturnCode, SerialTransaction and ReasonCode, and
 * ParseMessage maps these codes to a Persian message. On success the result carries the order id,
 * status 0 and the serial transaction. Every failure, including thrown exceptions, carries order
 * id 0 and status -1. CancelPayment always throws.
 */
using Newtonsoft.Json;
using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Model.BankPos;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Zennenex.POS.Business.Services
{
    public class BehPardakhtService : IBankPosPaymentService
    {


        /// <summary>
        /// This is an explicit interface implementation, so it can only be called through an
        /// IBankPosPaymentService reference.
        /// </summary>
        PaymentResult IBankPosPaymentService.DoPayment(int orderId, int price, string terminalAddress, string extraNeedCodes)
        {
            TcpClient client = null;
            try
            {
                System.Net.ServicePointManager.Expect100Continue = false;
                Byte[] buffer = new Byte[10025];
                // This constructor connects right away. An unreachable host throws, and the catch
                // below turns that into a failed PaymentResult.
                client = new TcpClient(terminalAddress, ushort.Parse("1024"));

                if (!client.Connected)
                    return new Model.BankPos.PaymentResult(0, -1, " خطا در هنگام برقراری ارتباط با پورت 1024", "");

                NetworkStream stream = client.GetStream();
                // For a price of 5000, the request is {"ServiceCode" :"1","Amount":"5000"}, sent
                // as ASCII.
                string messageToSend = "{\"ServiceCode\" :\"" + "1" + "\"";
                messageToSend += ",\"Amount\":\"" + price.ToString() + "\"";
                messageToSend += "}";
                Byte[] data = System.Text.Encoding.ASCII.GetBytes(messageToSend);

                // Send the message to the connected TcpServer. 
                stream.Write(data, 0, data.Length);
                // 180000 ms is three minutes. A read that times out throws, and the exception's
                // message is returned through the catch.
                stream.ReadTimeout = int.Parse("180000");

                // Read the first batch of the TcpServer response bytes.
                stream.Read(buffer, 0, buffer.Length);
                // Only one Read is decoded, so the reply must arrive in one chunk of at most 10025
                // bytes.
                string jsonResponse = System.Text.Encoding.UTF8.GetString(buffer);
                // The reply must be a flat JSON object whose values are strings. Any other shape
                // throws here and becomes a failed result.
                var values = JsonConvert.DeserializeObject<Dictionary<string, string>>(jsonResponse);
                PaymentResult result = ParseJson(values, orderId);
                client.Close();
                return result;
            }
            catch (Exception ex)
            {
                // The nested try means a failing Close still returns a result, carrying the newer
                // exception's message.
                try
                {
                    if (client != null)
                        client.Close();
                    return new Model.BankPos.PaymentResult(0, -1, ex.Message, "");
                }
                catch (Exception exc)
                {
                    return new Model.BankPos.PaymentResult(0, -1, exc.Message, "");
                }

            }
        }

        private PaymentResult ParseJson(Dictionary<string, string> values, int OrderId)
        {
            // The dictionary indexer throws when a key is missing. That exception travels up to
            // DoPayment's catch, which reports the missing-key message.
            string code = values["ReturnCode"];
            string sth = values["SerialTransaction"];
            string reasonCode = values["ReasonCode"];


            // The combined test is true only for a null or empty ReturnCode, which gives a generic
            // failure without calling ParseMessage.
            if (string.IsNullOrEmpty(code) && string.IsNullOrWhiteSpace(code))
                return new PaymentResult(0, -1, "خطایی در هنگام انجام تراکنش اتفاق افتاد", "");

            string message = ParseMessage(code, reasonCode);

            // Only "100" counts as success. Every other code, even one with a specific message,
            // returns status -1 with no serial number.
            if (code == "100")
            {
                return new PaymentResult(OrderId, 0, message, sth);
            }
            else
            {
                return new PaymentResult(0, -1, message, "");
            }

        }

        private string ParseMessage(string code, string reasonCode)
        {
            switch (code)
            {
                case "100":
                    return "فرآیند ارسال و دریافت اطلاعات با موفقیت انجام شد";

                case "101":
                    return "سایز پیام دریافتی از پوز نامعتبر است";

                case "102":
                    return "پیام دریافتی از پی سی نامعتبر است";

                case "103":
                    return "نوع تراکنش دریافتی از پوز در پاسخ نامعتبر است";

                case "104":
                    return "مبلغ وارد شده یا مبلغ دریافتی از پوز در پاسخ نامعتبر است";

                case "105":
                    return "شناسه پرداخت وارد شده نامعتبر است";

                case "106":
                case "107":
                    return "timeout خطای";

                case "108":
                    return "پاسخی از سرور دریافت نشد";

                // Code 109 is the one case refined by ReasonCode, with separate messages for 51,
                // 55 and 79. Any other reason code falls through to the generic text.
                case "109":
                    if (reasonCode == "51")
                        return "موجودی حساب کافي نیست";
                    else if (reasonCode == "55")
                        return "رمز نادرست است";
                    else if (reasonCode == "79")
                        return "کارت غیر فعال است";
                    return "خطایی در هنگام انجام تراکنش اتفاق افتاد";

                case "110":
                    return "خطای پرینتر";

                case "111":
                    return "خطای ارتباط";

                case "112":
                    return "خطا در ارسال تسویه ریورسال یا ایجاد تراکنش";

                case "113":
                    return "نام پورت سریال وارد شده نامعتبر است";

                case "114":
                    return "لغو عملیات توسط کاربر";

                case "124":
                    return "کارت روی پوز کشیده نشده است";
            }

            // Reached for any code not listed above, for example "115".
            return "خطایی در هنگام انجام تراکنش اتفاق افتاده است";
        }

        public void CancelPayment()
        {
            throw new NotSupportedException("کنسل کردن تراکنش توسط این دستگاه پشتیبانی نمی شود.");
        }
    }
}
