/*
 * Builds fixed-layout request frames for a payment terminal link, sends them over a serial/USB
 * port or Ethernet through clsCommunication, and decodes the reply into response fields. Each
 * public call takes withClass: 0 uses the request_s/response_s structs, and any other value uses
 * the crequest/cresponse objects, with the same byte layout either way. A frame is assembled in a
 * 1025-byte scratch array by bufApp, which advances the shared bufferLen. generateMAC then covers
 * the bytes written so far, its 8-byte result is appended, and an exact-length copy is kept in
 * bufOrg for SendMessage. The trace number (STAN) lives in the current user's registry, is written
 * into every request and is advanced only after a reply whose app response code is "00".
 */
using Microsoft.Win32;
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace MIREREN;

/// <summary>
/// The Guid attribute must stay equal to ClassId, and the ComClass attribute ties the class, the
/// _clsMessage interface and the events interface to the three constants below.
/// </summary>
[Guid("3dd0c242-2a69-43f3-97db-b0a5610a05f3")]
[ClassInterface(ClassInterfaceType.None)]
[Microsoft.VisualBasic.ComClass(ClassId, InterfaceId, EventsId)]
public class clsMessage : clsMessage._clsMessage
{
    /// <summary>
    /// COM clients bind by these IDs, so they must keep matching the Guid attributes on the class
    /// and on _clsMessage; changing one registers a different type.
    /// </summary>
    public const string ClassId = "3dd0c242-2a69-43f3-97db-b0a5610a05f3";
    public const string InterfaceId = "882d860d-365b-4949-98d5-22eb325199ff";
    public const string EventsId = "30ad70d6-a661-4339-a5f7-5d578708a0c1";

    // ── enums ─────────────────────────────────────────────────────────────────

    public enum msgType { Sale, BalanceInquiry, BillPayment, SpecialPayment, StanReq }

    // ── structs ───────────────────────────────────────────────────────────────

    public struct request_s
    {
        /// <summary>
        /// Selects both the four-character type code written after the bank name and which tail
        /// section the builders append.
        /// </summary>
        public msgType msgTyp;
        /// <summary>
        /// After zero-padding this must have at least 8 characters, all of the first eight hex
        /// digits, because generateKey reads them as key indexes.
        /// </summary>
        public string? terminalID;
        /// <summary>
        /// Left-padded with zeros to 12 characters when a frame is built; for Sale an all-zero
        /// result makes the build fail.
        /// </summary>
        public string? amount;
        /// <summary>
        /// For Sale, an even-length hex string whose byte pairs are packed into the frame behind a
        /// three-digit length; when null, empty or the type is not Sale, the builders overwrite it
        /// with 24 spaces and send those.
        /// </summary>
        public string? printStr;
        /// <summary>
        /// For BillPayment this needs at least 6 non-blank characters, all decimal digits, with a
        /// valid mod-11 check digit in its last position.
        /// </summary>
        public string? billID;
        /// <summary>
        /// Checked with its second-to-last character as the check digit, and again as the tail of
        /// billID + paymentID.
        /// </summary>
        public string? paymentID;
        /// <summary>
        /// Written in the SpecialPayment tail behind a 2-byte BCD length prefix.
        /// </summary>
        public string? spServiceID;
        public string? spPaymentID;
        public string? spAccountNo;
        public string? spAmount;
        /// <summary>
        /// Values 1 to 5 pick a 12-character bank name for the frame head; any other value falls
        /// back to the same name as 1.
        /// </summary>
        public int bankId;
        /// <summary>
        /// When set, MultiAccData must be non-null for Sale and SpecialPayment frames, and
        /// ParseMessage copies a Sale reply's extra block into addBuffer.
        /// </summary>
        public bool MultiAccEnable;
        public string? MultiAccData;
        public bool MultiAccTableVer;
        /// <summary>
        /// Left-padded to 4 characters and appended after the multi-account data whenever
        /// MultiAccTableVer is set.
        /// </summary>
        public string? MultiAccTableVerData;
        public bool POSSerialEnable;
        /// <summary>
        /// Its length is added to the section length, and its text goes right after the 2-byte
        /// length, before any other tail field.
        /// </summary>
        public string? POSSerialData;
    }

    /// <summary>
    /// Filled by ParseMessage when withClass is 0; each string holds the exact fixed-width ASCII
    /// slice of the reply, padding included.
    /// </summary>
    public struct response_s
    {
        public string? BankingAppName;
        public msgType msgTyp;
        /// <summary>
        /// Two characters; ParseMessage rewrites "00" to "98" when SwitchResponseCode is not "00".
        /// </summary>
        public string? AppResponseCode;
        public string? SwitchResponseCode;
        public string? TerminalID;
        public string? Amount;
        public string? STAN;
        /// <summary>
        /// Nineteen characters taken as-is from the reply.
        /// </summary>
        public string? PAN;
        public string? Timee;
        public string? Datee;
        public string? SystemTraceNumber;
        public string? ApprovalCode;
        /// <summary>
        /// Set only for BillPayment replies with a non-zero extra section; otherwise it keeps the
        /// value from an earlier parse.
        /// </summary>
        public string? BillPaidDate;
        /// <summary>
        /// True when the reply's first byte is 1.
        /// </summary>
        public bool oldResponse;
        /// <summary>
        /// Set only for SpecialPayment replies with a non-zero extra section; otherwise it keeps
        /// its previous value.
        /// </summary>
        public string? PaymentCode;
        /// <summary>
        /// Always the last 12 characters read from a reply body.
        /// </summary>
        public string? POSSerialNo;
    }

    // ── constants ─────────────────────────────────────────────────────────────

    private const string userRoot = "HKEY_CURRENT_USER";
    private const string subkey   = "PCPOS_Settings";
    /// <summary>
    /// Registry.GetValue and SetValue take a full path that begins with the hive name, so this
    /// resolves to the PCPOS_Settings key under the current user.
    /// </summary>
    private const string keyName  = userRoot + "\\" + subkey; // "HKEY_CURRENT_USER\\PCPOS_Settings"

    // ── private state ─────────────────────────────────────────────────────────

    private clsCommunication com;
    /// <summary>
    /// Exact-length copy of the last built frame, MAC included; SendMessage transmits this array.
    /// </summary>
    private byte[]           bufOrg;
    /// <summary>
    /// Only stored and returned through MACActive; the builders compute and append the MAC whatever
    /// it holds.
    /// </summary>
    private bool             _MACActive;
    /// <summary>
    /// Raw extra bytes from the last Sale reply parsed while multi-account was enabled; null until
    /// such a reply arrives, and later parses do not clear it.
    /// </summary>
    private byte[]?          addBuffer;

    /// <summary>
    /// Input for withClass 0; the builders pad its terminalID and amount and may replace printStr
    /// in place, so those changes persist between builds.
    /// </summary>
    private request_s  _request;
    private response_s _response;
    private clsrequests  _crequest;
    private clsresponses _cresponse;

    /// <summary>
    /// Length of the last built frame including its MAC; read only through MessageLen.
    /// </summary>
    private int _messageLen;
    /// <summary>
    /// Write position shared by bufApp and bufReset and read by generateMAC; ParseMessage
    /// overwrites it with the received length minus the 8 trailing bytes.
    /// </summary>
    private int bufferLen;

    // ── constructor ───────────────────────────────────────────────────────────

    public clsMessage()
    {
        _crequest  = new clsrequests();
        _cresponse = new clsresponses();
        _messageLen = 0;
        bufferLen   = 0;
        // The communication object is created once and reused; SendMessage and ReceiveMessage read
        // its ConnType on every call to choose between the port and Ethernet.
        com = new clsCommunication();
    }

    // ── public properties ─────────────────────────────────────────────────────

    public byte[]? MultiAccData => addBuffer;

    public bool MACActive
    {
        get => _MACActive;
        set => _MACActive = value;
    }

    /// <summary>
    /// request_s is a struct, so the getter returns a copy; callers must assign a whole struct
    /// through the setter for the builders to see their changes.
    /// </summary>
    public request_s request
    {
        get => _request;
        set => _request = value;
    }

    /// <summary>
    /// Returns a copy of the parsed struct, so reading it before a successful ParseMessage gives
    /// default or stale values.
    /// </summary>
    public response_s response => _response;

