/*
 * Parses and validates the fixed-layout byte frames a POS device sends, maps device response codes
 * to Persian or English text, and keeps a running authorization counter in a config file on disk.
 * PosClient calls ValidateMessage first and then reads fields with the Get* helpers at fixed byte
 * offsets, so each helper relies on the length check done for its state. Each field reader catches
 * its own exceptions, logs them and returns an empty string, so a short or malformed frame shows
 * up as empty fields rather than as an exception. GetInitialConfigFile supplies default file
 * content containing the AuthorizationId entry that GetAuthorizationId rewrites.
 */
using System;
using System.Linq;
using System.IO;
using System.Text;
using System.Diagnostics;
using Infrastructure;

namespace Telbebex.Pc2Pos.Infrastructure
{
    /// <summary>
    /// Static helpers with no fields; apart from logging, the only side effect is the file rewrite
    /// in GetAuthorizationId.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// Computes the next authorization id as authorizationId + 1 and writes it, zero-padded to
        /// six digits, into the value attribute of the first &lt;add key="AuthorizationId" ...&gt;
        /// element of the file at configFilePath. For input 41 it writes value="000042" and returns
        /// 42. PadLeft never truncates, so a value above 999999 is written with more than six
        /// digits. On any failure the argument is returned unchanged.
        /// </summary>
        public static Int32 GetAuthorizationId(string configFilePath , Int32 authorizationId)
        {
            try
            {
                LogHelper.DebugLog.InfoFormat("Method : GetAuthorizationId call , authorizationId:{0}" , authorizationId);
                // The increment works on a local copy, so the catch can still hand back the
                // untouched argument.
                int currValue = authorizationId;
                currValue++;
                LogHelper.DebugLog.InfoFormat("Method : GetAuthorizationId currValue :{0}", currValue);
                FileInfo file = new FileInfo(configFilePath);
                LogHelper.DebugLog.InfoFormat("file : {0}", file);
                // Reads the whole file as UTF-8 text; a missing or locked file throws here and
                // ends in the catch.
                string fileContent = System.IO.File.ReadAllText(file.FullName , Encoding.UTF8);
                // The lazy (.+?) needs at least one character, so an empty value="" attribute is
                // not matched; the element is then written back unchanged, yet the method still
                // returns the incremented id.
                string valuePattern = @"value=""(.+?)""";
                // Finds the element by matching lazily up to its first '>', then replaces only the
                // value attribute inside that match, so the key and the spacing stay as they were.
                string newAttValue = System.Text.RegularExpressions.Regex.Replace(System.Text.RegularExpressions.Regex.Match(fileContent, "<add key=\"AuthorizationId\".+?>").Value, valuePattern,
                             "value=\"" + currValue.ToString().PadLeft(6, '0') + "\"");
                // Substitutes the edited element back as plain text, so every identical occurrence
                // of that element text is replaced. When no AuthorizationId element exists, the
                // match is empty and string.Replace rejects an empty search string; the catch then
                // returns the original id.
                fileContent = fileContent.Replace(System.Text.RegularExpressions.Regex.Match(fileContent, "<add key=\"AuthorizationId\".+?>").Value,
                    newAttValue);
                // Writes the complete rewritten file to the debug log on every call.
                LogHelper.DebugLog.InfoFormat("fileContent : {0}", fileContent);
                // Overwrites the whole file, so the number returned below is the one now stored.
                System.IO.File.WriteAllText(file.FullName, fileContent, Encoding.UTF8);
                return currValue;
            }
            catch (Exception ex)
            {
                // Reached on a read, match or write failure; the incremented value is discarded.
                LogHelper.ErrorLog.ErrorFormat("Exception : {0}", ex.InnerException);
                return authorizationId;
            }
        }

