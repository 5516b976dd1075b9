/*
 * Static helpers for the POS link. One keeps a running authorization counter inside an XML config
 * file. One maps two-character response codes to Persian or English text. The rest check and slice
 * raw POS frames. ValidateMessage checks a frame's length and type byte by MessageState, then its
 * trailing LRC; the Get readers copy fields at fixed offsets out of a frame as ASCII or BCD
 * strings. Only GetTerminalID(MessageState, byte[]) checks length, so a short frame makes the
 * other readers throw from Array.Copy.
 */
namespace Telbebex.Pc2Pos.Infrastructure
{
    #region Using

    using System;
    using System.Linq;
    using System.Text;
    using System.Diagnostics.CodeAnalysis;

    #endregion

    public class Common
    {
        /// <summary>
        /// Get AuthorizationId from Config File and increase it automatically
        /// </summary>
        /// <param name="_ConfigPathValue">path configuration of "Telbebex.Pc2Pos.dll.config" file </param>
        /// <param name="_AuthorizationId">old AuthorizationId value</param>
        /// <returns>new AuthorizationId value</returns>
        public static int GetAuthorizationId(string _ConfigPathValue, int _AuthorizationId)
        {
            // Starts at zero and ends as the value written back to the file.
            int _NewAuthorizationId = 0;
            try
            {
                string configFilepath = _ConfigPathValue;
                // Reads the whole file and reparses it on every call. Any I/O or XML error, or a
                // missing node or attribute, goes to the catch and leaves the input value as the
                // result.
                string xml = System.IO.File.ReadAllText(configFilepath);
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.LoadXml(xml);
                //Check authorizationid
                if (_AuthorizationId < 0 || _AuthorizationId >= 999999)
                    _NewAuthorizationId = 1;
                else
                    _NewAuthorizationId = int.Parse(doc.DocumentElement.ChildNodes[1].ChildNodes[1].Attributes[1].Value);
                // Increments first and writes the new value into the second attribute of the
                // second child of the root's second child. Example: stored 41 with input 5 reads
                // 41, writes and returns 42; input -1 or 999999 skips the read, writes and returns
                // 2.
                doc.DocumentElement.ChildNodes[1].ChildNodes[1].Attributes[1].Value = (_NewAuthorizationId += 1).ToString();

                xml = doc.OuterXml;
                // Writes the reserialized document back over the same path, so the counter
                // survives between calls and processes.
                System.IO.File.WriteAllText(configFilepath, xml);

                _AuthorizationId = _NewAuthorizationId;
            }
            catch (Exception ex)
            {
                // Failures are only logged, and the method still returns normally.
                global::Infrastructure.LogHelper.DebugLog.InfoFormat("Method : GetAuthorizationId Wrong Config File masg: \"{0}\"", Environment.NewLine, ex.InnerException);
            }
            // Postfix increment yields the value before incrementing. The result is therefore the
            // value assigned just above, or the untouched input after a failure, and the increment
            // only touches the local parameter.
            return _AuthorizationId++;
        }