    /// <summary>
    /// Input for any nonzero withClass; the builders rewrite its terminalID, amount and printStr in
    /// place just as they do for _request.
    /// </summary>
    public clsrequests crequest
    {
        get => _crequest;
        set => _crequest = value;
    }

    public clsresponses cresponse => _cresponse;

    private int MessageLen => _messageLen;

    // ── private helpers ───────────────────────────────────────────────────────

    private static byte[] str2bcd(string str)
    {
        // Packs an even-length string of decimal digits into BCD, two digits per byte, so a length
        // of 4 gives a 2-byte array. Every caller passes a 4-digit string, producing the 2-byte
        // length prefixes of the frame: "0030" becomes 0x00 0x30.
        var chars = str.ToCharArray();
        var buf   = new byte[(int)Math.Round(str.Length / 2.0 - 1.0) + 1];
        int bufPos = 0;
        for (int i = str.Length - 1, j = 0; j <= i; j += 2)
        {
            // Casting the char to a byte and shifting truncates to the low nibble of its code in
            // the high half: '3' (0x33) becomes 0x30.
            byte hi = (byte)((byte)chars[j] << 4);
            byte lo = (byte)((byte)chars[j + 1] - 48);
            buf[bufPos] = (byte)(hi + lo);
            bufPos++;
        }
        return buf;
    }

    /// <summary>
    /// Reverse of str2bcd: each byte becomes two ASCII characters, high nibble then low nibble,
    /// each offset by '0', so {0x01, 0x25} gives "0125". Nibbles above 9 become characters past
    /// '9', which Convert.ToInt16 in ParseMessage rejects with an exception.
    /// </summary>
    private static string bcd2str(byte[] buf)
    {
        var ascii = new byte[buf.Length * 2 - 1 + 1];
        for (int i = buf.Length - 1, j = 0; j <= i; j++)
        {
            byte b    = buf[j];
            byte hi   = (byte)((b >> 4) + 48);
            byte lo   = (byte)((b & 15) + 48);
            ascii[j * 2]     = hi;
            ascii[j * 2 + 1] = lo;
        }
        return new ASCIIEncoding().GetString(ascii);
    }

    /// <summary>
    /// XORs the first size bytes of both arrays into a new 8-byte array; a size above 8 throws, and
    /// bytes beyond size stay zero.
    /// </summary>
    private static byte[] xore(byte[] data1, byte[] data2, int size)
    {
        var output = new byte[8];
        for (int i = 0; i <= size - 1; i++)
        {
            int d1 = data1[i];
            int d2 = data2[i];
            output[i] = (byte)(d1 ^ d2);
        }
        return output;
    }

    /// <summary>
    /// Builds an 8-byte key by reading each of the first eight terminalID characters as one hex
    /// digit (0 to 15) and taking data[dataOffset + digit]. With offset 12 in a built frame the
    /// candidates are bytes 12 to 27: the 4-char type code, the 8-char terminal ID and the first 4
    /// amount characters. Terminal ID "00000012" takes byte 12 six times, then bytes 13 and 14. A
    /// shorter terminalID or a non-hex character throws.
    /// </summary>
    private static byte[] generateKey(byte[] data, string terminalID, int dataOffset)
    {
        var key   = new byte[8];
        var chars = terminalID.ToCharArray();
        int k = 0;
        do
        {
            int idx = Convert.ToByte(chars[k].ToString(), 16);
            key[k] = data[dataOffset + idx];
            k++;
        } while (k <= 7);
        return key;
    }

    /// <summary>
    /// Chains 8-byte blocks over the first bufferLen bytes, rounded up to a multiple of 8. Each
    /// block is XORed with the running value xorData, which starts at zero, and the result is
    /// passed to Encryption.stdDES together with xorData and the key. Whatever xorData holds after
    /// the last block is copied out as the MAC. The return value is always 1.
    /// </summary>
    private int generateMAC(byte[] data, byte[] key, ref byte[] mac)
    {
        var d   = new byte[8];
        var xorData = new byte[16];

        var des = DES.Create();
        des.Mode     = CipherMode.ECB;
        des.KeySize  = 64;
        des.BlockSize = 64;
        des.Key      = key;
        des.CreateEncryptor();

        int numBytes;
        // Coverage comes from bufferLen, not data.Length, so this must run right after the body is
        // written and before the MAC is appended; with bufferLen 61, numBytes is 64 and blocks
        // start at 0, 8, … 56.
        if (bufferLen % 8 != 0)
            numBytes = bufferLen + (8 - (bufferLen % 8));
        else
            numBytes = bufferLen;

        int k1 = 0;
        do { xorData[k1] = 0; k1++; } while (k1 <= 7);

        int h = numBytes - 1;
        for (int j = 0; j <= h; j += 8)
        {
            int m = 0;
            do
            {
                // Bytes beyond the array become zero; inside the 1025-byte frame the padding past
                // bufferLen is already zero from bufReset.
                if (j + m < data.Length)
                    d[m] = data[j + m];
                else
                    d[m] = 0;
                m++;
            } while (m <= 7);

            var tmp = xore(xorData, d, 8);
            Encryption.stdDES(xorData, tmp, key);
        }

        mac = new byte[8];
        int m2 = 0;
        do { mac[m2] = xorData[m2]; m2++; } while (m2 <= 7);

        return 1;
    }

    /// <summary>
    /// Appends the ASCII bytes of field at bufferLen and advances bufferLen by the field length.
    /// ASCIIEncoding turns non-ASCII characters into '?', and writing past the 1025-byte frame
    /// array throws IndexOutOfRangeException.
    /// </summary>
    private void bufApp(byte[] buf, string field)
    {
        var ascii = new ASCIIEncoding().GetBytes(field);
        for (int i = field.Length - 1, j = 0; j <= i; j++)
            buf[bufferLen + j] = ascii[j];
        bufferLen += field.Length;
    }

    /// <summary>
    /// Same as the string overload but copies raw bytes; it carries the BCD length prefixes, the
    /// packed print data and the MAC.
    /// </summary>
    private void bufApp(byte[] buf, byte[] field)
    {
        for (int i = field.Length - 1, j = 0; j <= i; j++)
            buf[bufferLen + j] = field[j];
        bufferLen += field.Length;
    }

    /// <summary>
    /// Zeroes the first len bytes and rewinds bufferLen to 0; those zeros also serve as MAC block
    /// padding past the frame body.
    /// </summary>
    private void bufReset(byte[] buf, int len)
    {
        for (int i = len - 1, j = 0; j <= i; j++)
            buf[j] = 0;
        bufferLen = 0;
    }

    /// <summary>
    /// Mod-11 check: digits left of the checked position are weighted 2, 3, … 7, 2, … moving
    /// leftwards, and the method returns 0 when the computed digit matches, otherwise -1. Example
    /// with flag 1 and "1234560": 6·2 + 5·3 + 4·4 + 3·5 + 2·6 + 1·7 = 77, 77 % 11 = 0, check 0,
    /// matching the last character. A non-digit character in the summed range throws
    /// FormatException.
    /// </summary>
    private int pmtCheckDigit(char[] id, int flag)
    {
        int result;
        int sum = 0;
        int i   = id.Length - 1 - flag;
        int weight = 2;

        while (i >= 0)
        {
            if (weight > 7)
                weight = 2;
            sum += Convert.ToByte(id[i].ToString()) * weight;
            i--;
            weight++;
        }

        // A remainder of 0 or 1 maps to check digit 0, otherwise to 11 minus the remainder;
        // remainder 4 gives 7.
        byte check = sum % 11 > 1 ? (byte)(11 - sum % 11) : (byte)0;

        // Compares the digit's ASCII code with the character at Length - flag: flag 1 checks the
        // last character, flag 2 the one before it, and with flag 2 the final character takes no
        // part in the sum.
        if ((byte)(check + 48) == id[id.Length - flag])
            result = 0;
        else
            result = -1;

        return result;
    }

    /// <summary>
    /// Registry.GetValue returns the default "000001" when the stan value is missing and null when
    /// the key itself is absent, which is mapped to "000001" as well. A stored non-string value
    /// makes the cast throw.
    /// </summary>
    private static string getStan()
    {
        string? stan = (string?)Registry.GetValue(keyName, "stan", "000001");
        if (stan == null)
            stan = "1".PadLeft(6, '0');
        return stan;
    }

