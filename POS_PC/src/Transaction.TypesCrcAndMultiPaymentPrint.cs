/*
 * Builds a multi-payment request for a POS terminal, sends it, and returns the result of parsing
 * the terminal's reply; it also holds the CRC engine that seals the request. MultiPayment checks
 * the total and up to ten account/amount/payer entries, and confirms a card swipe unless an
 * earlier call already did. It then packs tag-length-value fields into a buffer, appends a CRC16
 * over them, and prefixes the frame with its four-digit ASCII length. The frame goes out over the
 * static accepted socket or over a serial port built from the Port settings, and the reply bytes
 * go to ExtractReceiveBytes. Failures come back as return_codes values; TCP failures close the
 * socket, and each call opens and closes its own serial port.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using System.Security.Cryptography;
using System.IO.Ports;

namespace POS_PC
{
    public partial class Transaction
    {
        public string DllVersion = "01.04.11";
        public string DllReleaseDate = "1395/6/13";

        /// <summary>
        /// This digits-only form is what MultiPayment passes through ByteArray2BCD into tag A1,
        /// while dllType goes into tag A0 as plain ASCII. The public DllVersion and DllReleaseDate
        /// fields are not sent anywhere in this file.
        /// </summary>
        private string dllVersion = "010411";
        private string dllType = ".NET";

        /// <summary>
        /// Serial settings for this instance; the serial branch of MultiPayment builds a new
        /// SerialPort from these values on every call.
        /// </summary>
        private Port PC_PORT = new Port();

        /// <summary>
        /// Success is 100 rather than 0, so callers must compare against RET_OK and not against
        /// zero. ERR_POS_PC_OTHER (200) is the catch-all default.
        /// </summary>
        public enum return_codes : int
        {
            RET_OK = 100,
            ERR_PC_INVALID_REC_SIZE = 101,
            ERR_POS_INVALID_DATA = 102,
            ERR_PC_INVALID_REC_PROCESS_CODE = 103,
            ERR_PC_INVALID_AMOUNT = 104,
            ERR_PC_INVALID_INPUT_PAYERID = 105,
            ERR_PC_INVALID_INPUT_TIMEOUT = 106,
            ERR_PC_PORT_TIMEOUT_FOR_REC = 107,
            ERR_POS_RESPONSE_RECEIVED_TOO_LATE = 108,
            ERR_POS_FAILED_TRANSACTION = 109,
            ERR_POS_PRINTER = 110,
            ERR_POS_COMMUNICATION = 111,
            ERR_POS_TO_SEND_TRANSACTION = 112,
            ERR_PC_INVALID_INPUT_PORTNAME = 113,
            ERR_POS_USER_ABORT = 114,
            ERR_PC_INVALID_INPUT_BILLID = 115,
            ERR_PC_INVALID_INPUT_PAYID = 116,
            ERR_PC_PORT_OPEN_FAILED = 117,
            ERR_PC_PORT_ACCESS_FAILED = 118,
            ERR_PC_INVALID_PORT_STATE = 119,
            ERR_PC_INVALID_PORT_PARAMETERS = 120,
            ERR_PC_INVALID_PORT_NAME = 121,
            ERR_PC_NULL_STR_TO_WRITE_IN_PORT = 122,
            ERR_PC_PORT_TIMEOUT_FOR_SEND = 123,
            ERR_POS_CARD_SWIPE_FAILED = 124,
            ERR_PC_INVALID_INPUT_ACCOUNTID = 125,
            ERR_POS_INVALID_INPUT_ACCOUNTID = 126,
            ERR_POS_INVALID_INPUT_PAYERID = 127,
            ERR_POS_INVALID_INPUT_AMOUNT = 128,
            ERR_POS_INVALID_INPUT_REFRENCE_NUMBER = 129,
            ERR_POS_INVALID_INPUT_BILL_ID = 130,
            ERR_POS_INVALID_INPUT_PAYMENT_ID = 131,
            ERR_POS_INVALID_INPUT_ADDITIONALDATA = 132,
            ERR_POS_INVALID_MULTI_PAYMENT_AMOUNT = 133,
            ERR_POS_UNCONFIRM_REC_DATA = 134,
            ERR_PC_INVALID_INPUT_MULTI_PAYMENT_REQUEST_LIST = 161,
            ERR_PC_INVALID_INPUT_MULTI_PAYMENT_AMOUNT = 162,
            ERR_PC_INVALID_INPUT_REFERENCE_NUMBER = 163,
            ERR_POS_PC_CRCERROR_INVALID_DATA = 164,
            ERR_PC_INVALID_POSPC_COMMUNICATION_TYPE = 165,
            ERR_PC_INVALID_INPUT_TCP_SOCKET_PORT = 166,
            ERR_PC_INVALID_INPUT_TCP_SOCKET_RECEIVED_TIMEOUT = 167,
            ERR_PC_TCP_SOCKET_FAILED = 168,
            ERR_PC_TCP_SOCKET_SEND_MSG_FAILED = 169,
            ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED = 170,
            ERR_PC_INVALID_INPUT_MERCHANT_MESSAGE = 171,
            ERR_PC_PREPARE_TLV_MSG_FAILED = 172,
            ERR_PC_PORT_EXCEPTION_FOR_REC = 173,
            ERR_PC_NULL_STR_IN_READ_PORT = 174,
            ERR_PC_CALCULATE_CRC_ERROR = 175,
            ERR_PC_INVALID_INPUT_MERCHANT_FIELD = 176,
            ERR_POS_PC_OTHER = 200
        }

        /// <summary>
        /// One entry of a multi-payment request. All three fields are strings and are checked by
        /// the multiPayment_* and PayerID validators before use. A null AccountID marks the end of
        /// the used part of an array.
        /// </summary>
        public struct MultiPaymentReqDataSet
        {
            public string AccountID;
            public string Amount;
            public string PayerID;
        }

        private string m_SerialTransaction = "";
        private string m_TraceNumber = "";
        private string m_TerminalNo = "";
        private string m_TransactionDate = "";
        private string m_TransactionTime = "";
        private string m_PAN = "";
        private string m_BIN = "";
        private string m_AccountNo = "";
        private string m_ReasonCode = "";
        bool IsCardSwipedFlag = false;

         /// <summary>
         /// These sockets are static, so every Transaction instance shares them. MultiPayment
         /// writes and reads only through TransactionAcceptDescriptor, and closes it with
         /// TCPSocketClose after a send or receive failure or a fatal result.
         /// </summary>
         static Socket DllListennerDescriptor = null;
         static    Socket TransactionAcceptDescriptor = null;
        /// <summary>
        /// Default serial settings: COM1 at 9600 baud, 8 data bits, no parity, one stop bit.
        /// ReadTimeout is in milliseconds (180000 ms is three minutes) and also bounds the polling
        /// loop that waits for the reply.
        /// </summary>
        private class Port
        {
            public int ReadTimeout = 180000;
            public string PortName = "COM1";
            public int BaudRate = 9600;
            public Parity Parity = Parity.None;
            public int DataBits = 8;
            public StopBits StopBits = StopBits.One;
        }

        
        /// <summary>
        /// Generic parameterised CRC engine. Init must run first because it fills the masks, the
        /// lookup table and both forms of the initial value. The four calculation methods are
        /// alternative algorithms for the same configured CRC; CalcCRCITT ignores the configuration
        /// entirely.
        /// </summary>
        private class CRCTool
        {
            public enum CRCCode
            {
                CRC_CCITT,
                CRC16,
                CRC32
            }

            // Width of the CRC value.
            private int order = 16;

            // Polynomial.
            private ulong polynom = 0x1021;

            // Do the direct (true) or reverse (false) calculation? 
            private int direct = 1;

            // Initial value of the CRC register.
            private ulong crcinit = 0xFFFF;

            // Final Xor value.
            private ulong crcxor = 0;

            // Reverse data bytes?
            private int refin = 0;

            // Reverse CRC value before final Xor?
            private int refout = 0;

            // Code mask for the specified CRC value width.
            private ulong crcmask;

            // Mask for the most significant bit of the CRC register.
            private ulong crchighbit;

            // crcinit for direct calculation.
            private ulong crcinit_direct;

            // crcinit for nondirect (reverse) calculation.
            private ulong crcinit_nondirect;

            // Lookup table for crctablefast()
            private ulong[] crctab = new ulong[256];

            public CRCTool()
            {
            }

            // Parameter Setup Routine. This routine must be called before any other routines in this module.
            public void Init(CRCCode CodingType)
            {
                // The three presets are the well-known CRC-CCITT (MSB-first), CRC-16 (reflected,
                // polynomial 0x8005, init 0) and CRC-32 (reflected, init and final XOR all ones).
                // A value outside the enum leaves the field defaults in place, and those match the
                // CCITT preset.
                switch (CodingType)
                {
                    case CRCCode.CRC_CCITT:
                        this.order = 16;
                        this.direct = 1;
                        this.polynom = 0x1021;
                        this.crcinit = 0xFFFF;
                        this.crcxor = 0;
                        this.refin = 0;
                        this.refout = 0;
                        break;
                    case CRCCode.CRC16:
                        this.order = 16;
                        this.direct = 1;
                        this.polynom = 0x8005;
                        this.crcinit = 0x0000;
                        this.crcxor = 0;
                        this.refin = 1;
                        this.refout = 1;
                        break;
                    case CRCCode.CRC32:
                        this.order = 32;
                        this.direct = 1;
                        this.polynom = 0x04C11DB7;
                        this.crcinit = (ulong)0xFFFFFFFF;
                        this.crcxor = (ulong)0xFFFFFFFF;
                        this.refin = 1;
                        this.refout = 1;
                        break;
                }
                // The mask is built in two steps so that order 32 (or up to 64) never shifts 1 by
                // the full width. For order 16: ((1<<15)-1)<<1 | 1 gives 0xFFFF, and crchighbit is
                // 0x8000.
                this.crcmask = (((1ul << (order - 1)) - 1ul) << 1) | 1ul;
                this.crchighbit = (1ul << (order - 1));
                // The table depends on refin, order and polynom, so it must be generated after the
                // switch has set them.
                generate_crc_table();
                // Every preset sets direct to 1, so the else branch runs. It runs the register
                // backwards order times, giving the augmented (nondirect) initial value that
                // crctable and crcbitbybit start from. crctablefast and crcbitbybitfast use
                // crcinit as it stands.
                if (direct <= 0)
                {
                    crcinit_nondirect = crcinit;
                    UInt64 crc = crcinit;
                    for (int i = 0; i < order; i++)
                    {
                        ulong bit = crc & crchighbit;
                        crc <<= 1;
                        if (bit != 0) crc ^= polynom;
                    }
                    crc &= crcmask;
                    crcinit_direct = crc;
                }
                else
                {
                    crcinit_direct = crcinit;
                    UInt64 crc = crcinit;
                    for (int i = 0; i < order; i++)
                    {
                        ulong bit = crc & 1;
                        if (bit != 0) crc ^= polynom;
                        crc >>= 1;
                        if (bit != 0) crc |= crchighbit;
                    }
                    crcinit_nondirect = crc;
                }
            }

            //CALCULATE CRC USING TABLE.
            public UInt64 crctablefast(byte[] p)
            {
                // Direct table algorithm: no trailing zero bytes are needed. For reflected CRCs
                // the register itself is reflected first, so that the right-shifting loop sees it
                // in LSB-first order.
                UInt64 crc = crcinit_direct;
                if (refin > 0) crc = reflect(crc, order);
                if (refin == 0)
                {
                    for (int i = 0; i < p.Length; i++)
                    {
                        // MSB-first update. The top byte of the register, XORed with the data
                        // byte, indexes the table, and the shifted-out bits are dropped later by
                        // the final mask.
                        crc = (crc << 8) ^ crctab[((crc >> (order - 8)) & 0x00ff) ^ p[i]];
                    }
                }
                else
                {
                    for (int i = 0; i < p.Length; i++)
                    {
                        // LSB-first update for reflected CRCs. This is the path MultiPayment uses
                        // with CRC16, where the table entries are already reflected.
                        crc = (crc >> 8) ^ crctab[(crc & 0x00ff) ^ p[i]];
                    }
                }

                // The table path already leaves the register reflected when refin is set, so a
                // final reflection is needed only when refout differs from refin. For CRC16 both
                // are 1, so no reflection happens here, the XOR is 0, and the result is masked to
                // 16 bits.
                if ((refout ^ refin) > 0) crc = reflect(crc, order);
                crc ^= crcxor;
                crc &= crcmask;
                return crc;
            }

            //CALCULATE CRC USING TABLE.
            public ulong crctable(byte[] p)
            {
                // Augmented table algorithm: each data byte is shifted into the register, and
                // order/8 zero bytes are pushed through afterwards to flush it. It must start from
                // crcinit_nondirect to match crctablefast.
                ulong crc = crcinit_nondirect;
                if (refin > 0) crc = reflect(crc, order);

                if (refin == 0)
                {
                    for (int i = 0; i < p.Length; i++)
                    {
                        crc = ((crc << 8) | p[i]) ^ crctab[(crc >> (order - 8)) & 0x00ff];
                    }
                }
                else
                {
                    for (int i = 0; i < p.Length; i++)
                    {
                        crc = (ulong)(((int)(crc >> 8) | (((int)p[i]) << (order - 8))) ^ (int)crctab[crc & 0x00ff]);
                    }
                }
                if (refin == 0)
                {
                    // Flushing loop: order/8 passes, for example two for a 16-bit CRC, each
                    // feeding the register's top byte through the table with a zero data byte.
                    for (int i = 0; i < (order / 8); ++i)
                    {
                        crc = (crc << 8) ^ crctab[(crc >> (order - 8)) & 0x00ff];
                    }
                }
                else
                {
                    for (int i = 0; i < (order / 8); ++i)
                    {
                        crc = (crc >> 8) ^ crctab[crc & 0x00ff];
                    }
                }
                if ((refout ^ refin) > 0) crc = reflect(crc, order);
                crc ^= crcxor;
                crc &= crcmask;
                return crc;
            }

            //CALCULATE CRC BIT BY BIT. 
            public ulong crcbitbybit(byte[] p)
            {
                ulong c;
                ulong bit;
                int i;
                // Classic shift-register division. Each data bit enters at bit 0, and the
                // polynomial is applied when the bit shifted out of the top was set. The following
                // loop pushes order zero bits through to finish the division.
                ulong crc = crcinit_nondirect;
                for (i = 0; i < p.Length; ++i)
                {
                    c = (ulong)p[i];
                    if (refin > 0) c = reflect(c, 8);
                    for (bit = 0x80; bit > 0; bit >>= 1)
                    {
                        UInt64 c15 = crc & crchighbit;
                        crc <<= 1;
                        if ((c & bit) > 0) crc |= 1;
                        if (c15 > 0) crc ^= polynom;
                    }
                }
                for (i = 0; i < order; ++i)
                {
                    UInt64 c15 = crc & crchighbit;
                    crc <<= 1;
                    if (c15 > 0) crc ^= polynom;
                }
                // Only refout is checked here, because the input bits were reflected one byte at a
                // time and the register was never reflected.
                if (refout > 0)
                {
                    crc = reflect(crc, order);
                }
                crc ^= crcxor;
                crc &= crcmask;

                return crc;
            }

            //CALCULATE CRC BIT BY BIT WITH AUGMENTED INITIAL VALUE.
            public ulong crcbitbybitfast(byte[] p)
            {
                ulong c;
                ulong bit;
                int i;
                // Non-augmented bit-by-bit form. Each data bit is XORed into the outgoing top bit
                // instead of entering at the bottom, so no zero-bit flush is needed and the direct
                // initial value is used.
                ulong crc = crcinit_direct;
                for (i = 0; i < p.Length; ++i)
                {
                    c = (ulong)p[i];
                    if (refin > 0) c = reflect(c, 8);
                    for (bit = 0x80; bit > 0; bit >>= 1)
                    {
                        UInt64 c15 = crc & crchighbit;
                        crc <<= 1;
                        if ((c & bit) != 0) c15 ^= crchighbit;
                        if (c15 != 0) crc ^= polynom;
                    }
                }
                if (refout > 0) crc = reflect(crc, order);
                crc ^= crcxor;
                crc &= crcmask;

                return crc;
            }


            /*******************************************
              The function calculates the CRC over the data buffer passed and returns 
              a 16-bit CRC*/
            public ushort CalcCRCITT(byte[] p)
            {
                // Fixed CRC-CCITT with init 0xFFFF and polynomial 0x1021, processed MSB-first;
                // Init settings have no effect on it. The uint register grows past 16 bits, but
                // only the low 16 bits feed the result, and the cast on return keeps just those.
                uint crc = 0xFFFF;
                uint mask = 0x8000;
                uint data;
                for (int i = 0; i < p.Length; i++)
                {
                    // Each data byte is moved to bits 8..15 so that its current bit can be
                    // compared with the register's top bit through the same 0x8000 mask.
                    data = ((uint)p[i]) << 8;
                    /*    Perform modulo-2 division, a bit at a time    */
                    for (int j = 0; j < 8; j++)
                    {
                        /*    Try to divide the current data bit    */
                        if (((crc ^ data) & mask) != 0)
                        {
                            crc = (crc << 1) ^ 0x1021;
                        }
                        else
                        {
                            crc = crc << 1;
                        }
                        data <<= 1;
                    }
                }
                return ((ushort)crc);
            }
            private ulong reflect(ulong crc, int bitnum)
            {
                // reflects the lower 'bitnum' bits of 'crc'
                ulong i, j = 1, crcout = 0;
                // Walks from the highest of the bitnum bits down while j walks up, mirroring the
                // bit order. For example, reflect(0x01, 8) is 0x80 and reflect(0x3, 4) is 0xC.
                // Bits above bitnum are dropped.
                for (i = (ulong)1 << (bitnum - 1); i > 0; i >>= 1)
                {
                    if ((crc & i) > 0) crcout |= j;
                    j <<= 1;
                }
                return (crcout);
            }

            /// <summary>
            /// Each entry is the register after eight division steps on one byte placed in the top
            /// byte. For reflected CRCs the index is reflected going in and the entry is reflected
            /// coming out, so the right-shifting loops can use the table directly.
            /// </summary>
            private void generate_crc_table()
            {
                // make CRC lookup table used by table algorithms
                int i, j;
                ulong bit, crc;
                for (i = 0; i < 256; i++)
                {
                    crc = (ulong)i;
                    if (refin > 0) crc = reflect(crc, 8);
                    crc <<= order - 8;
                    for (j = 0; j < 8; j++)
                    {
                        bit = crc & crchighbit;
                        crc <<= 1;
                        if (bit > 0) crc ^= polynom;
                    }
                    if (refin > 0) crc = reflect(crc, order);
                    crc &= crcmask;
                    this.crctab[i] = crc;

                }
            }
        }

        private class TCPSocket
        {
        }

        /// <summary>
        /// PrintDetail is copied unchanged as the single value byte of tag B8. Apart from the
        /// thrown exceptions not caught here, the result is either a validation or I/O code from
        /// this method or whatever ExtractReceiveBytes returns for the reply.
        /// </summary>
        public return_codes MultiPayment(string TotalAmount, MultiPaymentReqDataSet[] RequestList, byte PrintDetail)
        {
            return_codes tmp_ret = return_codes.ERR_POS_PC_OTHER;
            string TransactionType = "";
            UInt64 SumOfAmounts=0;
            string AccountID ="";
            string Amount ="";
            string PayerID = "";
            string MultiPaymentRequestStr ="";
            int i = 0;
            return_codes ret = return_codes.ERR_POS_CARD_SWIPE_FAILED;
            return_codes CommunicationRetValue = return_codes.ERR_POS_PC_OTHER;
                
                byte [] bytes = null;
                byte[] strBytes = null;
                byte[] TLV = new byte[1024];
                byte[] MSGTlvLength = null;
                byte[] FullMsgBuffer = null;
                int AbsoluteIndx= 0;
                int idx2 = 0;
                int MsgLen = 0;
                int FullMsgLen = 0;
                string tmp_MsgLen = "";
                  int BytesRead = 0;

               // Read once so that the send path and every close decision use the same value. The
               // comparison with "TCP/IP" ignores case, and any other value that passes
               // CheckCommuType takes the serial path.
               string CommunicationType = Globals.POSPC_CommunicationType;

 
                CommunicationRetValue = CheckCommuType();
                if (CommunicationRetValue != return_codes.RET_OK)
                    return CommunicationRetValue;
 
                  if (!AmountValidity (TotalAmount))
                        return return_codes.ERR_PC_INVALID_AMOUNT;

                  // The array must hold 1 to 10 entries; an empty array is rejected before any
                  // entry is read.
                  if (RequestList.Length ==0 || RequestList.Length >10)
                        return return_codes.ERR_PC_INVALID_INPUT_MULTI_PAYMENT_REQUEST_LIST;

                     i=0;
                while (i < RequestList.Length)
                {
                    // Entries after the first null AccountID are ignored even if they are filled
                    // in, so an array of 10 may carry fewer real payments.
                    if (RequestList[i].AccountID == null)  //if last amount is found, quit the loop
                    {
                        break;
                    }

                    AccountID = RequestList[i].AccountID;
                    if (!multiPayment_AccountIDValidity(AccountID))
                        return return_codes.ERR_PC_INVALID_INPUT_ACCOUNTID;

                    Amount = RequestList[i].Amount;
                    if (!multiPayment_AmountValidity(Amount))
                        return return_codes.ERR_PC_INVALID_AMOUNT;
                    // Parsing relies on multiPayment_AmountValidity having accepted the string
                    // just above; the running sum is compared with the total after the loop.
                    SumOfAmounts += UInt64.Parse(Amount);

                    PayerID = RequestList[i].PayerID;
                    if (!PayerIDValidity(PayerID))
                        return return_codes.ERR_PC_INVALID_INPUT_PAYERID;

                    // Each entry adds "AccountID,Amount,PayerID;" to the list. For example, two
                    // entries give "A1,1000,P1;A2,2500,P2;". This string becomes the value of tag
                    // B7.
                    MultiPaymentRequestStr += RequestList[i].AccountID + ',' + RequestList[i].Amount + ',' + RequestList[i].PayerID + ';';
                    i++;
                    
                }
                // The entries must add up exactly to the total. For example, amounts 1000 and 2500
                // need TotalAmount "3500". If the first entry is already null, the sum is 0, and
                // this check or the length check below rejects the request.
                if (SumOfAmounts != UInt64.Parse(TotalAmount))
                        return return_codes.ERR_PC_INVALID_INPUT_MULTI_PAYMENT_AMOUNT;

                    // The 400 limit is also why the B7 length further down fits in a UInt16 and
                    // sometimes needs the long form.
                    if (MultiPaymentRequestStr.Length < 1 || MultiPaymentRequestStr.Length > 400)
                        return return_codes.ERR_PC_INVALID_INPUT_MULTI_PAYMENT_REQUEST_LIST;
                  
                         // The swipe check runs only while the flag is false. After one success,
                         // later calls on this instance skip IsCardSwiped as long as the flag
                         // stays set.
                         if (!IsCardSwipedFlag)
                    {
                        ret = IsCardSwiped();
                        if (ret == return_codes.RET_OK)
                            IsCardSwipedFlag = true;
                        else
                        {
                           return ret;
                        }
                    }

                // Any exception while building the frame, including writing past the 1024-byte TLV
                // buffer, is caught below and returned as ERR_PC_PREPARE_TLV_MSG_FAILED.
                try
                {
                  AbsoluteIndx = 0;
              
                 strBytes = null;
                 strBytes = System.Text.Encoding.ASCII.GetBytes(dllType);

                // Each field is written as a tag byte, a one-byte length and the value bytes, with
                // AbsoluteIndx tracking the next free position. The tags in order are A0 type, A1
                // version, A2 transaction type, B0 total, B7 list and B8 print flag.
                TLV[AbsoluteIndx] = 0xa0;
                AbsoluteIndx++;
                TLV[AbsoluteIndx] = (byte)strBytes.Length;
                AbsoluteIndx++;
                for (idx2 = 0; idx2 < strBytes.Length; idx2++)
                {
                    TLV[AbsoluteIndx] = strBytes[idx2];
                    AbsoluteIndx++;
                }
                
                strBytes = null;
                strBytes = System.Text.Encoding.ASCII.GetBytes(dllVersion);
                bytes = null;
                bytes = ByteArray2BCD(strBytes);
                TLV[AbsoluteIndx] = 0xa1;
                AbsoluteIndx++;
                TLV[AbsoluteIndx] = (byte)bytes.Length;
                AbsoluteIndx++;
                for (idx2 = 0; idx2 < bytes.Length; idx2++)
                {
                    TLV[AbsoluteIndx] = bytes[idx2];
                    AbsoluteIndx++;
                }


               // The same code is passed later to ExtractReceiveBytes along with TotalAmount, so
               // the reply is checked against this request.
               TransactionType = "04";              //Transaction type

                strBytes = System.Text.Encoding.ASCII.GetBytes(TransactionType);
                bytes = null;
                bytes = ByteArray2BCD(strBytes);
                TLV[AbsoluteIndx] = 0xa2;
                AbsoluteIndx++;
                TLV[AbsoluteIndx] = (byte)bytes.Length;
                AbsoluteIndx++;
                for (idx2 = 0; idx2 < bytes.Length; idx2++)
                {
                    TLV[AbsoluteIndx] = bytes[idx2];
                    AbsoluteIndx++;
                }


                strBytes = System.Text.Encoding.ASCII.GetBytes(TotalAmount);
                bytes = null;
                bytes = ByteArray2BCD(strBytes);
                TLV[AbsoluteIndx] = 0xb0;
                AbsoluteIndx++;
                TLV[AbsoluteIndx] = (byte)bytes.Length;
                AbsoluteIndx++;
                for (idx2 = 0; idx2 < bytes.Length; idx2++)
                {
                    TLV[AbsoluteIndx] = bytes[idx2];
                    AbsoluteIndx++;
                }



               strBytes = System.Text.Encoding.ASCII.GetBytes(MultiPaymentRequestStr);
                TLV[AbsoluteIndx] = 0xB7;
                 AbsoluteIndx++;
               
                // Lengths up to 254 take one byte. Longer ones are written as 0xFF followed by the
                // two bytes of the UInt16. For example, a 300-byte list gives FF 2C 01 on a
                // little-endian machine, because BitConverter uses the machine's byte order.
                UInt16 valLength = (UInt16)strBytes.Length;
                if (valLength < 255)
                {
                    TLV[AbsoluteIndx] = (byte)(valLength);
                    AbsoluteIndx++;
                }
                else
                {
                    TLV[AbsoluteIndx] = 255;
                    AbsoluteIndx++;
                    MSGTlvLength = null;
                    MSGTlvLength = System.BitConverter.GetBytes(valLength);
                    for (idx2 = 0; idx2 < MSGTlvLength.Length; idx2++)
                    {
                        TLV[AbsoluteIndx] = MSGTlvLength[idx2];
                        AbsoluteIndx++;
                    }

                }

                for (idx2 = 0; idx2 < strBytes.Length; idx2++)
                {
                    TLV[AbsoluteIndx] = strBytes[idx2];
                    AbsoluteIndx++;
                }

            
                TLV[AbsoluteIndx] = 0xb8;
                AbsoluteIndx++;
                // The print flag always has length 1, so the length byte is fixed.
                TLV[AbsoluteIndx] = 0x01;   //Length
                AbsoluteIndx++;
                TLV[AbsoluteIndx] = PrintDetail;
                AbsoluteIndx++;
 
                //Calculate CRC
                try
                {
                    // The CRC covers only the TLV bytes written so far, not the length prefix
                    // added later. They are copied into an exact-size array because the table
                    // routine runs over the whole array it is given.
                    CRCTool crc = new CRCTool();
                    byte[] crcBuffer = new byte[AbsoluteIndx];

                    for (idx2 = 0; idx2 < AbsoluteIndx; idx2++)
                    {
                        crcBuffer[idx2] = TLV[idx2];
                    }

                    crc.Init(CRCTool.CRCCode.CRC16);
                    // With the CRC16 preset the mask is 0xFFFF, so the cast to UInt16 loses
                    // nothing. The two CRC bytes are appended in BitConverter's machine byte
                    // order.
                    UInt16 calculatedCRC = (UInt16)crc.crctablefast(crcBuffer);

                    byte[] tempByte = new byte[2];

                    tempByte = System.BitConverter.GetBytes(calculatedCRC);                

                    for (idx2 = 0; idx2 < tempByte.Length; idx2++)
                    {
                        TLV[AbsoluteIndx] = tempByte[idx2];
                        AbsoluteIndx++;
                    }
                }
                catch(Exception e)
                {
                    return return_codes.ERR_PC_CALCULATE_CRC_ERROR;
                }
             
                   MsgLen = AbsoluteIndx;
                    // The four extra bytes are the ASCII length prefix, and the length they state
                    // includes themselves. For example, 60 TLV bytes give FullMsgLen 64 and the
                    // prefix "0064".
                    FullMsgLen = MsgLen + 4;

                    FullMsgBuffer = new byte[FullMsgLen];
                

                    tmp_MsgLen = "";
                     tmp_MsgLen=FullMsgLen.ToString().PadLeft(4,'0');
                    strBytes = System.Text.Encoding.ASCII.GetBytes(tmp_MsgLen);
                for (i = 0; i < strBytes.Length; i++)
                {
                    FullMsgBuffer[i] = strBytes[i];
                 }
                     
                     int j =0, j2 = 0;
                       // The previous loop leaves i at 4, so the TLV bytes are copied directly
                       // after the prefix, and j2 walks the TLV buffer from 0.
                       for (j=i; j < FullMsgLen; ++j)
                        {
                           FullMsgBuffer[j] = TLV[j2];
                           j2++;
                        }
                  }
             catch (Exception e)
                  {

                      // On a build failure only the TCP connection needs closing, because the
                      // serial port has not been opened yet on that path.
                      if (CommunicationType.ToUpper() == "TCP/IP".ToUpper())
                          TCPSocketClose();
                      return return_codes.ERR_PC_PREPARE_TLV_MSG_FAILED;
                  }
              if (CommunicationType.ToUpper() == "TCP/IP".ToUpper())
                  {
                try
                {
                    TransactionAcceptDescriptor.Send(FullMsgBuffer);  
                }
                catch (Exception e)
                {
                    TCPSocketClose();
                    return return_codes.ERR_PC_TCP_SOCKET_SEND_MSG_FAILED;
                }
                
                    try
                    {
                        byte[] TransmitBufferTemp = new byte[1024];

                        // Socket.ReceiveTimeout is in milliseconds. If it runs out, Receive
                        // throws, and the catch below turns that into
                        // ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED.
                        TransactionAcceptDescriptor.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, Globals.POSPC_TCPCOMMU_SocketRecTimeout);

                        BytesRead = 0;
                        // The first Receive waits for the reply, and the rest is then read up to the
                        // length given in its 4-digit prefix. A first return of 0 means the peer
                        // closed the connection.
                        BytesRead = TransactionAcceptDescriptor.Receive(TransmitBufferTemp);
                        if (BytesRead ==0)
                        {
                            TCPSocketClose();
                            return return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED;
                        }
                        // The returned count is the total number of bytes now in
                        // TransmitBufferTemp, and it sets the size of the exact copy handed to the
                        // parser.
                        BytesRead = ReceiveRemainingReply(ref TransmitBufferTemp, BytesRead);

                        byte[] POSRequestData = new byte[BytesRead];
                        for (i = 0; i < BytesRead; i++)
                        {
                            POSRequestData[i] = TransmitBufferTemp[i];
                        }
                        CommunicationRetValue = ExtractReceiveBytes(POSRequestData, TransactionType, TotalAmount);                
                    }
                    catch (Exception e)
                    {
                        TCPSocketClose();
                        return return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED;
                    }
                  }
              else
              {
                  // A new port object is built from PC_PORT on every call and closed on every exit
                  // from this branch, so nothing serial carries over between calls. Writes give up
                  // after 15000 ms.
                  SerialPort POSPort = new SerialPort(PC_PORT.PortName, PC_PORT.BaudRate, PC_PORT.Parity,PC_PORT.DataBits, PC_PORT.StopBits);
                  POSPort.Handshake = Handshake.None;
                  POSPort.WriteTimeout = 15000;
                  POSPort.ReadTimeout = PC_PORT.ReadTimeout;  
                      try
                      {
                          POSPort.Open();
                              
                      }
                      catch (System.InvalidOperationException InvalidOperationException)//port already open
                      {
                          return return_codes.ERR_PC_PORT_OPEN_FAILED;
                       
                      }
                      catch (System.ArgumentOutOfRangeException ArgumentOutOfRangeException)
                      {
                      
                          return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                      }
                      catch (System.ArgumentException ArgumentException)
                      {
                          return return_codes.ERR_PC_INVALID_PORT_NAME;
                      }
                      catch (System.IO.IOException IOException)
                      {
                          return return_codes.ERR_PC_INVALID_PORT_STATE;
                      }
                      catch (System.UnauthorizedAccessException UnauthorizedAccessException)
                      {
                          return return_codes.ERR_PC_PORT_ACCESS_FAILED;
                      }
                      try
                      {
                          POSPort.Write(FullMsgBuffer, 0, FullMsgBuffer.Length);
                      }
                      catch (System.ArgumentNullException ArgumentNullException)
                      {
                          SerialPortClose(POSPort);
                          return return_codes.ERR_PC_NULL_STR_TO_WRITE_IN_PORT;
                      }
                      catch (System.InvalidOperationException InvalidOperationException)//port was not opened
                      {
                          SerialPortClose(POSPort);
                          return return_codes.ERR_PC_PORT_OPEN_FAILED;
                             
                      }
                      catch (System.ArgumentOutOfRangeException ArgumentOutOfRangeException)
                      {
                          SerialPortClose(POSPort);
                          return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                      }
                      catch (System.ArgumentException ArgumentException)
                      {
                          SerialPortClose(POSPort);
                          return return_codes.ERR_PC_INVALID_PORT_NAME;
                      }
                      catch (System.TimeoutException TimeoutException)
                      {
                          SerialPortClose(POSPort);
                          return return_codes.ERR_PC_PORT_TIMEOUT_FOR_SEND;
                      }

                      try
                      {
                          //Read available bytes in port
                          int BytesToRead = 0;
                          // Builds the receive deadline from ReadTimeout in milliseconds, 180 s by
                          // default.
                          TimeSpan time_span = new TimeSpan(0, 0, 0, 0, POSPort.ReadTimeout);
                          DateTime time_loop_start = System.DateTime.Now;
                          int oldBytes = 0;
                          while (System.DateTime.Now < time_loop_start + time_span)
                          {
                              try
                              {
                                  // The reply counts as complete once the byte count is nonzero
                                  // and has not changed over one 20 ms sleep. For example, 30
                                  // bytes on one poll and 30 on the next ends the wait.
                                  oldBytes = BytesToRead;
                                  Thread.Sleep(20);
                                  BytesToRead = POSPort.BytesToRead;
                                  if ((BytesToRead == oldBytes) && (BytesToRead != 0))
                                      break;
                              }
                              catch (System.IO.IOException DllException)
                              {
                                  SerialPortClose(POSPort);
                                  return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                              }
                              catch (System.InvalidOperationException DllException)
                              {
                                  SerialPortClose(POSPort);
                                  return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                              }
                          }
                          // Zero bytes after the loop means nothing arrived before the deadline.
                          // Data still growing when the deadline passes is read as it stands.
                          if (BytesToRead == 0)
                          {
                              SerialPortClose(POSPort);
                              return return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;
                          }

                          byte[] POSRequestData = new byte[BytesToRead];

                          BytesRead = 0;
                          try
                          {
                              // Reads the number of bytes counted by the polling loop into an
                              // array of exactly that size.
                              BytesRead = POSPort.Read(POSRequestData, 0, BytesToRead);
                          }
                          catch (System.ArgumentNullException ArgumentNullException)
                          {
                              SerialPortClose(POSPort);
                              return return_codes.ERR_PC_NULL_STR_IN_READ_PORT;
                          }
                          catch (System.InvalidOperationException InvalidOperationException)
                          {
                              SerialPortClose(POSPort);
                              return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                          }
                          catch (System.ArgumentOutOfRangeException ArgumentOutOfRangeException)
                          {
                              SerialPortClose(POSPort);
                              return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                          }
                          catch (System.ArgumentException ArgumentException)
                          {
                              SerialPortClose(POSPort);
                              return return_codes.ERR_PC_INVALID_PORT_NAME;
                         }
                          catch (System.TimeoutException TimeoutException)
                          {
                              SerialPortClose(POSPort);
                              return return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;
                          }
                          // The port is closed before parsing, so ExtractReceiveBytes works only
                          // on the copied bytes.
                          SerialPortClose(POSPort);
                      

                          CommunicationRetValue = ExtractReceiveBytes(POSRequestData, TransactionType,TotalAmount);
                      }
                      catch (Exception e)
                      {
                          SerialPortClose(POSPort);
                          return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                      }
              
            }
        // The serial branch has already closed its port. For TCP, the socket stays open for later
        // calls unless IS_FATAL_ERROR judges the parsed result fatal.
        if (CommunicationType.ToUpper() == "TCP/IP".ToUpper())
          if (IS_FATAL_ERROR(CommunicationRetValue))
             TCPSocketClose();

          return CommunicationRetValue;
        }

    }
}