        /// <summary>
        /// Returns fixed text for a two-character code: Persian when Language is Persian, English
        /// for any other language. Codes that match no case, and a null code, fall to the default
        /// Unknown Error text. Several codes share one message, e.g. 01 and 99 both mean POS
        /// Timeout.
        /// </summary>
        public static string GetResponseMessage(ClientLanguage Language, string responseCode, int _MinimumAmount)
        {
            switch (responseCode)
            {
                case "00": return (Language == ClientLanguage.Persian) ? @"پرداخت موفق" : @"Successful Transaction";
                case "01":
                case "99": return (Language == ClientLanguage.Persian) ? @"عدم دریافت پاسخ در زمان مناسب در کارتخوان" : @"POS Timeout";
                // Only this code uses _MinimumAmount; a minimum of 1000 gives Amount can not be
                // less than "1000".
                case "02": return (Language == ClientLanguage.Persian) ? string.Format(@"مبلغ تراکنش نمی تواند از ""{0}"" کوچکتر باشد", _MinimumAmount.ToString()) : string.Format(@"Amount can not be less than ""{0}""", _MinimumAmount.ToString());
                case "12": return (Language == ClientLanguage.Persian) ? @"تراکنش نامعتبر" : @"Invalid Transaction";
                case "13":
                case "79": return (Language == ClientLanguage.Persian) ? @"مبلغ نامعتبر" : @"Invalid Amount";
                case "20": return (Language == ClientLanguage.Persian) ? @"پاسخ نامعتبر" : @"Invalid Response";
                case "26": return (Language == ClientLanguage.Persian) ? @"خطا در تراکنش" : @"Transaction Error";
                case "28": return (Language == ClientLanguage.Persian) ? @"غیرقابل پرداخت" : @"Not Payable";
                case "30": return (Language == ClientLanguage.Persian) ? @"خطا در قالب اطلاعات" : @"Format Error";
                case "33": return (Language == ClientLanguage.Persian) ? @"تاریخ انقضای کارت سپری شده است" : @"Expired Card";
                case "34":
                case "43":
                case "63": return (Language == ClientLanguage.Persian) ? @"اخطار امنیتی" : @"Warning";
                case "38": return (Language == ClientLanguage.Persian) ? @"تعداد دفعات ورود رمز غلط بیش از حدمجاز است" : @"Pin Try Exceeded";
                case "51": return (Language == ClientLanguage.Persian) ? @"موجودی کافی نمی باشد" : @"Insufficient Funds";
                case "55": return (Language == ClientLanguage.Persian) ? @"رمز کارت نا معتبر است" : @"Incorrect Pin";
                case "57": return (Language == ClientLanguage.Persian) ? @"انجام تراکنش مربوطه توسط دارنده ی کارت مجاز نمی باشد" : @"Not Permitted By Card Holder";
                case "58": return (Language == ClientLanguage.Persian) ? @"انجام تراکنش مربوطه توسط پایانه ی انجام دهنده مجاز نمی باشد" : @"Not Permitted By Terminal";
                case "61": return (Language == ClientLanguage.Persian) ? @"مبلغ تراکنش بیش از حد مجاز می باشد" : @"Pay Amount Exceeds Withdraw";
                case "68": return (Language == ClientLanguage.Persian) ? @"عدم دریافت پاسخ در زمان مناسب" : @"Late Response";
                case "69": return (Language == ClientLanguage.Persian) ? @"تعداد دفعات ورود رمزغلط بیش از حدمجاز است" : @"Pin Try Exceeded";
                case "75": return (Language == ClientLanguage.Persian) ? @"تعداد دفعات ورود رمزغلط بیش از حدمجاز است" : @"Pin Try Exceeded";
                case "78": return (Language == ClientLanguage.Persian) ? @"کارت غیرفعال می  باشد" : @"CARD IS INACTIVE";
                case "80":
                case "84":
                case "91": return (Language == ClientLanguage.Persian) ? @"عدم پاسخ از سوی صادرکننده ی کارت" : @"Issuer Is Down";
                case "92": return (Language == ClientLanguage.Persian) ? @"مبالغ متفاوت" : @"Different Amounts";
                case "97": return (Language == ClientLanguage.Persian) ? @"عدم ارتباط با مرکز" : @"No Connection";
                case "98": return (Language == ClientLanguage.Persian) ? @"لغو عملیات توسط کاربر" : @"Canceled By User";
                default: return (Language == ClientLanguage.Persian) ? @"خطای نامشخص" : @"Unknown Error";
            }
        }

        /// <summary>
        /// Checks a raw frame against the expected state in three passes: length, then type byte,
        /// then LRC. Single-byte control frames return from the second switch and never reach the
        /// LRC check.
        /// </summary>
        public static bool ValidateMessage(MessageState state, byte[] rawMsg)
        {
            switch (state)
            {
                case MessageState.Msg0x92:
                case MessageState.Msg0x91:
                case MessageState.Msg0x89:
                    // Data frames need more than three bytes so that index 3, the type byte,
                    // exists; a 3-byte frame is rejected here.
                    if (rawMsg.Length - 3 <= 0)
                        return false;
                    break;
            }
            switch (state)
            {
                case MessageState.MsgNak:
                case MessageState.MsgEOT:
                case MessageState.MsgAck:
                    // ACK, EOT and NAK frames must be exactly one byte.
                    if (rawMsg.Length != 1)
                        return false;
                    break;
            }
            switch (state)
            {
                case MessageState.MsgAck:
                    if (rawMsg[0] != 0x06)
                        return false;
                    return true;

                case MessageState.MsgEOT:
                    if (rawMsg[0] != 0x04)
                        return false;
                    return true;

                case MessageState.MsgNak:
                    if (rawMsg[0] != 0x15)
                        return false;
                    return true;

                case MessageState.Msg0x89:
                    // Data frames carry their type code at index 3, e.g. 0x89 for Msg0x89.
                    if (rawMsg[3] != 0x89)
                        return false;
                    break;

                case MessageState.Msg0x91:
                    if (rawMsg[3] != 0x91)
                        return false;
                    break;

                case MessageState.Msg0x92:
                    if (rawMsg[3] != 0x92)
                        return false;
                    break;
            }


            // Drops the first and last bytes and computes the LRC of the rest with Utility.GetLRC.
            // A 10-byte frame hashes bytes 1 to 8 and compares the result with byte 9.
            byte[] msgData = new byte[rawMsg.Length - 2];
            Array.Copy(rawMsg, 1, msgData, 0, rawMsg.Length - 2);

            byte recLRC = 0x00;

            byte myLRC = 0x00;
            recLRC = rawMsg[rawMsg.Length - 1];
            myLRC = global::Infrastructure.Utility.GetLRC(msgData);
            return myLRC == recLRC;

        }