    /// <summary>
    /// Adds one and zero-pads to six digits, so "000041" becomes "000042". PadLeft never truncates,
    /// so "999999" becomes the seven-digit "1000000". A non-numeric stored value throws
    /// FormatException.
    /// </summary>
    private static void incrStan()
    {
        string stan = getStan();
        stan = (Convert.ToInt64(stan) + 1L).ToString().PadLeft(6, '0');
        Registry.SetValue(keyName, "stan", stan);
    }

    // ── CreateMessage (returns byte count) ────────────────────────────────────

    private int CreateMessage(int withClass)
    {
        // Builds the frame from _request (withClass 0) or _crequest (any other value) and returns
        // its length, or -1 when validation fails. Layout: 12-char bank name, 4-char type code,
        // 8-char terminal ID, 12-char amount, 6-char STAN, the print field, a type-specific tail
        // that opens with a 2-byte BCD length, then the 8-byte MAC. Null required fields or
        // non-digit IDs raise exceptions instead of returning -1. On success bufOrg, bufferLen and
        // _messageLen describe the finished frame.
        int result;

        var buf = new byte[1025];
        // Placeholder only; generateMAC assigns a new array to it before it is appended.
        var mac = new byte[8] { 1, 1, 1, 1, 1, 1, 1, 1 };

        string s = "";
        byte[] cbbuf = [];
        bool cbIsLong = false;

        // The STAN lookup and every bufApp below depend on starting at position 0 in a zeroed
        // array.
        bufReset(buf, 1024);

        if (withClass == 0)
        {
            // Padding writes back into the caller's fields; a terminal ID longer than 8 or an
            // amount longer than 12 passes through unchanged and lengthens the frame.
            _request.terminalID = _request.terminalID.PadLeft(8, '0');
            _request.amount     = _request.amount.PadLeft(12, '0');

            if (_request.printStr == null)
            {
                // Null or empty text, or any type other than Sale, sends 24 spaces, and those
                // spaces replace printStr.
                _request.printStr = " ".PadRight(24, ' ');
                cbIsLong = false;
            }
            else if (_request.printStr.Length == 0 || _request.msgTyp != msgType.Sale)
            {
                _request.printStr = " ".PadRight(24, ' ');
                cbIsLong = false;
            }
            else
            {
                int intLen = _request.printStr.Length;
                cbbuf = new byte[(int)Math.Round(intLen / 2.0 + 2.0) + 1];
                var dblTmp = intLen / 2.0;
                // The prefix is the half length as ASCII digits: "41424344" has 8 hex chars, so
                // "004" becomes bytes 48, 48, 52, followed by 0x41 0x42 0x43 0x44; the packing
                // expects an even number of hex digits.
                var sTmp   = dblTmp.ToString().PadLeft(3, '0');
                cbbuf[0] = Convert.ToByte(sTmp[0]);
                cbbuf[1] = Convert.ToByte(sTmp[1]);
                cbbuf[2] = Convert.ToByte(sTmp[2]);
                int k = 0;
                int m = (int)Math.Round(intLen / 2.0 - 1.0);
                for (int n = 0; n <= m; n++)
                {
                    cbbuf[n + 3] = Convert.ToByte(_request.printStr.Substring(k, 2), 16);
                    k += 2;
                }
                cbIsLong = true;
            }

            // Checked after padding, so an amount of "0" or "" also counts as zero.
            if (_request.msgTyp == msgType.Sale && _request.amount == "000000000000")
            { return -1; }

            if (_request.msgTyp == msgType.BillPayment)
            {
                // Trim applies only to this length test; the untrimmed IDs are what get
                // check-digit tested and written.
                if (_request.billID.Trim().Length < 6 || _request.paymentID.Trim().Length < 6)
                { return -1; }
            }

            s = _request.bankId switch
            {
                1 => "TEJARAT_BANK",
                2 => "Day_Bank    ",
                3 => "PasargadBank",
                4 => "_KESHAVARZI_",
                5 => "_MABNA_CARD_",
                _ => "TEJARAT_BANK",
            };
            bufApp(buf, s);

            // The switch maps each msgType to its fixed four-character ASCII type code.
            s = _request.msgTyp switch
            {
                msgType.Sale             => "0200",
                msgType.BalanceInquiry   => "0231",
                msgType.BillPayment      => "0217",
                msgType.SpecialPayment   => "0220",
                msgType.StanReq          => "0500",
                _                        => ""
            };
            bufApp(buf, s);

            bufApp(buf, _request.terminalID);

            // A balance inquiry always sends twelve zeros in the amount slot, whatever amount
            // holds.
            if (_request.msgTyp == msgType.BalanceInquiry)
                bufApp(buf, "0".PadLeft(12, '0'));
            else
                bufApp(buf, _request.amount);

            // The STAN is read but not advanced here; ParseMessage advances it after an approved
            // reply, so frames built before that reply carry the same number.
            bufApp(buf, getStan());

            if (cbIsLong)
                bufApp(buf, cbbuf);
            else
                bufApp(buf, _request.printStr);

            if (_request.msgTyp == msgType.BillPayment)
            {
                string chk   = "";
                string billLen = "";
                string payLen  = "";

                // Three mod-11 checks must pass: billID's last digit, paymentID's second-to-last
                // digit, and the last character of billID + paymentID.
                if (pmtCheckDigit(_request.billID.ToCharArray(), 1) < 0)
                { return -1; }
                if (pmtCheckDigit(_request.paymentID.ToCharArray(), 2) < 0)
                { return -1; }

                var combined = _request.billID + _request.paymentID;
                if (pmtCheckDigit(combined.ToCharArray(), 1) < 0)
                { return -1; }

                billLen = _request.billID.Length.ToString().PadLeft(4, '0');
                payLen  = _request.paymentID.Length.ToString().PadLeft(4, '0');
                // The tail length counts both 2-byte BCD prefixes and both IDs: a 13-char billID
                // and a 13-char paymentID give 13 + 2 + 13 + 2 = 30, written as "0030" and then
                // BCD 0x00 0x30.
                int lenVal = int.Parse(billLen) + 2 + _request.paymentID.Length + 2;
                chk = lenVal.ToString().PadLeft(4, '0');

                if (_request.POSSerialEnable)
                {
                    lenVal = int.Parse(chk) + _request.POSSerialData!.Length;
                    chk = lenVal.ToString().PadLeft(4, '0');
                }

                // Tail layout: total length, optional POS serial, billID length, billID, paymentID
                // length, paymentID.
                bufApp(buf, str2bcd(chk));
                if (_request.POSSerialEnable)
                    bufApp(buf, _request.POSSerialData!);
                bufApp(buf, str2bcd(billLen));
                bufApp(buf, _request.billID);
                bufApp(buf, str2bcd(payLen));
                bufApp(buf, _request.paymentID);
            }
            else if (_request.msgTyp == msgType.SpecialPayment)
            {
                string chk       = "";
                string msgLenStr = "";
                string chk2      = "0000";

                chk = _request.spServiceID.Length.ToString().PadLeft(4, '0');

                int lenVal;
                if (_request.MultiAccEnable)
                {
                    // Length = service-ID prefix (2) + service ID + data prefix (2) +
                    // multi-account data: a 9-char service ID with 20 chars of data gives 2 + 9 +
                    // 2 + 20 = 33, written as "0033".
                    lenVal = 2 + int.Parse(chk) + 2 + _request.MultiAccData!.Length;
                    msgLenStr = lenVal.ToString().PadLeft(4, '0');
                }
                else
                {
                    lenVal = 2 + int.Parse(chk) + 2;
                    msgLenStr = lenVal.ToString().PadLeft(4, '0');
                }

                if (_request.POSSerialEnable)
                {
                    lenVal = int.Parse(msgLenStr) + _request.POSSerialData!.Length;
                    msgLenStr = lenVal.ToString().PadLeft(4, '0');
                }

                if (_request.MultiAccEnable)
                {
                    chk2 = _request.MultiAccData!.Length.ToString().PadLeft(4, '0');
                    // The 4 table-version characters join the length only when MultiAccEnable is
                    // set and the data is non-empty.
                    if (int.Parse(chk2) > 0 && _request.MultiAccTableVer)
                    {
                        lenVal = int.Parse(msgLenStr) + 4;
                        msgLenStr = lenVal.ToString().PadLeft(4, '0');
                    }
                }

                // Tail layout: total length, optional POS serial, service-ID length, service ID,
                // data length, data, optional table version.
                bufApp(buf, str2bcd(msgLenStr));
                if (_request.POSSerialEnable)
                    bufApp(buf, _request.POSSerialData!);
                bufApp(buf, str2bcd(chk));
                bufApp(buf, _request.spServiceID);
                bufApp(buf, str2bcd(chk2));
                // With MultiAccEnable off, chk2 stays "0000" and null data writes nothing, so the
                // tail still holds an empty length-prefixed data slot.
                bufApp(buf, _request.MultiAccData ?? "");
                if (_request.MultiAccTableVer)
                    bufApp(buf, _request.MultiAccTableVerData!.PadLeft(4, '0'));
            }
            else if (_request.msgTyp == msgType.Sale && _request.MultiAccEnable)
            {
                // No prefixes are counted here: the length is the data length, plus 4 for the
                // table version, plus the serial length.
                string msgLenStr = _request.MultiAccData!.Length.ToString().PadLeft(4, '0');
                // Empty multi-account data writes no tail at all, not even a length, unlike the
                // branch below.
                if (int.Parse(msgLenStr) > 0)
                {
                    int lenVal;
                    if (_request.MultiAccTableVer)
                    {
                        lenVal = int.Parse(msgLenStr) + 4;
                        msgLenStr = lenVal.ToString().PadLeft(4, '0');
                    }
                    if (_request.POSSerialEnable)
                    {
                        lenVal = int.Parse(msgLenStr) + _request.POSSerialData!.Length;
                        msgLenStr = lenVal.ToString().PadLeft(4, '0');
                    }
                    bufApp(buf, str2bcd(msgLenStr));
                    if (_request.POSSerialEnable)
                        bufApp(buf, _request.POSSerialData!);
                    bufApp(buf, _request.MultiAccData!);
                    if (_request.MultiAccTableVer)
                        bufApp(buf, _request.MultiAccTableVerData!.PadLeft(4, '0'));
                }
            }
            else
            {
                // Plain Sale, BalanceInquiry and StanReq frames end the body with 0x00 0x00 when
                // no serial is sent, or with the serial length and the serial.
                string chk = "0000";
                if (_request.POSSerialEnable)
                {
                    int lenVal = int.Parse(chk) + _request.POSSerialData!.Length;
                    chk = lenVal.ToString().PadLeft(4, '0');
                }
                bufApp(buf, str2bcd(chk));
                if (_request.POSSerialEnable)
                    bufApp(buf, _request.POSSerialData!);
            }
        }
        else
        {
            // withClass != 0

            _crequest.terminalID = _crequest.terminalID.PadLeft(8, '0');
            _crequest.amount     = _crequest.amount.PadLeft(12, '0');

            // Same rules as the withClass 0 branch applied to _crequest; here a single test
            // handles the null, empty and non-Sale print cases.
            if (_crequest.printStr == null || _crequest.printStr.Length == 0 || _crequest.msgTyp != msgType.Sale)
            {
                _crequest.printStr = " ".PadRight(24, ' ');
                cbIsLong = false;
            }
            else
            {
                int intLen = _crequest.printStr.Length;
                cbbuf = new byte[(int)Math.Round(intLen / 2.0 + 2.0) + 1];
                var dblTmp = intLen / 2.0;
                var sTmp   = dblTmp.ToString().PadLeft(3, '0');
                cbbuf[0] = Convert.ToByte(sTmp[0]);
                cbbuf[1] = Convert.ToByte(sTmp[1]);
                cbbuf[2] = Convert.ToByte(sTmp[2]);
                int k = 0;
                int m = (int)Math.Round(intLen / 2.0 - 1.0);
                for (int n = 0; n <= m; n++)
                {
                    cbbuf[n + 3] = Convert.ToByte(_crequest.printStr.Substring(k, 2), 16);
                    k += 2;
                }
                cbIsLong = true;
            }

            if (_crequest.msgTyp == msgType.Sale && _crequest.amount == "000000000000")
            { return -1; }

            if (_crequest.msgTyp == msgType.BillPayment)
            {
                if (_crequest.billID.Trim().Length < 6 || _crequest.paymentID.Trim().Length < 6)
                { return -1; }
            }

            // Among the builders, only this _crequest path bounds the special-payment IDs:
            // spPaymentID must trim to 10 to 18 characters and spServiceID to 9 to 18.
            if (_crequest.msgTyp == msgType.SpecialPayment)
            {
                if (_crequest.spPaymentID.Trim().Length < 10 || _crequest.spPaymentID.Trim().Length > 18)
                { return -1; }
                if (_crequest.spServiceID.Trim().Length < 9 || _crequest.spServiceID.Trim().Length > 18)
                { return -1; }
            }

            // From here on the layout matches the withClass 0 branch field for field.
            s = _crequest.bankId switch
            {
                1 => "TEJARAT_BANK",
                2 => "Day_Bank    ",
                3 => "PasargadBank",
                4 => "_KESHAVARZI_",
                5 => "_MABNA_CARD_",
                _ => "TEJARAT_BANK",
            };
            bufApp(buf, s);

            s = _crequest.msgTyp switch
            {
                msgType.Sale             => "0200",
                msgType.BalanceInquiry   => "0231",
                msgType.BillPayment      => "0217",
                msgType.SpecialPayment   => "0220",
                msgType.StanReq          => "0500",
                _                        => ""
            };
            bufApp(buf, s);

            bufApp(buf, _crequest.terminalID);

            if (_crequest.msgTyp == msgType.BalanceInquiry)
                bufApp(buf, "0".PadLeft(12, '0'));
            else
                bufApp(buf, _crequest.amount);

            bufApp(buf, getStan());

            if (cbIsLong)
                bufApp(buf, cbbuf);
            else
                bufApp(buf, _crequest.printStr);

            if (_crequest.msgTyp == msgType.BillPayment)
            {
                string chk    = "";
                string billLen = "";
                string payLen  = "";

                if (pmtCheckDigit(_crequest.billID.ToCharArray(), 1) < 0)
                { return -1; }
                if (pmtCheckDigit(_crequest.paymentID.ToCharArray(), 2) < 0)
                { return -1; }

                var combined = _crequest.billID + _crequest.paymentID;
                if (pmtCheckDigit(combined.ToCharArray(), 1) < 0)
                { return -1; }

                billLen = _crequest.billID.Length.ToString().PadLeft(4, '0');
                payLen  = _crequest.paymentID.Length.ToString().PadLeft(4, '0');
                int lenVal = int.Parse(billLen) + 2 + _crequest.paymentID.Length + 2;
                chk = lenVal.ToString().PadLeft(4, '0');

                if (_crequest.POSSerialEnable)
                {
                    lenVal = int.Parse(chk) + _crequest.POSSerialData!.Length;
                    chk = lenVal.ToString().PadLeft(4, '0');
                }

                bufApp(buf, str2bcd(chk));
                if (_crequest.POSSerialEnable)
                    bufApp(buf, _crequest.POSSerialData!);
                bufApp(buf, str2bcd(billLen));
                bufApp(buf, _crequest.billID);
                bufApp(buf, str2bcd(payLen));
                bufApp(buf, _crequest.paymentID);
            }
            else if (_crequest.msgTyp == msgType.SpecialPayment)
            {
                string chk       = "";
                string msgLenStr = "";
                string chk2      = "0000";

                chk = _crequest.spServiceID.Length.ToString().PadLeft(4, '0');

                int lenVal;
                if (_crequest.MultiAccEnable)
                {
                    lenVal = 2 + int.Parse(chk) + 2 + _crequest.MultiAccData!.Length;
                    msgLenStr = lenVal.ToString().PadLeft(4, '0');
                }
                else
                {
                    lenVal = 2 + int.Parse(chk) + 2;
                    msgLenStr = lenVal.ToString().PadLeft(4, '0');
                }

                if (_crequest.POSSerialEnable)
                {
                    lenVal = int.Parse(msgLenStr) + _crequest.POSSerialData!.Length;
                    msgLenStr = lenVal.ToString().PadLeft(4, '0');
                }

                if (_crequest.MultiAccEnable)
                {
                    chk2 = _crequest.MultiAccData!.Length.ToString().PadLeft(4, '0');
                    if (int.Parse(chk2) > 0 && _crequest.MultiAccTableVer)
                    {
                        lenVal = int.Parse(msgLenStr) + 4;
                        msgLenStr = lenVal.ToString().PadLeft(4, '0');
                    }
                }

                bufApp(buf, str2bcd(msgLenStr));
                if (_crequest.POSSerialEnable)
                    bufApp(buf, _crequest.POSSerialData!);
                bufApp(buf, str2bcd(chk));
                bufApp(buf, _crequest.spServiceID);
                bufApp(buf, str2bcd(chk2));
                bufApp(buf, _crequest.MultiAccData ?? "");
                if (_crequest.MultiAccTableVer)
                    bufApp(buf, _crequest.MultiAccTableVerData!.PadLeft(4, '0'));
            }
            else if (_crequest.msgTyp == msgType.Sale && _crequest.MultiAccEnable)
            {
                string msgLenStr = _crequest.MultiAccData!.Length.ToString().PadLeft(4, '0');
                if (int.Parse(msgLenStr) > 0)
                {
                    int lenVal;
                    if (_crequest.MultiAccTableVer)
                    {
                        lenVal = int.Parse(msgLenStr) + 4;
                        msgLenStr = lenVal.ToString().PadLeft(4, '0');
                    }
                    if (_crequest.POSSerialEnable)
                    {
                        lenVal = int.Parse(msgLenStr) + _crequest.POSSerialData!.Length;
                        msgLenStr = lenVal.ToString().PadLeft(4, '0');
                    }
                    bufApp(buf, str2bcd(msgLenStr));
                    if (_crequest.POSSerialEnable)
                        bufApp(buf, _crequest.POSSerialData!);
                    bufApp(buf, _crequest.MultiAccData!);
                    if (_crequest.MultiAccTableVer)
                        bufApp(buf, _crequest.MultiAccTableVerData!.PadLeft(4, '0'));
                }
            }
            else
            {
                string chk = "0000";
                if (_crequest.POSSerialEnable)
                {
                    int lenVal = int.Parse(chk) + _crequest.POSSerialData!.Length;
                    chk = lenVal.ToString().PadLeft(4, '0');
                }
                bufApp(buf, str2bcd(chk));
                if (_crequest.POSSerialEnable)
                    bufApp(buf, _crequest.POSSerialData!);
            }
        }

        // Generate MAC
        if (withClass == 0)
            generateMAC(buf, generateKey(buf, _request.terminalID, 12), ref mac);
        else
            generateMAC(buf, generateKey(buf, _crequest.terminalID, 12), ref mac);

        // The MAC is computed before it is appended, so it covers only the body, and bufferLen
        // grows by 8 to the full frame length.
        bufApp(buf, mac);

        // SendMessage transmits this copy with bufferLen, which equals its length at this point.
        bufOrg = new byte[bufferLen - 1 + 1];
        int k2 = bufferLen - 1;
        for (int j = 0; j <= k2; j++)
            bufOrg[j] = buf[j];

        _messageLen = bufferLen;
        result = bufOrg.Length;

        return result;
    }