        /// <summary>
        /// Returns default contents for the library's config file. The appSettings section holds
        /// MinimumAmount 1000 and AuthorizationId 000001. The log4net section defines DebugLogger,
        /// TxnLogger and ErrorLogger, each bound to its own rolling file under the relative folder
        /// "Log [TELBEBEX (PC to POS)]". The debug and transaction files roll by date. The error
        /// file rolls by size at 800KB, keeps no backups and uses minimal locking.
        /// </summary>
        public static string GetInitialConfigFile()
        {
            // The parts are joined without line breaks, so the result is one long line of XML; the
            // log4net section is read through the handler declared in configSections.
            var strContent = "<?xml version=\"1.0\"?>" +
                          "  <configuration>" +
                            "    <configSections>" +
                              "      <section name=\"log4net\" type=\"log4net.Config.Log4NetConfigurationSectionHandler, log4net\" />" +
                            "    </configSections>" +
                            "    <appSettings>" +
                              "      <add key=\"MinimumAmount\" value=\"1000\" />" +
                              "      <add key=\"AuthorizationId\" value=\"000001\"/>" +
                            "    </appSettings>" +
                            "    <log4net>" +
                              "      <appender name=\"DebugAppender\" type=\"log4net.Appender.RollingFileAppender\">" +
                                "        <file value=\"Log [TELBEBEX (PC to POS)]\\Debug.log\" />" +
                                "        <appendToFile value=\"true\" />" +
                                "        <rollingStyle value=\"Date\"/>" +
                                "        <maximumFileSize value=\"40000KB\" />" +
                               "       <maxSizeRollBackups value=\"2\" />" +
                                "        <staticLogFileName value=\"true\"/>" +
                               "       <encoding value=\"utf-8\"/>" +
                                "        <layout type=\"log4net.Layout.PatternLayout\">" +
                                  "          <conversionPattern value=\"[%date]%newline%message%newline%newline\" />" +
                                "        </layout>" +
                              "      </appender>" +
                              "      <logger name=\"DebugLogger\">" +
                                "        <level value=\"DEBUG\" />" +
                                "        <appender-ref ref=\"DebugAppender\" />" +
                              "      </logger>" +
                              "      <appender name=\"TxnAppender\" type=\"log4net.Appender.RollingFileAppender\">" +
                                "        <file value=\"Log [TELBEBEX (PC to POS)]\\Txn.log\" />" +
                                "        <appendToFile value=\"true\" />" +
                                "        <rollingStyle value=\"Date\"/>" +
                                "        <maximumFileSize value=\"40000KB\" />" +
                                "        <maxSizeRollBackups value=\"2\" />" +
                                "        <staticLogFileName value=\"true\"/>" +
                                "        <encoding value=\"utf-8\"/>" +
                                "        <layout type=\"log4net.Layout.PatternLayout\">" +
                                  "          <conversionPattern value=\"[%date] %newline%message%newline%newline\" />" +
                                "        </layout>" +
                              "      </appender>" +
                              "      <logger name=\"TxnLogger\">" +
                                "        <level value=\"DEBUG\" />" +
                                "        <appender-ref ref=\"TxnAppender\" />" +
                              "      </logger>" +
                              "      <appender name=\"ErrorAppender\" type=\"log4net.Appender.RollingFileAppender\">" +
                                "        <file value=\"Log [TELBEBEX (PC to POS)]\\Error.log\" />" +
                                "        <lockingModel type=\"log4net.Appender.FileAppender+MinimalLock\" />" +
                                "        <appendToFile value=\"true\" />" +
                                "        <encoding value=\"utf-8\" />" +
                                "        <maxSizeRollBackups value=\"0\" />" +
                                "        <maximumFileSize value=\"800KB\" />" +
                                "        <rollingStyle value=\"Size\" />" +
                                "        <staticLogFileName value=\"true\" />" +
                                 "       <layout type=\"log4net.Layout.PatternLayout\">" +
                                  "          <conversionPattern value=\"[%date]  %newline%message%newline\" />" +
                                "        </layout>" +
                              "      </appender>" +
                              "      <logger name=\"ErrorLogger\">" +
                                "        <level value=\"DEBUG\" />" +
                                "       <appender-ref ref=\"ErrorAppender\" />" +
                              "      </logger>" +
                            "    </log4net>" +
                          "  </configuration> ";

            return strContent;
        }