        /// <summary>
        /// Reads the two ASCII bytes at offsets 5 and 6, such as "00", which GetResponseMessage
        /// maps to success.
        /// </summary>
        public static string GetResponseCode(byte[] msg)
        {
            string value = string.Empty;
            byte[] b2 = new byte[2];
            Array.Copy(msg, 5, b2, 0, 2);
            value = new ASCIIEncoding().GetString(b2);
            return value;
        }

        /// <summary>
        /// Decodes the three bytes at offsets 82 to 84 with Utility.BCDToString2.
        /// </summary>
        public static string GetSerialId(byte[] msg)
        {
            string value = string.Empty;
            byte[] b6 = new byte[3];
            Array.Copy(msg, 82, b6, 0, 3);
            value = global::Infrastructure.Utility.BCDToString2(b6, 0, 6, true);
            return value;
        }

        /// <summary>
        /// Reads the eight ASCII bytes at offsets 71 to 78; this overload does not check the frame
        /// length.
        /// </summary>
        public static string GetTerminalID(byte[] msg)
        {
            string value = string.Empty;
            byte[] b8 = new byte[8];
            Array.Copy(msg, 71, b8, 0, 8);
            value = new ASCIIEncoding().GetString(b8);
            return value;
        }

        /// <summary>
        /// Decodes the eight bytes at offsets 33 to 40 with BCDToString2 and strips leading zeros,
        /// so decoded text made only of zeros becomes an empty string.
        /// </summary>
        public static string GetAuthAmount(byte[] msg)
        {
            string value = string.Empty;
            byte[] b8 = new byte[8];
            Array.Copy(msg, 33, b8, 0, 8);
            value = global::Infrastructure.Utility.BCDToString2(b8, 0, 16, true).TrimStart('0');
            return value;
        }

        /// <summary>
        /// Reads the six ASCII bytes at offsets 27 to 32.
        /// </summary>
        public static string GetTraceNumber(byte[] msg)
        {
            string value = string.Empty;
            byte[] b6 = new byte[6];
            Array.Copy(msg, 27, b6, 0, 6);
            value = new ASCIIEncoding().GetString(b6);
            return value;
        }

        /// <summary>
        /// The 20-byte PAN field sits at offset 4 in 0x89 frames and at offset 51 in 0x92 frames;
        /// any other state leaves it empty and returns an empty string.
        /// </summary>
        public static string GetPAN(MessageState messageState, byte[] msg)
        {
            string returnPAN = string.Empty;
            string panField = string.Empty;
            byte[] b20 = new byte[20];
            switch (messageState)
            {
                case MessageState.Msg0x89:
                    Array.Copy(msg, 4, b20, 0, 20);
                    panField = new ASCIIEncoding().GetString(b20);
                    break;
                case MessageState.Msg0x92:
                    Array.Copy(msg, 51, b20, 0, 20);
                    panField = new ASCIIEncoding().GetString(b20);
                    break;
            }
            // Keeps only the leading run of digits and stops at the first non-digit. For example,
            // "1234567890123456" followed by padding yields those 16 digits.
            for (int i = 0; i < panField.Length; i++)
            {
                if (Char.IsDigit(panField[i]))
                    returnPAN += panField[i];
                else
                    break;
            }
            return returnPAN;
        }

        /// <summary>
        /// Used for 0x89 frames, which keep the terminal id in the eight ASCII bytes at offsets 34
        /// to 41.
        /// </summary>
        public static string GetTerminalID(MessageState messageState, byte[] msg)
        {
            string value = string.Empty;
            byte[] msgTerminalID = new byte[8];
            // 42 bytes are needed to reach offset 41. Shorter frames, and states other than
            // Msg0x89, give an empty string.
            if (msg.Length < 42)
                return "";
            switch (messageState)
            {
                case MessageState.Msg0x89:
                    Array.Copy(msg, 34, msgTerminalID, 0, 8);
                    value = new ASCIIEncoding().GetString(msgTerminalID);
                    break;
            }
            return value;
        }
    }
}