    public byte[] CreateMessageBuf(int withClass)
    {
        // Same construction as CreateMessage, but it returns the finished frame bytes, MAC
        // included, and an empty array wherever CreateMessage returns -1, so callers must test
        // Length. It also leaves bufOrg, bufferLen and _messageLen set, but SendMessage rebuilds
        // through CreateMessage instead of reusing this result.
        byte[] result;

        var buf = new byte[1025];
        var mac = new byte[8] { 1, 1, 1, 1, 1, 1, 1, 1 };

        string s = "";
        byte[] cbbuf = [];
        bool cbIsLong = false;

        bufReset(buf, 1024);

        if (withClass == 0)
        {
            _request.terminalID = _request.terminalID.PadLeft(8, '0');
            _request.amount     = _request.amount.PadLeft(12, '0');

            // Null, empty and non-Sale print text share one test here, with the same effect as the
            // separate tests in CreateMessage.
            if (_request.printStr == null || _request.printStr.Length == 0 || _request.msgTyp != msgType.Sale)
            {
                _request.printStr = " ".PadRight(24, ' ');
                cbIsLong = false;
            }
            else
            {
                int intLen = _request.printStr.Length;
                cbbuf = new byte[(int)Math.Round(intLen / 2.0 + 2.0) + 1];
                var dblTmp = intLen / 2.0;
                var sTmp   = dblTmp.ToString().PadLeft(3, '0');
                cbbuf[0] = Convert.ToByte(sTmp[0]);
                cbbuf[1] = Convert.ToByte(sTmp[1]);
                cbbuf[2] = Convert.ToByte(sTmp[2]);
                int k = 0;
                int m = (int)Math.Round(intLen / 2.0 - 1.0);
                for (int n = 0; n <= m; n++)
                {
                    cbbuf[n + 3] = Convert.ToByte(_request.printStr.Substring(k, 2), 16);
                    k += 2;
                }
                cbIsLong = true;
            }

            if (_request.msgTyp == msgType.Sale && _request.amount == "000000000000")
            { return []; }

            if (_request.msgTyp == msgType.BillPayment)
            {
                if (_request.billID.Trim().Length < 6 || _request.paymentID.Trim().Length < 6)
                { return []; }
            }

            s = _request.bankId switch
            {
                1 => "TEJARAT_BANK",
                2 => "Day_Bank    ",
                3 => "PasargadBank",
                4 => "_KESHAVARZI_",
                5 => "_MABNA_CARD_",
                _ => "TEJARAT_BANK",
            };
            bufApp(buf, s);

            s = _request.msgTyp switch
            {
                msgType.Sale             => "0200",
                msgType.BalanceInquiry   => "0231",
                msgType.BillPayment      => "0217",
                msgType.SpecialPayment   => "0220",
                msgType.StanReq          => "0500",
                _                        => ""
            };
            bufApp(buf, s);

            bufApp(buf, _request.terminalID);

            if (_request.msgTyp == msgType.BalanceInquiry)
                bufApp(buf, "0".PadLeft(12, '0'));
            else
                bufApp(buf, _request.amount);

            // The stored STAN is read again on each build, matching what CreateMessage would send
            // for the same state.
            bufApp(buf, getStan());

            if (cbIsLong)
                bufApp(buf, cbbuf);
            else
                bufApp(buf, _request.printStr);

            if (_request.msgTyp == msgType.BillPayment)
            {
                string chk    = "";
                string billLen = "";
                string payLen  = "";

                if (pmtCheckDigit(_request.billID.ToCharArray(), 1) < 0)
                { return []; }
                if (pmtCheckDigit(_request.paymentID.ToCharArray(), 2) < 0)
                { return []; }

                var combined = _request.billID + _request.paymentID;
                if (pmtCheckDigit(combined.ToCharArray(), 1) < 0)
                { return []; }

                billLen = _request.billID.Length.ToString().PadLeft(4, '0');
                payLen  = _request.paymentID.Length.ToString().PadLeft(4, '0');
                int lenVal = int.Parse(billLen) + 2 + _request.paymentID.Length + 2;
                chk = lenVal.ToString().PadLeft(4, '0');

                if (_request.POSSerialEnable)
                {
                    lenVal = int.Parse(chk) + _request.POSSerialData!.Length;
                    chk = lenVal.ToString().PadLeft(4, '0');
                }

                bufApp(buf, str2bcd(chk));
                if (_request.POSSerialEnable)
                    bufApp(buf, _request.POSSerialData!);
                bufApp(buf, str2bcd(billLen));
                bufApp(buf, _request.billID);
                bufApp(buf, str2bcd(payLen));
                bufApp(buf, _request.paymentID);
            }
            else if (_request.msgTyp == msgType.SpecialPayment)
            {
                string chk       = "";
                string msgLenStr = "";
                string chk2      = "0000";

                chk = _request.spServiceID.Length.ToString().PadLeft(4, '0');

                int lenVal;
                if (_request.MultiAccEnable)
                {
                    lenVal = 2 + int.Parse(chk) + 2 + _request.MultiAccData!.Length;
                    msgLenStr = lenVal.ToString().PadLeft(4, '0');
                }
                else
                {
                    lenVal = 2 + int.Parse(chk) + 2;
                    msgLenStr = lenVal.ToString().PadLeft(4, '0');
                }

                if (_request.POSSerialEnable)
                {
                    lenVal = int.Parse(msgLenStr) + _request.POSSerialData!.Length;
                    msgLenStr = lenVal.ToString().PadLeft(4, '0');
                }

                if (_request.MultiAccEnable)
                {
                    chk2 = _request.MultiAccData!.Length.ToString().PadLeft(4, '0');
                    if (int.Parse(chk2) > 0 && _request.MultiAccTableVer)
                    {
                        lenVal = int.Parse(msgLenStr) + 4;
                        msgLenStr = lenVal.ToString().PadLeft(4, '0');
                    }
                }

                bufApp(buf, str2bcd(msgLenStr));
                if (_request.POSSerialEnable)
                    bufApp(buf, _request.POSSerialData!);
                bufApp(buf, str2bcd(chk));
                bufApp(buf, _request.spServiceID);
                bufApp(buf, str2bcd(chk2));
                bufApp(buf, _request.MultiAccData ?? "");
                if (_request.MultiAccTableVer)
                    bufApp(buf, _request.MultiAccTableVerData!.PadLeft(4, '0'));
            }
            else if (_request.msgTyp == msgType.Sale && _request.MultiAccEnable)
            {
                string msgLenStr = _request.MultiAccData!.Length.ToString().PadLeft(4, '0');
                if (int.Parse(msgLenStr) > 0)
                {
                    int lenVal;
                    if (_request.MultiAccTableVer)
                    {
                        lenVal = int.Parse(msgLenStr) + 4;
                        msgLenStr = lenVal.ToString().PadLeft(4, '0');
                    }
                    if (_request.POSSerialEnable)
                    {
                        lenVal = int.Parse(msgLenStr) + _request.POSSerialData!.Length;
                        msgLenStr = lenVal.ToString().PadLeft(4, '0');
                    }
                    bufApp(buf, str2bcd(msgLenStr));
                    if (_request.POSSerialEnable)
                        bufApp(buf, _request.POSSerialData!);
                    bufApp(buf, _request.MultiAccData!);
                    if (_request.MultiAccTableVer)
                        bufApp(buf, _request.MultiAccTableVerData!.PadLeft(4, '0'));
                }
            }
            else
            {
                string chk = "0000";
                if (_request.POSSerialEnable)
                {
                    int lenVal = int.Parse(chk) + _request.POSSerialData!.Length;
                    chk = lenVal.ToString().PadLeft(4, '0');
                }
                bufApp(buf, str2bcd(chk));
                if (_request.POSSerialEnable)
                    bufApp(buf, _request.POSSerialData!);
            }
        }
        else
        {
            // withClass != 0

            _crequest.terminalID = _crequest.terminalID.PadLeft(8, '0');
            _crequest.amount     = _crequest.amount.PadLeft(12, '0');

            if (_crequest.printStr == null || _crequest.printStr.Length == 0 || _crequest.msgTyp != msgType.Sale)
            {
                _crequest.printStr = " ".PadRight(24, ' ');
                cbIsLong = false;
            }
            else
            {
                int intLen = _crequest.printStr.Length;
                cbbuf = new byte[(int)Math.Round(intLen / 2.0 + 2.0) + 1];
                var dblTmp = intLen / 2.0;
                var sTmp   = dblTmp.ToString().PadLeft(3, '0');
                cbbuf[0] = Convert.ToByte(sTmp[0]);
                cbbuf[1] = Convert.ToByte(sTmp[1]);
                cbbuf[2] = Convert.ToByte(sTmp[2]);
                int k = 0;
                int m = (int)Math.Round(intLen / 2.0 - 1.0);
                for (int n = 0; n <= m; n++)
                {
                    cbbuf[n + 3] = Convert.ToByte(_crequest.printStr.Substring(k, 2), 16);
                    k += 2;
                }
                cbIsLong = true;
            }

            if (_crequest.msgTyp == msgType.Sale && _crequest.amount == "000000000000")
            { return []; }

            if (_crequest.msgTyp == msgType.BillPayment)
            {
                if (_crequest.billID.Trim().Length < 6 || _crequest.paymentID.Trim().Length < 6)
                { return []; }
            }

            s = _crequest.bankId switch
            {
                1 => "TEJARAT_BANK",
                2 => "Day_Bank    ",
                3 => "PasargadBank",
                4 => "_KESHAVARZI_",
                5 => "_MABNA_CARD_",
                _ => "TEJARAT_BANK",
            };
            bufApp(buf, s);

            s = _crequest.msgTyp switch
            {
                msgType.Sale             => "0200",
                msgType.BalanceInquiry   => "0231",
                msgType.BillPayment      => "0217",
                msgType.SpecialPayment   => "0220",
                msgType.StanReq          => "0500",
                _                        => ""
            };
            bufApp(buf, s);

            bufApp(buf, _crequest.terminalID);

            if (_crequest.msgTyp == msgType.BalanceInquiry)
                bufApp(buf, "0".PadLeft(12, '0'));
            else
                bufApp(buf, _crequest.amount);

            bufApp(buf, getStan());

            if (cbIsLong)
                bufApp(buf, cbbuf);
            else
                bufApp(buf, _crequest.printStr);

            if (_crequest.msgTyp == msgType.BillPayment)
            {
                string chk2   = "";
                string billLen = "";
                string payLen  = "";

                if (pmtCheckDigit(_crequest.billID.ToCharArray(), 1) < 0)
                { return []; }
                if (pmtCheckDigit(_crequest.paymentID.ToCharArray(), 2) < 0)
                { return []; }

                var combined = _crequest.billID + _crequest.paymentID;
                if (pmtCheckDigit(combined.ToCharArray(), 1) < 0)
                { return []; }

                billLen = _crequest.billID.Length.ToString().PadLeft(4, '0');
                payLen  = _crequest.paymentID.Length.ToString().PadLeft(4, '0');
                int lenVal = int.Parse(billLen) + 2 + _crequest.paymentID.Length + 2;
                chk2 = lenVal.ToString().PadLeft(4, '0');

                if (_crequest.POSSerialEnable)
                {
                    lenVal = int.Parse(chk2) + _crequest.POSSerialData!.Length;
                    chk2 = lenVal.ToString().PadLeft(4, '0');
                }

                bufApp(buf, str2bcd(chk2));
                if (_crequest.POSSerialEnable)
                    bufApp(buf, _crequest.POSSerialData!);
                bufApp(buf, str2bcd(billLen));
                bufApp(buf, _crequest.billID);
                bufApp(buf, str2bcd(payLen));
                bufApp(buf, _crequest.paymentID);
            }
            else if (_crequest.msgTyp == msgType.SpecialPayment)
            {
                string chk       = "";
                string msgLenStr = "";
                string chk2      = "0000";

                chk = _crequest.spServiceID.Length.ToString().PadLeft(4, '0');

                int lenVal;
                if (_crequest.MultiAccEnable)
                {
                    lenVal = 2 + int.Parse(chk) + 2 + _crequest.MultiAccData!.Length;
                    msgLenStr = lenVal.ToString().PadLeft(4, '0');
                }
                else
                {
                    lenVal = 2 + int.Parse(chk) + 2;
                    msgLenStr = lenVal.ToString().PadLeft(4, '0');
                }

                if (_crequest.POSSerialEnable)
                {
                    lenVal = int.Parse(msgLenStr) + _crequest.POSSerialData!.Length;
                    msgLenStr = lenVal.ToString().PadLeft(4, '0');
                }

                if (_crequest.MultiAccEnable)
                {
                    chk2 = _crequest.MultiAccData!.Length.ToString().PadLeft(4, '0');
                    if (int.Parse(chk2) > 0 && _crequest.MultiAccTableVer)
                    {
                        lenVal = int.Parse(msgLenStr) + 4;
                        msgLenStr = lenVal.ToString().PadLeft(4, '0');
                    }
                }

                bufApp(buf, str2bcd(msgLenStr));
                if (_crequest.POSSerialEnable)
                    bufApp(buf, _crequest.POSSerialData!);
                bufApp(buf, str2bcd(chk));
                bufApp(buf, _crequest.spServiceID);
                bufApp(buf, str2bcd(chk2));
                bufApp(buf, _crequest.MultiAccData ?? "");
                if (_crequest.MultiAccTableVer)
                    bufApp(buf, _crequest.MultiAccTableVerData!.PadLeft(4, '0'));
            }
            else if (_crequest.msgTyp == msgType.Sale && _crequest.MultiAccEnable)
            {
                string msgLenStr = _crequest.MultiAccData!.Length.ToString().PadLeft(4, '0');
                if (int.Parse(msgLenStr) > 0)
                {
                    int lenVal;
                    if (_crequest.MultiAccTableVer)
                    {
                        lenVal = int.Parse(msgLenStr) + 4;
                        msgLenStr = lenVal.ToString().PadLeft(4, '0');
                    }
                    if (_crequest.POSSerialEnable)
                    {
                        lenVal = int.Parse(msgLenStr) + _crequest.POSSerialData!.Length;
                        msgLenStr = lenVal.ToString().PadLeft(4, '0');
                    }
                    bufApp(buf, str2bcd(msgLenStr));
                    if (_crequest.POSSerialEnable)
                        bufApp(buf, _crequest.POSSerialData!);
                    bufApp(buf, _crequest.MultiAccData!);
                    if (_crequest.MultiAccTableVer)
                        bufApp(buf, _crequest.MultiAccTableVerData!.PadLeft(4, '0'));
                }
            }
            else
            {
                string chk = "0000";
                if (_crequest.POSSerialEnable)
                {
                    int lenVal = int.Parse(chk) + _crequest.POSSerialData!.Length;
                    chk = lenVal.ToString().PadLeft(4, '0');
                }
                bufApp(buf, str2bcd(chk));
                if (_crequest.POSSerialEnable)
                    bufApp(buf, _crequest.POSSerialData!);
            }
        }

        // Generate MAC
        if (withClass == 0)
            generateMAC(buf, generateKey(buf, _request.terminalID, 12), ref mac);
        else
            generateMAC(buf, generateKey(buf, _crequest.terminalID, 12), ref mac);

        // As in CreateMessage, the MAC is appended only after it has been computed over the body.
        bufApp(buf, mac);

        bufOrg = new byte[bufferLen - 1 + 1];
        int k2 = bufferLen - 1;
        for (int j = 0; j <= k2; j++)
            bufOrg[j] = buf[j];

        _messageLen = bufferLen;
        // The returned array is the same instance held in bufOrg.
        result = bufOrg;

        return result;
    }