        #region Message Manipulation Logic
        /// <summary>
        /// Gets PAN string in Msg0x89 or Msg0x92
        /// </summary>
        /// <param name="state"></param>
        /// <param name="rawMessage"></param>
        /// <returns></returns>
        public static string GetPAN(MessageState state, byte[] rawMessage)
        {
            string pan;

            try
            {
                // For a card frame, the PAN is the first run of digits that follows an '=' inside
                // the 37 bytes starting at offset 8. For example, the text "ab=1234567890123456cd"
                // gives "1234567890123456". No match gives an empty string, which PosClient then
                // rejects as shorter than 16 digits. Every other state reads 19 bytes at offset 16
                // and removes only double-quote characters.
                if (state == MessageState.Msg0x89)
                    pan = System.Text.RegularExpressions.Regex.Match(
                        Utility.AsciiStr(new ArraySegment<byte>(rawMessage, 8, 37).ToArray()),
                        "=(?<pan>\\d+)")
                        .Groups["pan"].Value;
                else
                    pan = Utility.AsciiStr(new ArraySegment<byte>(rawMessage, 16, 19).ToArray()).Replace("\"", string.Empty);

                // The value is returned as text; its length is the only check callers make on it.
                return pan;
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog.ErrorFormat("Exception : {0}", ex.InnerException);
                // ArraySegment throws when the frame is shorter than offset plus count; the empty
                // result then fails the caller's 16-character check.
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets TerminalID string in Msg0x89 or Msg0x92
        /// </summary>
        /// <param name="state"></param>
        /// <param name="rawMessage"></param>
        /// <returns></returns>
        public static string GetTerminalID(MessageState state, byte[] rawMessage)
        {
            try
            {
                string terminalID;

                // For a card frame, the terminal id is the 8 bytes at offset 61. They are turned
                // into hex text by Utility.hexString, parsed as a base-16 integer by
                // Function.HexToDec and printed in decimal.
                if (state == MessageState.Msg0x89)
                    terminalID = Function.HexToDec(Utility.hexString(new ArraySegment<byte>(rawMessage, 61, 8).ToArray())).ToString();
                else
                    terminalID = Encoding.ASCII.GetString(new ArraySegment<byte>(rawMessage, 113, 8).ToArray(), 0, 8).TrimStart(new char[] { '0', '0' });

                return terminalID;
            }
            catch  (Exception ex)
            {

                LogHelper.ErrorLog.ErrorFormat("Exception : \"{0}\"" , ex.InnerException);
                // On failure the caller stores an empty terminal id in the transaction.
                return string.Empty;
            }
         
        }

        /// <summary>
        /// Gets TerminalID string in Msg0x92
        /// </summary>
        /// <param name="rawMessage"></param>
        /// <returns></returns>
        public static string GetTerminalID(byte[] rawMessage)
        {
            // Shorthand used for the result frame; it always reads the ASCII field at offset 113.
            return GetTerminalID(MessageState.Msg0x92, rawMessage);
        }

        /// <summary>
        /// Gets authorization amount in Msg0x92
        /// </summary>
        /// <param name="rawMessage"></param>
        /// <returns></returns>
        public static string GetAuthAmount(byte[] rawMessage)
        {
            try
            {
                string authAmount;

                // Reads 12 ASCII characters starting at offset 8 of the result frame.
                authAmount = Encoding.ASCII.GetString(new ArraySegment<byte>(rawMessage, 8, 12).ToArray(), 0, 12);
                // TrimStart removes every leading '2' or '0' character in any mix, so
                // "000000150000" becomes "150000". PosClient compares this trimmed text, as a
                // string, with the requested total, so the two match only when both are written
                // the same way.
                authAmount = authAmount.TrimStart(new char[] { '2', '0' });
                return authAmount;
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog.ErrorFormat("Exception : \"{0}\"", ex.InnerException);
                // An empty result makes PosClient skip the paid-versus-requested comparison.
                return string.Empty;
            }

        }

     

        /// <summary>
        /// Maps a device response code to a fixed description in the chosen language. It compares
        /// the code by exact, case-sensitive string equality against each listed code in turn and
        /// stops at the first match. Codes are two characters and some mix letters and digits, such
        /// as "M3", "Q6", "U5" and "H1", so they are only compared as text and never parsed.
        /// </summary>
        public static string GetResponseMessage(ClientLanguage Language, string responseCode, int _MinimumAmount)
        {
            // The comparisons themselves do not throw; the catch only guards the lookup as a
            // whole.
            try
            {
                // Some codes share wording, such as the English texts for "78" and "79", so a
                // caller that must tell such codes apart has to use the code, not the text.
                string responseMessage;

                // Each code branch is an if whose inner if/else picks Persian or English. The next
                // outer else binds to the code test only because the inner if already has its own
                // else, so any new branch must keep both language arms.
                if (responseCode == "96")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "خطای دستگاه";
                    else
                        responseMessage = "POS device error";
                else if (responseCode == "98")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "انصراف کاربر";
                    else
                        responseMessage = "User Cancel";
                else if (responseCode == "01")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "کد پیگیری اشتباه است";
                    else
                        responseMessage = "Wrong Authorization Id";
                else if (responseCode == "02")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "مبلغ دریافتی اشتباه است";
                    else
                        responseMessage = "Wrong Charge Amount";
                else if (responseCode == "03")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "پایانه کارتخوان فعال نیست";
                    else
                        responseMessage = "Pos device is not active";
                else if (responseCode == "00")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "تراکنش موفقیت آمیز بود";
                    else
                        responseMessage = "Transaction was successful";
                else if (responseCode == "17")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "تراکنش توسط مشتری لغو شده";
                    else
                        responseMessage = "Transaction canceled by cardholder";
                else if (responseCode == "30")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "فرمت پیام اشتباه است";
                    else
                        responseMessage = "Wrong Message Format";
                else if (responseCode == "55")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "رمز اشتباه است";
                    else
                        responseMessage = "Wrong Password";
                else if (responseCode == "57")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "مجاز به استفاده با این کارت نیستید";
                    else
                        responseMessage = "You’re not permitted to use this card";
                else if (responseCode == "61")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "برداشت بیشتر ازسقف مجاز";
                    else
                        responseMessage = "Amount Exceeds The Maximum";
                else if (responseCode == "62")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "کارت محدود شده است";
                    else
                        responseMessage = "Bank Card is Blocked";
                else if (responseCode == "06")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "ارتباط با شبکه بانکی نامعتبر است";
                    else
                        responseMessage = "Bank Network is Invalid";
                else if (responseCode == "M3")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "حساب مقصد در بانک وجود ندارد";
                    else
                        responseMessage = "Account Destination is invalid";
                else if (responseCode == "58")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "تراکنش مربوط به پایانه فروشگاهی نرم افزاری نمیباشد";
                    else
                        responseMessage = "Transaction is not related to software pos";
                else if (responseCode == "Q6")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "بازخوانی اطلاعات تراکنش با مشکل مواجه شد";
                    else
                        responseMessage = "Refetching Transaction Info Problems. ";
                else if (responseCode == "QQ")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "برداشت بیشتر از حد مجاز وجود ندارد";
                    else
                        responseMessage = "Withdrawal Permission. ";
                else if (responseCode == "Q4")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "ویرایش مبلغ تسویه با مشکل مواجه شد";
                    else
                        responseMessage = "Error Modifying Withdrawal Amount";
                else if (responseCode == "O4")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "رمز کوتاه است";
                    else
                        responseMessage = "Password is Short";
                else if (responseCode == "Q5")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "حداقل زمان بین دو تراکنش رعایت نشده";
                    else
                        responseMessage = "Fillup Time Requirement Min Time BETN TXN ";
                else if (responseCode == "Q3")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "حسابهای سهم بندی با خطا مواجه شده اند ";
                    else
                        responseMessage = "Error Fetching Withdrawal Acounts";

                else if (responseCode == "38")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "تعداد دفعات ورود رمز از حد مجاز گذشته است";
                    else
                        responseMessage = "Tries Limit Exceeded PIN";
                else if (responseCode == "U5")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "چاپ مجدد تراکنش درحال انجام است صبر کنید";
                    else
                        responseMessage = "Reprint Txn Is Running. Please Wait";
                else if (responseCode == "75")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "تعداد دفعات ورود رمز از حد مجاز گذشته است";
                    else
                        responseMessage = "Tries Limit Exceeded";
                else if (responseCode == "U4")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "رسید معرف برای چاپ وجود ندارد";
                    else
                        responseMessage = "Original Txn for Reprint Not Found";
                else if (responseCode == "59")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "شماره تراکنش دریافتی تکراری است";
                    else
                        responseMessage = "Transaction Number has been duplicated";
                else if (responseCode == "33")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "مبلغ خرید با نوع و مبلغ مالکیت سازگار نمی باشد";
                    else
                        responseMessage = "Card is not owned";
                else if (responseCode == "63")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "مبلغ سند اشتباه است";
                    else
                        responseMessage = "Wrong Fallow Amount";
                else if (responseCode == "07")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "استفاده از کارت موقتا ممنوع است";
                    else
                        responseMessage = "Use of card is prohibited for a while";
                else if (responseCode == "18")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "خطا در تراکنش";
                    else
                        responseMessage = "Transaction Error";
                else if (responseCode == "O6")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "لطفا رمز جدید را مجددا تکرار فرمایید";
                    else
                        responseMessage = "New PIN Verify Error";
                else if (responseCode == "O3")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "عدم درج زدن کلیددایره";
                    else
                        responseMessage = "OK Key is Disabled";
                else if (responseCode == "O8")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "خطا در دریافت اطلاعات از بانک";
                    else
                        responseMessage = "Bank Info Fetch Error";
                else if (responseCode == "52")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "قادر به ارائه خدمت به خاطر انتخاب اشتباه کاربر";
                    else
                        responseMessage = "Invalid Source account type";
                else if (responseCode == "92")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "مبلغ پرداخت شده با درخواست خطای دستگاه";
                    else
                        responseMessage = "Paid charge Amount is not Equal Requested Amount";
                else if (responseCode == "O9")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "خطای دستگاه کارتخوان";
                    else
                        responseMessage = "POS Device Error";
                else if (responseCode == "H1")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "خطای داخلی بانک";
                    else
                        responseMessage = "Internal Error";
                else if (responseCode == "05")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "عدم انجام تراکنش";
                    else
                        responseMessage = "Transaction is not Done";
                else if (responseCode == "10")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "موجودی حسابهای سهیم کافی نیست";
                    else
                        responseMessage = "Inefficient Share Account Balance";
                else if (responseCode == "12")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "کلید پذیرنده فروشگاهی در حالت لغو می باشد";
                    else
                        responseMessage = "Terminal id disabled";
                else if (responseCode == "13")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "کلید پایانه فروشگاهی در حالت لغو می باشد";
                    else
                        responseMessage = "Terminal id Inactive";
                else if (responseCode == "14")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "تراکنش خرید با تنظیمات کارت خودرو سازگاری ندارد";
                    else
                        responseMessage = "Transaction Has No Compactibility to Vehicle Card";
                else if (responseCode == "15")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "کارت بازار مجاز به استفاده در این پایانه فروشگاهی نمی باشد";
                    else
                        responseMessage = "Not Permitted To Use This Terminal";
                else if (responseCode == "21")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "تراکنش یافت نشد";
                    else
                        responseMessage = "Txn Not Found";
                else if (responseCode == "23")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "کارت معتبر نمی باشد";
                    else
                        responseMessage = "Card is not valid";
                else if (responseCode == "25")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "عدم دسترسی به مبدا پیام";
                    else
                        responseMessage = "Unable to locate record";
                else if (responseCode == "31")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "شماره شناسائی پذیرنده نامعتبر است";
                    else
                        responseMessage = "Unknowen acquirer";
                else if (responseCode == "32")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "استفاده کننده نامعتبر است";
                    else
                        responseMessage = "Invalid User";
                else if (responseCode == "34")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "مجموع مبلغ سند انتقال صحیح نیست";
                    else
                        responseMessage = "Movahed money amount is not currect";
                else if (responseCode == "35")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "کارت فعال نمی باشد";
                    else
                        responseMessage = "Card Inactive";
                else if (responseCode == "36")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "کارت منقضی شده است";
                    else
                        responseMessage = "Card Expired";
                else if (responseCode == "37")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "کارت مسدود شده است";
                    else
                        responseMessage = "Card Blocked";
                else if (responseCode == "39")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "حساب میدا معتبر نیست";
                    else
                        responseMessage = "Solurce Account Number is invalid";
                else if (responseCode == "40")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "عملیات درخواستی پشتیبالی نمی شود";
                    else
                        responseMessage = "Operation is not available";
                else if (responseCode == "41")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "کارت مفقودی می باشد";
                    else
                        responseMessage = "Card is missed";
                else if (responseCode == "43")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "کارت مسروقه می باشد";
                    else
                        responseMessage = "Card is stolen";
                else if (responseCode == "44")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "حساب رمزدار نمی باشد";
                    else
                        responseMessage = "User code is incrrct";
                else if (responseCode == "51")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "موجودی کافی نمی باشد";
                    else
                        responseMessage = "Inefficient account balance";
                else if (responseCode == "54")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "تاریخ انقضای کارت سپری شده است";
                    else
                        responseMessage = "Card is Expired";
                else if (responseCode == "56")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "اطلاعات کارت ناقص است";
                    else
                        responseMessage = "Card Info is Incomplete";
                else if (responseCode == "60")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "عملیات پذیرنده فروشگاهی ناموفق است";
                    else
                        responseMessage = "Failed To Pass Terminal Operation";
                else if (responseCode == "65")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "تعداد دفعات برداشت توسط این کارت از حد مجاز بالاتر رفته است";
                    else
                        responseMessage = "Limited Daily Func Times By Card Exceeded";
                else if (responseCode == "77")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "تراکنش اجرا نشده است. شما فعالیت مشابهی برای تراکنش های دودویی دارید";
                    else
                        responseMessage = "Transaction not Executed, Duplicate Activitives a found";
                else if (responseCode == "78")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "دسترسی مجاز به پایانه فروشگاهی موقت لغو گردیده";
                    else
                        responseMessage = "Terminal Access Revoked";
                else if (responseCode == "81")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "تاریخ اولیه از تاریخ انتهایی بزرگتر است";
                    else
                        responseMessage = "Invalid date Range";
                else if (responseCode == "85")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "دستگاه کارتخوان مجاز به صدور این نوع موجودی نمی باشد";
                    else
                        responseMessage = "MTID IS not Authorized for this price";
                else if (responseCode == "86")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "فروشنده مبالغ پیامک را به حساب بانک تجارت واریز نکرده است";
                    else
                        responseMessage = "Seller has not paid the SMS charges";
                else if (responseCode == "79")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "دسترسی مجازی به پایانه فروشگاهی بصورت دایمی لغو گردیده";
                    else
                        responseMessage = "Terminal Access Revoked";
                else if (responseCode == "Q7")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "خطا در باز خوانی تراکنش ";
                    else
                        responseMessage = "Error Recalling Txn";
                else if (responseCode == "Q9")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "خطای بازتوزیع وجوه به حسابهای سهیم";
                    else
                        responseMessage = "Error Redistritrbutinvg Amounts To Destinations";
                else if (responseCode == "R1")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "خطای بازتوزیع وجوه از حسابهای سهیم";
                    else
                        responseMessage = "Error Redistritrbutinvg Amounts From Sources";
                else if (responseCode == "Q8")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "خطای ثبت نوع تسویه تراکنش";
                    else
                        responseMessage = "Error Recording Txn Charge amount";
                else if (responseCode == "T0")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "تراکنش در حال انجام است لطفا تامل فرمایید";
                    else
                        responseMessage = "Error Processing Txn";
                else if (responseCode == "P0")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "رد ارسال پیامک به شماره موبایل آقای کاربر";
                    else
                        responseMessage = "SMS Reject From User Mobile";
                else if (responseCode == "OB")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "رد ارسال پیامک به شماره موبایل آقای کارفرما";
                    else
                        responseMessage = "SMS Reject From Seller Mobile";
                else if (responseCode == "O5")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "رد ارسال پیامک به شماره موبایل دارنده کارت بانک نمونه";
                    else
                        responseMessage = "SMS Reject From NEMUNEH Card Holder";
                else if (responseCode == "Q1")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "رد ارسال پیامک خرید به شماره موبایل مرتبط با آن";
                    else
                        responseMessage = "Reject From Purchase SMS To Right Mobile";
                else if (responseCode == "Q2")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "از زمان تراکنش قبلی حداقل زمان یکساعت سپری نشده است";
                    else
                        responseMessage = "Min Amount of One Hour Between Txns";
                else if (responseCode == "U1")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "شماره تراکنش قبلی وارد نشده";
                    else
                        responseMessage = "Original Reference Number Was Not Entered";
                else if (responseCode == "U2")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "در حال انجام برگشت تراکنش مورد مظر می باشد صبر کنیذ";
                    else
                        responseMessage = "Reverse of The Fellowed Txn is Proccessing";
                else if (responseCode == "U3")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "موجودی حساب تسویه برای چاپ مجدد عملیات خرید کافی نمی باشد";
                    else
                        responseMessage = "Inefficient Amount in Withdrawal Source";
                else if (responseCode == "U6")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "درصورت آخرین تراکنش الزامی می باشد - Y در صورت";
                    else
                        responseMessage = "Last Txn - Y - Is Mandatory";
                else if (responseCode == "U7")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "بانک در حالت خاموشی بوده-  لطفا بعدا تلاش کنید";
                    else
                        responseMessage = "Bank is shut down, Please try later";
                else if (responseCode == "91")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "شرکت مخابرات در حالت خاموشی می باشد لطفا بعد تلاش فرمایید";
                    else
                        responseMessage = "Telecommunication Comp is off mote please try later";
                else if (responseCode == "O1")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "خاتمه تراکنش به درخواست کاربر";
                    else
                        responseMessage = "Transaction Terminated By User";
                else if (responseCode == "O0")
                    if (Language == ClientLanguage.Persian)
                        responseMessage = "تراکنش تائید شده بدون ارسال پیامک تاییدیه";
                    else
                        responseMessage = "Verified Txn With No SMS";
                else
                    responseMessage = "نامشخص";

                // responseMessage is assigned on every path. Codes not listed, including null or
                // empty, reach the final else, which returns the same text whatever Language is.
                return responseMessage;
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog.ErrorFormat("Exception : \"{0}\"", ex.InnerException);

                // Fixed fallback text when an exception escapes the lookup; it is the same in both
                // languages.
                return "Response message error";
            }

            
        }

        /// <summary>
        /// Analyzes message according to the MessageState
        /// </summary>
        /// <param name="state"></param>
        /// <param name="rawMessage"></param>
        /// <returns></returns>
        public static bool ValidateMessage(MessageState state, byte[] rawMessage)
        {
            try
            {
                // Checks framing per state. A card frame must be exactly 74 bytes long and start
                // with 0x89. A result frame must be exactly 124 bytes long, start with 0x02 and
                // carry a matching LRC.
                switch (state)
                {
                    case MessageState.Msg0x89:
                        // The fixed length of 74 covers every offset read later from a card frame:
                        // the PAN field ends at byte 44 and the terminal id at byte 68. An empty
                        // array throws on rawMessage[0], and the catch returns false.
                        if (rawMessage[0] == 0x89 && rawMessage.Length == 74)
                            return true;
                        return false;
                    case MessageState.Msg0x92:
                        // The last byte is the check value. It is compared with the XOR of bytes
                        // 38 through Length-3, so the final two bytes are left out of the check
                        // range; for 124 bytes that range is bytes 38 to 121.
                        var lrc = rawMessage[rawMessage.Length - 1];
                        var rawMsgCount = rawMessage.Length;
                        // A frame shorter than 40 bytes makes the count negative, ArraySegment
                        // throws and the catch returns false. A frame of exactly 40 bytes yields
                        // an empty array, on which GetLRC throws at bytes[0], with the same
                        // result.
                        var stx = new ArraySegment<byte>(rawMessage, 38, rawMsgCount - 40).ToArray();
                        // All four tests must hold: the LRC matches, the first byte is 0x02, the
                        // length is 124, and the text Utility.hexString makes from bytes 6–7 is
                        // not "1A".
                        if (GetLRC(stx) == lrc && (rawMessage[0] == 0x2 && rawMessage.Length == 124) && !Utility.hexString(new ArraySegment<byte>(rawMessage, 6, 2).ToArray()).Equals("1A"))
                            return true;
                        return false;
                    // Any other state, such as Msg0x91, Ack, Nak or EOT, is accepted without
                    // inspection.
                    default:
                        return true;
                }

            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog.ErrorFormat("MessageState : \"{0}\" Error Occured. Exception : \"{1}\"", state.ToString() , ex.InnerException);
                return false;
            }
        }
        /// <summary>
        /// Calculates LRC "Longitudinal redundancy check"
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static byte GetLRC(byte[] bytes)
        {
            // XORs all bytes together, starting from the first. For example, {0x01, 0x02, 0x04}
            // gives 0x07, and a one-byte array returns that byte unchanged. An empty array throws
            // IndexOutOfRangeException, which this method does not catch.
            var lrc = bytes[0];

            for (int i = 1; i < bytes.Length; i++)
            {
                lrc = (byte)(lrc ^ bytes[i]);
            }
            return lrc;
        }
        /// <summary>
        /// Gets TraceNumber
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static string GetTraceNumber(byte[] msg)
        {
            try
            {
                // Reads six ASCII characters at offsets 74–79 of the result frame. A frame shorter
                // than 80 bytes makes GetString throw, and the catch returns an empty string.
                return Encoding.ASCII.GetString(msg, 74, 6);
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog.ErrorFormat("Exception : \"{0}\"", ex.InnerException);

                return string.Empty;
            }

        }
        /// <summary>
        /// Gets ResponseCode
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static string GetResponseCode(byte[] msg)
        {
            try
            {
                // Reads two ASCII characters at offsets 80–81. Both GetResponseMessage and
                // PosClient's success test work on this raw text.
                return Encoding.ASCII.GetString(msg, 80, 2);
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog.ErrorFormat("Exception : \"{0}\"", ex.InnerException);

                return string.Empty;
            }

        }
        /// <summary>
        /// Gets SerialId
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static string GetSerialId(byte[] msg)
        {
            try
            {
                // Reads twelve ASCII characters at offsets 82–93 and removes every leading '2' or
                // '0' character, as GetAuthAmount does.
                return Encoding.ASCII.GetString(msg, 82, 12).TrimStart('2', '0');
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog.ErrorFormat("Exception : \"{0}\"", ex.InnerException);

                return string.Empty;
            }      
           
        }

        #endregion



    

       
    }
}