    public int ParseMessage(byte[] buffer, int withClass)
    {
        // Decodes a reply into _response (withClass 0) or _cresponse (otherwise) and returns 0. It
        // returns -1 when the buffer has 8 bytes or fewer, the type code is unknown, or a read
        // runs past the buffer or meets bad BCD. Fields already written before a failure keep
        // their new values.
        int result;
        var ascii = new ASCIIEncoding();
        int offset = 0;

        if (buffer.Length <= 8)
        {
            result = -1;
        }
        else
        {
            string s = "";
            // buff holds everything but the trailing 8 bytes; its only later use is setting
            // bufferLen, while every field is read straight from buffer.
            var buff = new byte[buffer.Length - 9 + 1];
            try
            {
                // Copy all but the trailing 8-byte MAC
                for (int i = buffer.Length - 9, j = 0; j <= i; j++)
                    buff[j] = buffer[j];

                // Byte 0 is a class marker: 1 flags an old-style response and any other value a
                // current one.
                byte @class = buffer[0];
                offset++;

                if (withClass == 0)
                {
                    // clsMessage response parse
                    if (@class == 1)
                        _response.oldResponse = true;
                    else
                        _response.oldResponse = false;

                    // Fixed-width ASCII fields follow: name 12, type 4, app code 2, switch code 2,
                    // terminal 8, amount 12, STAN 6, PAN 19, time 6, date 8, trace number 12,
                    // approval 6, ending at offset 98.
                    _response.BankingAppName = ascii.GetString(buffer, offset, 12);
                    offset += 12;

                    // An unrecognized type code returns -1 at once, leaving BankingAppName and
                    // oldResponse already updated.
                    s = ascii.GetString(buffer, offset, 4);
                    if (s == "0200")
                        _response.msgTyp = msgType.Sale;
                    else if (s == "0231")
                        _response.msgTyp = msgType.BalanceInquiry;
                    else if (s == "0217")
                        _response.msgTyp = msgType.BillPayment;
                    else if (s == "0220")
                        _response.msgTyp = msgType.SpecialPayment;
                    else if (s == "0500")
                        _response.msgTyp = msgType.StanReq;
                    else
                    { return -1; }

                    offset += 4;

                    _response.AppResponseCode = ascii.GetString(buffer, offset, 2);
                    offset += 2;

                    _response.SwitchResponseCode = ascii.GetString(buffer, offset, 2);
                    offset += 2;

                    _response.TerminalID = ascii.GetString(buffer, offset, 8);
                    offset += 8;

                    _response.Amount = ascii.GetString(buffer, offset, 12);
                    offset += 12;

                    _response.STAN = ascii.GetString(buffer, offset, 6);
                    offset += 6;

                    _response.PAN = ascii.GetString(buffer, offset, 19);
                    offset += 19;

                    _response.Timee = ascii.GetString(buffer, offset, 6);
                    offset += 6;

                    _response.Datee = ascii.GetString(buffer, offset, 8);
                    offset += 8;

                    _response.SystemTraceNumber = ascii.GetString(buffer, offset, 12);
                    offset += 12;

                    _response.ApprovalCode = ascii.GetString(buffer, offset, 6);
                    offset += 6;

                    // Bytes 98 and 99 are a BCD section length; 0x00 0x00 means no extra section,
                    // and non-decimal nibbles throw inside the try, giving -1.
                    var bcdBuf = new byte[] { buffer[offset], buffer[offset + 1] };
                    s = bcd2str(bcdBuf);
                    offset += 2;
                    int intLen = Convert.ToInt16(s);

                    if (intLen != 0)
                    {
                        // For bill and special payments the outer length is only tested for zero;
                        // an inner 2-byte BCD length then sizes the text that follows.
                        if (_response.msgTyp == msgType.BillPayment)
                        {
                            bcdBuf = new byte[] { buffer[offset], buffer[offset + 1] };
                            s = bcd2str(bcdBuf);
                            offset += 2;
                            intLen = Convert.ToInt16(s);
                            _response.BillPaidDate = ascii.GetString(buffer, offset, intLen);
                            offset += intLen;
                        }
                        else if (_response.msgTyp == msgType.SpecialPayment)
                        {
                            bcdBuf = new byte[] { buffer[offset], buffer[offset + 1] };
                            s = bcd2str(bcdBuf);
                            offset += 2;
                            intLen = Convert.ToInt16(s);
                            _response.PaymentCode = ascii.GetString(buffer, offset, intLen);
                            offset += intLen;
                        }
                        else if (_response.msgTyp == msgType.Sale && _request.MultiAccEnable)
                        {
                            // Sale extras are copied raw into addBuffer, sized by the outer
                            // length, only while the request has MultiAccEnable set. Other types
                            // with a non-zero length skip nothing, so the POS serial is read right
                            // after the length.
                            addBuffer = new byte[intLen];
                            for (int i = intLen - 1, j = 0; j <= i; j++)
                                addBuffer[j] = buffer[j + offset];
                            offset += intLen;
                        }
                    }

                    // A reply with no extra section must be at least 112 bytes long here, or this
                    // read throws and the method returns -1.
                    _response.POSSerialNo = ascii.GetString(buffer, offset, 12);
                    offset += 12;
                }
                else
                {
                    // clsrequest/clsresponse variant parse
                    if (@class == 1)
                        _cresponse.oldResponse = "True";
                    else
                        _cresponse.oldResponse = "False";

                    // This branch mirrors the one above but writes _cresponse, stores oldResponse
                    // as "True" or "False", and tests _crequest.MultiAccEnable for Sale extras.
                    _cresponse.BankingAppName = ascii.GetString(buffer, offset, 12);
                    offset += 12;

                    s = ascii.GetString(buffer, offset, 4);
                    if (s == "0200")
                        _cresponse.msgTyp = msgType.Sale;
                    else if (s == "0231")
                        _cresponse.msgTyp = msgType.BalanceInquiry;
                    else if (s == "0217")
                        _cresponse.msgTyp = msgType.BillPayment;
                    else if (s == "0220")
                        _cresponse.msgTyp = msgType.SpecialPayment;
                    else if (s == "0500")
                        _cresponse.msgTyp = msgType.StanReq;
                    else
                    { return -1; }

                    offset += 4;

                    _cresponse.AppResponseCode = ascii.GetString(buffer, offset, 2);
                    offset += 2;

                    _cresponse.SwitchResponseCode = ascii.GetString(buffer, offset, 2);
                    offset += 2;

                    _cresponse.TerminalID = ascii.GetString(buffer, offset, 8);
                    offset += 8;

                    _cresponse.Amount = ascii.GetString(buffer, offset, 12);
                    offset += 12;

                    _cresponse.STAN = ascii.GetString(buffer, offset, 6);
                    offset += 6;

                    _cresponse.PAN = ascii.GetString(buffer, offset, 19);
                    offset += 19;

                    _cresponse.Timee = ascii.GetString(buffer, offset, 6);
                    offset += 6;

                    _cresponse.Datee = ascii.GetString(buffer, offset, 8);
                    offset += 8;

                    _cresponse.SystemTraceNumber = ascii.GetString(buffer, offset, 12);
                    offset += 12;

                    _cresponse.ApprovalCode = ascii.GetString(buffer, offset, 6);
                    offset += 6;

                    var bcdBuf = new byte[] { buffer[offset], buffer[offset + 1] };
                    s = bcd2str(bcdBuf);
                    offset += 2;
                    int intLen = Convert.ToInt16(s);

                    if (intLen != 0)
                    {
                        if (_cresponse.msgTyp == msgType.BillPayment)
                        {
                            bcdBuf = new byte[] { buffer[offset], buffer[offset + 1] };
                            s = bcd2str(bcdBuf);
                            offset += 2;
                            intLen = Convert.ToInt16(s);
                            _cresponse.BillPaidDate = ascii.GetString(buffer, offset, intLen);
                            offset += intLen;
                        }
                        else if (_cresponse.msgTyp == msgType.SpecialPayment)
                        {
                            bcdBuf = new byte[] { buffer[offset], buffer[offset + 1] };
                            s = bcd2str(bcdBuf);
                            offset += 2;
                            intLen = Convert.ToInt16(s);
                            _cresponse.PaymentCode = ascii.GetString(buffer, offset, intLen);
                            offset += intLen;
                        }
                        else if (_cresponse.msgTyp == msgType.Sale && _crequest.MultiAccEnable)
                        {
                            addBuffer = new byte[intLen];
                            for (int i = intLen - 1, j = 0; j <= i; j++)
                                addBuffer[j] = buffer[j + offset];
                            offset += intLen;
                        }
                    }

                    _cresponse.POSSerialNo = ascii.GetString(buffer, offset, 12);
                    offset += 12;
                }

                // After a parse, bufferLen holds the reply's length without its last 8 bytes,
                // replacing the built frame's length.
                bufferLen = buff.Length;
            }
            catch (Exception)
            {
                // Any exception from a short or malformed buffer becomes -1 before the STAN is
                // touched.
                return -1;
            }

            // Check and increment STAN on approval
            string response = withClass == 0 ? _response.AppResponseCode! : _cresponse.AppResponseCode!;

            // The STAN advances on an app code of "00" before the switch check below, so a reply
            // approved by the app but declined by the switch still uses up the number.
            if (response == "00")
                incrStan();

            // In that case AppResponseCode is overwritten with "98", and SwitchResponseCode keeps
            // the switch's value.
            if (withClass == 0 && _response.AppResponseCode == "00" && _response.SwitchResponseCode != "00")
                _response.AppResponseCode = "98";
            else if (withClass != 0 && _cresponse.AppResponseCode == "00" && _cresponse.SwitchResponseCode != "00")
                _cresponse.AppResponseCode = "98";

            result = 0;
        }

        return result;
    }

    /// <summary>
    /// Renders each byte as uppercase hex without zero padding, each followed by a space: {0x0A,
    /// 0x1F} gives "A 1F ".
    /// </summary>
    private string byte2str(byte[] buf)
    {
        string s = "";
        foreach (byte b in buf)
            s += $"{b:X} ";
        return s;
    }

    // ── Send / Receive ────────────────────────────────────────────────────────

    public int SendMessage(int withClass)
    {
        // Rebuilds the frame from the current request via CreateMessage on every call, then sends
        // bufOrg. For COM_USB the port is opened, written and closed around each frame and 0 is
        // returned; any other connection type returns ethernetSendMessage's result as it is.
        // Exceptions from the port calls are not caught here.
        int result;

        if (CreateMessage(withClass) < 0)
        {
            result = -1;
        }
        else
        {
            if (com.ConnType == (int)clsCommunication.connectionType.COM_USB)
            {
                com.open();
                // bufferLen was set just above by CreateMessage to the full frame length, MAC
                // included.
                com.send(bufOrg, bufferLen);
                com.close();
            }
            else
            {
                return com.ethernetSendMessage(bufOrg);
            }
            result = 0;
        }

        return result;
    }

    /// <summary>
    /// Writes buf to filename, creating or replacing the file; the pre-create step runs only when
    /// the file is missing, and its handle is disposed before WriteAllBytes opens the file again.
    /// </summary>
    public static void tofileByte(byte[] buf, string filename)
    {
        if (!System.IO.File.Exists(filename))
        {
            using var f = System.IO.File.Create(filename, buf.Length + 1);
        }
        System.IO.File.WriteAllBytes(filename, buf);
    }

    /// <summary>
    /// Reads one reply over the port or Ethernet according to ConnType and returns ParseMessage's
    /// code. A null buffer gives -1; a TimeoutException gives -5 after closing the port; any other
    /// exception gives -1 and closes the port only for COM_USB.
    /// </summary>
    public int ReceiveMessage(int withClass)
    {
        int result;
        try
        {
            byte[]? buffer;
            if (com.ConnType == (int)clsCommunication.connectionType.COM_USB)
            {
                com.open();
                buffer = com.receive();
                com.close();
            }
            else
            {
                buffer = com.ethernetRecieveMessage();
            }

            if (buffer == null)
            {
                return -1;
            }

            result = ParseMessage(buffer, withClass);
        }
        catch (TimeoutException)
        {
            // close runs here whatever the connection type.
            com.close();
            result = -5;
        }
        catch (Exception)
        {
            if (com.ConnType == (int)clsCommunication.connectionType.COM_USB)
                com.close();
            result = -1;
        }

        return result;
    }

    // ── _clsMessage interface ─────────────────────────────────────────────────

    [ComVisible(true)]
    [Guid("882d860d-365b-4949-98d5-22eb325199ff")]
    public interface _clsMessage
    {
        /// <summary>
        /// The DispIds fix the COM dispatch slots used by late-bound callers; each accessor repeats
        /// its property's id, and renumbering changes what existing clients call.
        /// </summary>
        [DispId(1)] byte[] MultiAccData { [DispId(1)] get; }

        [DispId(2)] bool MACActive { [DispId(2)] get; [DispId(2)] set; }

        [DispId(3)] request_s request { [DispId(3)] get; [DispId(3)] set; }

        [DispId(4)] response_s response { [DispId(4)] get; }

        [DispId(5)] clsrequests crequest { [DispId(5)] get; [DispId(5)] set; }

        [DispId(6)] clsresponses cresponse { [DispId(6)] get; }

        /// <summary>
        /// COM clients can get the frame bytes here; CreateMessage itself is private and is reached
        /// only through SendMessage.
        /// </summary>
        [DispId(7)] byte[] CreateMessageBuf(int withClass);

        [DispId(8)] int ParseMessage(byte[] buffer, int withClass);

        [DispId(9)] int SendMessage(int withClass);

        [DispId(10)] int ReceiveMessage(int withClass);
    }
}
