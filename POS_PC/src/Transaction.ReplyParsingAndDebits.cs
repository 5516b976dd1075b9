/*
 * Sends a goods-and-services debit request to a payment terminal over TCP or a serial port, then
 * turns the terminal's reply into a return code plus transaction fields. Debits_Goods_And_Service
 * first validates the configuration through CheckCommuType and then the inputs, and makes sure a
 * card swipe has succeeded. It builds a tag-length-value body, appends a CRC16 and prefixes a
 * four-digit ASCII total length. The reply uses the same framing, which ExtractReceiveBytes
 * unwraps: it checks the length and CRC, walks the tags and confirms the echoed transaction code
 * and amount. The m_ fields it shares with the rest of the class are reset on every parse and
 * filled only when the terminal reports success.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Threading;


namespace POS_PC
{
    public partial class Transaction
    {
        /// <summary>
        /// Parses one framed reply: four ASCII digits giving the whole frame length, then the tag
        /// records, then two CRC bytes. inTransPCode and inTransSendAmount are the transaction code
        /// and amount that were sent, and the reply must echo both. Returns RET_OK only when the
        /// frame, CRC, echoes and response code all pass. Any exception not handled inside, such as
        /// reading past the buffer end on a truncated record, becomes ERR_POS_PC_OTHER.
        /// </summary>
        private return_codes ExtractReceiveBytes(byte[] inRecData, string inTransPCode, string inTransSendAmount)
        {
            // The shared result fields, m_ReasonCode included, are reset before any check. A reply
            // that fails at any step therefore leaves these zero-filled placeholders rather than
            // the previous transaction's values.
            m_SerialTransaction = "000000";
	        m_TraceNumber = "000000000000";
	        m_TransactionDate = "0000000000";
	        m_TransactionTime = "00000";
	        m_PAN = "0000";
	        m_BIN = "000000";
            m_TerminalNo = "00000000";
            m_AccountNo = "00000000000000";
            m_ReasonCode = "";

            // Parsed values go into these locals first and reach the m_ fields only after the
            // response code reads "00" and the amount matches, so success publishes all fields
            // together.
            string SerialTransactionTemp = "000000";
            string TraceNumberTemp = "000000000000";
            string TransactionDateTemp = "0000000000";
            string TransactionTimeTemp = "00000";
            string PANTemp = "0000";
            string BINTemp = "000000";
            string TerminalNoTemp = "00000000";
            string AccountNoTemp = "00000000000000";
            string GC_C4_InfoResponseTemp = "";
            string transAmountRecTemp = "";
            // This starting value survives to the return when the response code is numeric but
            // outside 1..99, for example "-1".
            return_codes retVal = return_codes.ERR_POS_PC_OTHER;

	        int RecLength = 0;
	        int tempIndes, i;
	        string tempStr ="";
	        byte GC_type_temp, GC_le_temp;
            byte[] aByte = null;
            byte[] bByte = null;
            UInt16 tempAppSelCounter = 0;

            try
            {
                //---------------------------------------------------
                byte[] recvBytes = new byte[inRecData.Length];

                // The method works on its own copy of the caller's array.
                for (i = 0; i < inRecData.Length; i++)
                {
                    recvBytes[i] = inRecData[i];
                }
                //-------------------------------------------
                string sRecLength = "";
                // The first four bytes are ASCII digits for the total frame length, prefix and CRC
                // included; e.g. "0045" gives RecLength 45. A non-digit prefix makes
                // Convert.ToInt32 throw, and the outer catch turns that into ERR_POS_PC_OTHER. A
                // reply shorter than four bytes fails the same way.
                for (i = 0; i < 4; i++)
                {
                    sRecLength = sRecLength + Convert.ToChar(recvBytes[i]);
                }
                RecLength = Convert.ToInt32(sRecLength);

                //----------------------------------------------------
                if (RecLength != recvBytes.Length)    //ERR_INVALID_REC_SIZE	
                {
                    // The declared length must equal the number of bytes actually passed in, so a
                    // partial or padded read is rejected before any tag is read.
                    return return_codes.ERR_PC_INVALID_REC_SIZE;
                }
                //----------------------------------------------------
                byte[] tempCRCBytes = new byte[2]; ;
                tempIndes = RecLength - 2;
                // The last two bytes are the CRC as sent; for RecLength 45 they sit at indexes 43
                // and 44.
                for (i = 0, tempIndes = RecLength - 2; tempIndes < RecLength; i++, tempIndes++)
                {
                    tempCRCBytes[i] = recvBytes[tempIndes];

                }

                int ContainCRCBytesLen = 0;
                byte[] calculateCRCByte = new byte[2];
                try
                {
                    CRCTool crcTool = new CRCTool();
                    // The CRC covers only the bytes between the length prefix and the CRC itself,
                    // indexes 4 through RecLength-3; for RecLength 45 that is 39 bytes. A frame of
                    // 4 or 5 bytes makes this length negative, so the array allocation throws and
                    // the catch reports ERR_PC_CALCULATE_CRC_ERROR.
                    ContainCRCBytesLen = recvBytes.Length - 4 - 2;

                    byte[] containCRCBytesBytes = new byte[ContainCRCBytesLen];
                    for (i = 0, tempIndes = 4; i < ContainCRCBytesLen; i++, tempIndes++)
                    {
                        containCRCBytesBytes[i] = recvBytes[tempIndes];

                    }

                    // The same CRCTool setup with crctablefast is used when the request is built
                    // in Debits_Goods_And_Service. A change of CRC variant must be made in both
                    // places.
                    crcTool.Init(CRCTool.CRCCode.CRC16);
                    UInt16 value = 0;
                    value = (UInt16)crcTool.crctablefast(containCRCBytesBytes);
                    // BitConverter writes the 16-bit value in host byte order (low byte first on
                    // little-endian machines). The comparison below therefore expects the trailer
                    // in the order Debits_Goods_And_Service appends it.
                    calculateCRCByte = System.BitConverter.GetBytes(value);
                }
                catch (Exception ex)
                {
                    return return_codes.ERR_PC_CALCULATE_CRC_ERROR;
                }


                try
                {
                    // The bytes are compared one at a time, and any mismatch returns
                    // ERR_POS_PC_CRCERROR_INVALID_DATA before a single tag is parsed.
                    if (calculateCRCByte.Length == tempCRCBytes.Length)//ERR_INVALID_REC_CRC
                    {
                        for (i = 0; i < calculateCRCByte.Length; i++)
                        {
                            if (calculateCRCByte[i] != tempCRCBytes[i])
                            {
                                return return_codes.ERR_POS_PC_CRCERROR_INVALID_DATA;
                            }
                        }
                    }
                    else
                    {
                        return return_codes.ERR_POS_PC_CRCERROR_INVALID_DATA;
                    }
                }
                catch (Exception ex)
                {
                    return return_codes.ERR_POS_PC_CRCERROR_INVALID_DATA;
                }

                //--------------------------


                int TLVLen = RecLength - 4 - 2;
                // The tag region is the same span the CRC covered: RecLength minus the four prefix
                // bytes and the two CRC bytes.
                byte[] TLVBytes = new byte[TLVLen];
                for (i = 0, tempIndes = 4; i < TLVLen; i++, tempIndes++)
                {
                    TLVBytes[i] = recvBytes[tempIndes];
                }


                //--------------------------------------------
                for (i = 0; i < TLVBytes.Length; )
                {

                    GC_type_temp = 0;

                    // Each record is one tag byte, one length byte and that many value bytes, and
                    // i advances past all three so the next pass starts on the next tag. The
                    // length is a single unsigned byte, so a value holds at most 255 bytes.
                    GC_type_temp = TLVBytes[i];
                    i++;

                    switch (GC_type_temp)
                    {

                        // Tag 0xc0 carries the response text as raw characters, one char per byte.
                        // Only its first two characters are used, after the loop, to pick the
                        // return code.
                        case (0xc0):
                            GC_le_temp = 0;
                            GC_le_temp = TLVBytes[i];
                            i++;

                            tempStr = "";
                            for (tempIndes = 0; tempIndes < GC_le_temp; tempIndes++)
                            {
                                tempStr = tempStr + Convert.ToChar(TLVBytes[i]);
                                i++;
                            }
                            GC_C4_InfoResponseTemp = tempStr;
                            break;

                        // Tag 0xc1 passes its value bytes through BCD2ByteArray and appends the
                        // decimal value of each resulting byte in order; e.g. {1, 23, 4} yields
                        // "1234". Leading zeros are kept here and removed by Int64.Parse only on
                        // success.
                        case (0xc1):
                            GC_le_temp = 0;
                            GC_le_temp = TLVBytes[i];
                            i++;

                            bByte = new byte[GC_le_temp];
                            for (tempIndes = 0; tempIndes < GC_le_temp; tempIndes++)
                            {
                                bByte[tempIndes] = TLVBytes[i];
                                i++;
                            }
                            aByte = BCD2ByteArray(bByte);

                            tempStr = "";
                            tempAppSelCounter = 0;
                            for (tempIndes = 0; tempIndes < aByte.Length; tempIndes++)
                            {
                                tempAppSelCounter = Convert.ToUInt16(aByte[tempIndes]);
                                tempStr = tempStr + tempAppSelCounter.ToString();
                            }
                            SerialTransactionTemp = tempStr;
                            break;

                        // Tag 0xc2 is decoded the same way as 0xc1 into the trace number string.
                        case (0xc2):
                            GC_le_temp = 0;
                            GC_le_temp = TLVBytes[i];
                            i++;

                            bByte = new byte[GC_le_temp];
                            for (tempIndes = 0; tempIndes < GC_le_temp; tempIndes++)
                            {
                                bByte[tempIndes] = TLVBytes[i];
                                i++;
                            }
                            aByte = BCD2ByteArray(bByte);

                            tempStr = "";
                            tempAppSelCounter = 0;
                            for (tempIndes = 0; tempIndes < aByte.Length; tempIndes++)
                            {
                                tempAppSelCounter = Convert.ToUInt16(aByte[tempIndes]);
                                tempStr = tempStr + tempAppSelCounter.ToString();
                            }
                            TraceNumberTemp = tempStr;
                            break;


                        // Tags 0xc3 and 0xc4 are taken as raw characters, one char per byte, with
                        // no BCD step. They are stored unchanged as the date and time.
                        case (0xc3):
                            GC_le_temp = 0;
                            GC_le_temp = TLVBytes[i];
                            i++;

                            tempStr = "";
                            for (tempIndes = 0; tempIndes < GC_le_temp; tempIndes++)
                            {
                                tempStr = tempStr + Convert.ToChar(TLVBytes[i]);
                                i++;
                            }
                            TransactionDateTemp = tempStr;
                            break;

                        case (0xc4):
                            GC_le_temp = 0;
                            GC_le_temp = TLVBytes[i];
                            i++;

                            tempStr = "";
                            for (tempIndes = 0; tempIndes < GC_le_temp; tempIndes++)
                            {
                                tempStr = tempStr + Convert.ToChar(TLVBytes[i]);
                                i++;
                            }
                            TransactionTimeTemp = tempStr;
                            break;

                        // Tags 0xc5 and 0xc6 use the same BCD step but append each byte's ToString
                        // directly. The resulting strings are stored as they are, without the
                        // Int64.Parse step applied to the other numeric fields.
                        case (0xc5):
                            GC_le_temp = 0;
                            GC_le_temp = TLVBytes[i];
                            i++;

                            bByte = new byte[GC_le_temp];
                            for (tempIndes = 0; tempIndes < GC_le_temp; tempIndes++)
                            {
                                bByte[tempIndes] = TLVBytes[i];
                                i++;
                            }
                            aByte = BCD2ByteArray(bByte);

                            tempStr = "";
                            for (tempIndes = 0; tempIndes < aByte.Length; tempIndes++)
                            {
                                tempStr = tempStr + aByte[tempIndes].ToString();
                            }
                            PANTemp = tempStr;
                            break;

                        case (0xc6):
                            GC_le_temp = 0;
                            GC_le_temp = TLVBytes[i];
                            i++;

                            bByte = new byte[GC_le_temp];
                            for (tempIndes = 0; tempIndes < GC_le_temp; tempIndes++)
                            {
                                bByte[tempIndes] = TLVBytes[i];
                                i++;
                            }
                            aByte = BCD2ByteArray(bByte);

                            tempStr = "";
                            for (tempIndes = 0; tempIndes < aByte.Length; tempIndes++)
                            {
                                tempStr = tempStr + aByte[tempIndes].ToString();
                            }
                            BINTemp = tempStr;
                            break;

                        // Tags 0xc7 and 0xc8 are decoded like 0xc1. On success they become the
                        // terminal and account numbers, with leading zeros removed.
                        case (0xc7):
                            GC_le_temp = 0;
                            GC_le_temp = TLVBytes[i];
                            i++;

                            bByte = new byte[GC_le_temp];
                            for (tempIndes = 0; tempIndes < GC_le_temp; tempIndes++)
                            {
                                bByte[tempIndes] = TLVBytes[i];
                                i++;
                            }
                            aByte = BCD2ByteArray(bByte);

                            tempStr = "";
                            tempAppSelCounter = 0;
                            for (tempIndes = 0; tempIndes < aByte.Length; tempIndes++)
                            {
                                tempAppSelCounter = Convert.ToUInt16(aByte[tempIndes]);
                                tempStr = tempStr + tempAppSelCounter.ToString();
                            }
                            TerminalNoTemp = tempStr;
                            break;

                        case (0xc8):
                            GC_le_temp = 0;
                            GC_le_temp = TLVBytes[i];
                            i++;

                            bByte = new byte[GC_le_temp];
                            for (tempIndes = 0; tempIndes < GC_le_temp; tempIndes++)
                            {
                                bByte[tempIndes] = TLVBytes[i];
                                i++;
                            }
                            aByte = BCD2ByteArray(bByte);

                            tempStr = "";
                            tempAppSelCounter = 0;
                            for (tempIndes = 0; tempIndes < aByte.Length; tempIndes++)
                            {
                                tempAppSelCounter = Convert.ToUInt16(aByte[tempIndes]);
                                tempStr = tempStr + tempAppSelCounter.ToString();
                            }
                            AccountNoTemp = tempStr;
                            break;

                        // Tag 0xa2 echoes the transaction code that was sent.
                        case (0xa2):
                            GC_le_temp = 0;
                            GC_le_temp = TLVBytes[i];
                            i++;

                            bByte = new byte[GC_le_temp];
                            for (tempIndes = 0; tempIndes < GC_le_temp; tempIndes++)
                            {
                                bByte[tempIndes] = TLVBytes[i];
                                i++;
                            }
                            aByte = BCD2ByteArray(bByte);

                            tempStr = "";
                            tempAppSelCounter = 0;
                            for (tempIndes = 0; tempIndes < aByte.Length; tempIndes++)
                            {
                                tempAppSelCounter = Convert.ToUInt16(aByte[tempIndes]);
                                tempStr = tempStr + tempAppSelCounter.ToString();
                            }
                            // Both sides are compared as numbers, so "01" sent and a decoded "1"
                            // match. A mismatch returns ERR_PC_INVALID_REC_PROCESS_CODE at once,
                            // even if tags remain. Text that is not a number makes UInt16.Parse
                            // throw into the outer catch.
                            if (UInt16.Parse(inTransPCode) != UInt16.Parse(tempStr))
                            {
                                return return_codes.ERR_PC_INVALID_REC_PROCESS_CODE;
                            }
                            break;

                        // Tag 0xb0 echoes the amount. Int64.Parse drops leading zeros, so a
                        // decoded "000015000" becomes "15000".
                        case (0xb0):
                            GC_le_temp = 0;
                            GC_le_temp = TLVBytes[i];
                            i++;

                            bByte = new byte[GC_le_temp];
                            for (tempIndes = 0; tempIndes < GC_le_temp; tempIndes++)
                            {
                                bByte[tempIndes] = TLVBytes[i];
                                i++;
                            }
                            aByte = BCD2ByteArray(bByte);

                            tempStr = "";
                            tempAppSelCounter = 0;
                            for (tempIndes = 0; tempIndes < aByte.Length; tempIndes++)
                            {
                                tempAppSelCounter = Convert.ToUInt16(aByte[tempIndes]);
                                tempStr = tempStr + tempAppSelCounter.ToString();
                            }
                            transAmountRecTemp = Int64.Parse(tempStr).ToString();
                            break;

                    }//switch (GC_type_temp) ends:
                }//for ends
                //------------------------------------------------------------

                if (GC_C4_InfoResponseTemp.Substring(0, 2) == "00") //RET_OK ;
                {
                    // Response code "00" means success, and the amount is then compared as an
                    // exact string against the caller's Amount. A reply without tag 0xb0 leaves an
                    // empty string and fails with ERR_PC_INVALID_AMOUNT. If tag 0xc0 was absent or
                    // shorter than two characters, Substring throws and the outer catch returns
                    // ERR_POS_PC_OTHER.
                    if (transAmountRecTemp != inTransSendAmount) return return_codes.ERR_PC_INVALID_AMOUNT;


	                // Int64.Parse strips leading zeros from these numeric fields, e.g. "000123"
	                // becomes "123". A value that is not a whole number, or is too large for
	                // Int64, throws into the outer catch.
	                m_SerialTransaction = Int64.Parse(SerialTransactionTemp).ToString();
	                m_TraceNumber = Int64.Parse(TraceNumberTemp).ToString();
	                m_TransactionDate = TransactionDateTemp;
	                m_TransactionTime = TransactionTimeTemp;
	                m_PAN = PANTemp;
	                m_BIN = BINTemp;
                    m_AccountNo = Int64.Parse(AccountNoTemp).ToString();
                    m_TerminalNo = Int64.Parse(TerminalNoTemp).ToString();

                    retVal = return_codes.RET_OK;
             
                }
                else if (GC_C4_InfoResponseTemp.Substring(0, 2) == "FE")
                {
                    // Each two-letter code maps to exactly one return code. The comparisons are
                    // case sensitive, so a lowercase code falls through to the numeric branch,
                    // where it fails to parse.
                    retVal = return_codes.ERR_POS_INVALID_DATA;

                }
                else if (GC_C4_InfoResponseTemp.Substring(0, 2) == "FB")
                {
                    retVal = return_codes.ERR_POS_INVALID_INPUT_AMOUNT;

                }
                else if (GC_C4_InfoResponseTemp.Substring(0, 2) == "FT")
                {
                    retVal = return_codes.ERR_POS_INVALID_MULTI_PAYMENT_AMOUNT;

                }
                else if (GC_C4_InfoResponseTemp.Substring(0, 2) == "FC")
                {
                    retVal = return_codes.ERR_POS_INVALID_INPUT_PAYERID;

                }
                else if (GC_C4_InfoResponseTemp.Substring(0, 2) == "FI")
                {
                    retVal = return_codes.ERR_POS_INVALID_INPUT_ADDITIONALDATA;

                }
                else if (GC_C4_InfoResponseTemp.Substring(0, 2) == "FL")
                {
                    retVal = return_codes.ERR_POS_UNCONFIRM_REC_DATA;

                }
                else if (GC_C4_InfoResponseTemp.Substring(0, 2) == "FU")
                {
                    retVal = return_codes.ERR_POS_USER_ABORT;

                }
                else if (GC_C4_InfoResponseTemp.Substring(0, 2) == "FD")
                {
                    retVal = return_codes.ERR_POS_TO_SEND_TRANSACTION;

                }
                else if (GC_C4_InfoResponseTemp.Substring(0, 2) == "FA")
                {
                    retVal = return_codes.ERR_POS_COMMUNICATION;

                }
                else if (GC_C4_InfoResponseTemp.Substring(0, 2) == "FF")
                {
                    retVal = return_codes.ERR_POS_RESPONSE_RECEIVED_TOO_LATE;

                }
                else if (GC_C4_InfoResponseTemp.Substring(0, 2) == "FH")
                {
                    retVal = return_codes.ERR_POS_INVALID_INPUT_ACCOUNTID;

                }
                else if (GC_C4_InfoResponseTemp.Substring(0, 2) == "FG")
                {
                    retVal = return_codes.ERR_POS_INVALID_INPUT_BILL_ID;

                }
                else if (GC_C4_InfoResponseTemp.Substring(0, 2) == "FP")
                {
                    retVal = return_codes.ERR_POS_INVALID_INPUT_PAYMENT_ID;

                }
                else if (GC_C4_InfoResponseTemp.Substring(0, 2) == "FR")
                {
                    // A terminal-side "FR" is reported with the same code this method uses for a
                    // local CRC mismatch.
                    retVal = return_codes.ERR_POS_PC_CRCERROR_INVALID_DATA;

                }
                else if (GC_C4_InfoResponseTemp.Substring(0, 2) == "FM")
                {
                    retVal = return_codes.ERR_POS_INVALID_INPUT_REFRENCE_NUMBER;

                }
                else if (GC_C4_InfoResponseTemp.Substring(0, 2) == "FS")
                {
                    retVal = return_codes.ERR_POS_PC_OTHER;

                }
                else   //ERR_POS_FAILED_TRANSACTION OR ERR_POS_PC_OTHER
                {
                    try
                    {
                        // Any other code is tried as a decimal number: "05" gives 5, which lies in
                        // 1..99, so the code is kept in m_ReasonCode and the result is
                        // ERR_POS_FAILED_TRANSACTION. Letters throw a FormatException and yield
                        // ERR_POS_PC_OTHER. Numeric text outside the range leaves retVal at its
                        // initial ERR_POS_PC_OTHER.
                        if (Convert.ToInt16(GC_C4_InfoResponseTemp.Substring(0, 2)) > 0 && Convert.ToInt16(GC_C4_InfoResponseTemp.Substring(0, 2)) < 100)   //ERR_POS_FAILED_TRANSACTION
                        {
                            m_ReasonCode = GC_C4_InfoResponseTemp.Substring(0, 2);
                            retVal = return_codes.ERR_POS_FAILED_TRANSACTION;
                        }
                    }
                    catch (Exception ex)
                    {
                        retVal = return_codes.ERR_POS_PC_OTHER;
                    }
                    
                }

                //------
                return retVal;
            }
            catch (System.Exception ex)
            {
                return return_codes.ERR_POS_PC_OTHER;
            }
        }






        //*****************************************************************
        private return_codes CheckCommuType()
        {
            // Checks the communication settings before anything is built or sent. The type from
            // Globals must pass IsPosPcCommuConfigOK first. The branch then validates either the
            // TCP port and receive timeout from Globals, or the serial port name and read timeout
            // from PC_PORT. The first failing check decides the return code, and RET_OK means all
            // checks passed.
            return_codes RetVal = return_codes.RET_OK;
            string CommunicationType = Globals.POSPC_CommunicationType;
            string tmpPort;
            int DataRecTimeOut;

            if (IsPosPcCommuConfigOK(CommunicationType) == false) return return_codes.ERR_PC_INVALID_POSPC_COMMUNICATION_TYPE;           
            // Both sides are upper-cased, so "tcp/ip" also selects TCP; any other accepted type
            // takes the serial branch.
            if (CommunicationType.ToUpper() == "TCP/IP".ToUpper())
            {
                tmpPort = Globals.POSPC_TCPCOMMU_SocketPortNumebr;
                DataRecTimeOut = Globals.POSPC_TCPCOMMU_SocketRecTimeout;

                if (TCP_SocketPortNumberValidity(tmpPort) == false) return return_codes.ERR_PC_INVALID_INPUT_TCP_SOCKET_PORT;
                if (TCP_SocketRecTimeoutValidity(DataRecTimeOut) == false) return return_codes.ERR_PC_INVALID_INPUT_TCP_SOCKET_RECEIVED_TIMEOUT;
            }
            else
            {
                if (PortNameValidity(PC_PORT.PortName) == false) return return_codes.ERR_PC_INVALID_INPUT_PORTNAME;
                if (TimeoutValidity(PC_PORT.ReadTimeout) == false) return return_codes.ERR_PC_INVALID_INPUT_TIMEOUT;
            }

            return RetVal;

        }//private return_codes CheckCommuType() ends  



        //***********************************************************************
        //***************************Debits Goods And Service********************
        //***********************************************************************
        public return_codes Debits_Goods_And_Service(string Amount,
                                                     string PayerID,
                                                     string MerchantMsg,
                                                     string MerchantadditionalData)
        {
            // Builds, sends and reads one debit transaction. Amount and PayerID are checked by
            // AmountValidity and PayerIDValidity. MerchantMsg is hex text and
            // MerchantadditionalData is free text, and an empty value for either leaves its tag
            // out. Returns a validation, framing or transport code, or else the result of
            // ExtractReceiveBytes.
            return_codes retVal = return_codes.ERR_POS_PC_OTHER;
            string TransCode = "";

            return_codes cardSwipe_status = return_codes.ERR_POS_CARD_SWIPE_FAILED;
            return_codes ValidityCheck_retVal = return_codes.ERR_POS_PC_OTHER;

            byte[] MerchantMsgByte = null;
            byte[] MerchantadditionalDataByte = null;

            //------------------------------------------------------------------------
            //-------------------------------------------------------------------------
            byte[] TotalBytes = new byte[1024];
            //----------------------------
            //TLV -LIKE...
            byte[] AATEMPByte = null;
            byte[] RequestBytes = null;
            // RequestBytesLen is the write position in TotalBytes. Once the CRC is appended it is
            // also the body length, to which the four-byte length prefix is added.
            int RequestBytesLen = 0;
            //----------
            int ii;
            int rLen, PacketLen;
            string PacketLen_Str = "";
            byte[] idataBytes = null;
            byte[] bcdBytes = null;
            //---------------------------------------------------------------------------

            string CommunicationType = Globals.POSPC_CommunicationType;
            //-------------------------------------------------------------------
            //------------THIS PART CONTAIN CHECK OF DATA VALIDIY BEFORE SENDING TO TO DEVICE PORT AND TCP-------------
            ValidityCheck_retVal = CheckCommuType();
            // Configuration is checked before the inputs, so a bad port setting is reported even
            // when the amount is also invalid.
            if (ValidityCheck_retVal != return_codes.RET_OK) return ValidityCheck_retVal;
            if (AmountValidity(Amount) == false) return return_codes.ERR_PC_INVALID_AMOUNT;
            if (PayerIDValidity(PayerID) == false) return return_codes.ERR_PC_INVALID_INPUT_PAYERID;


            // Additional data is limited to 100 characters, and its UTF-8 encoding to 255 bytes
            // because that length is written as a single byte. For example, 100 characters of a
            // two-byte script give 200 bytes and pass.
            if (MerchantadditionalData.Length > 0)
            {
                //--MerchantadditionalData----------
                try
                {
                    if (MerchantadditionalData.Length > 100) return return_codes.ERR_PC_INVALID_INPUT_MERCHANT_FIELD;
                    rLen = MerchantadditionalData.Length;
                    byte[] cBytes = Encoding.UTF8.GetBytes(MerchantadditionalData);
                    if (cBytes.Length > 255) return return_codes.ERR_PC_INVALID_INPUT_MERCHANT_FIELD;
                    MerchantadditionalDataByte = new byte[cBytes.Length];
                    System.Array.Copy(cBytes, MerchantadditionalDataByte, cBytes.Length);

                }
                catch (Exception ex)
                {
                    // This is the only failure path in the method that shows a message box.
                    // MessageBox.Show is modal, so the call waits until the user closes it.
                    MessageBox.Show(ex.Message);
                    return return_codes.ERR_PC_INVALID_INPUT_MERCHANT_FIELD;
                }
                
            }
            //------

            if (MerchantMsg.Length > 0)
            {
                //--MerchantMsg------------
                try
                {
                    // The merchant message is hex text. It is upper-cased, then ":" separators and
                    // "0X" and "\X" prefixes are removed, e.g. "0x1a:2b" becomes "1A2B" and then
                    // bytes 0x1A, 0x2B. Upper-casing first is what lets "0x" and "\x" match the
                    // removals.
                    string tempout1 = MerchantMsg.ToUpper();
                    string tempout2 = tempout1.Replace(":", "");
                    string tempout3 = tempout2.Replace("0X", "");
                    string tempout4 = tempout3.Replace("\\X","");
                    string TempMerchantMsgStr = tempout4.Replace("\\X", "");
                    // An odd count of hex digits cannot form whole bytes and is rejected. A pair
                    // that is not hex makes Convert.ToByte throw into the catch below.
                    if (TempMerchantMsgStr.Length % 2 == 0)
                    {
                        rLen = TempMerchantMsgStr.Length;
                        MerchantMsgByte = new Byte[rLen / 2];
                        for (int x1 = 0; x1 < rLen; x1 += 2)
                        {
                            MerchantMsgByte[x1 / 2] = Convert.ToByte(TempMerchantMsgStr.Substring(x1, 2), 16);
                        }

                        // The decoded message may hold at most 160 bytes.
                        if (MerchantMsgByte.Length > 160) return return_codes.ERR_PC_INVALID_INPUT_MERCHANT_MESSAGE;
                    }
                    else
                    {
                        return return_codes.ERR_PC_INVALID_INPUT_MERCHANT_MESSAGE;
                    }
                }
                catch (Exception ex)
                {
                    return return_codes.ERR_PC_INVALID_INPUT_MERCHANT_MESSAGE;
                }
            }
            //-----------

            //------------THIS PART CONTAIN CHECK OF DATA VALIDIY BEFORE SENDING TO TO DEVICE PORT-------------            
            //------------THIS PART CONTAIN CARD SWIPING-----------------
            if (IsCardSwipedFlag == false)
            {
                // The swipe runs only while IsCardSwipedFlag is false. This method sets the flag
                // on success and does not clear it, so a later call skips the swipe.
                cardSwipe_status = IsCardSwiped();
                if (cardSwipe_status == return_codes.RET_OK) IsCardSwipedFlag = true;
                else return cardSwipe_status;
            }
            //------------THIS PART CONTAIN CARD SWIPING END-----------------
            //------------THIS PART CONTAIN MESSAGE WRAPPING-----------------
            try
            {
                RequestBytesLen = 0;
                
                idataBytes = null;
                //--
                idataBytes = System.Text.Encoding.ASCII.GetBytes(dllType);
                // Tag 0xa0 carries dllType as plain ASCII bytes. Every record is written as tag,
                // one length byte, then the value, which is the same layout ExtractReceiveBytes
                // walks.
                TotalBytes[RequestBytesLen] = 0xa0;            
                RequestBytesLen++;
                TotalBytes[RequestBytesLen] = (byte)idataBytes.Length;           
                RequestBytesLen++;
                for (int ix = 0; ix < idataBytes.Length; ix++)
                {
                    TotalBytes[RequestBytesLen] = idataBytes[ix];
                    RequestBytesLen++;
                }
                //----
                //--
                idataBytes = null;
                idataBytes = System.Text.Encoding.ASCII.GetBytes(dllVersion);
                bcdBytes = null;
                // dllVersion, the transaction code, the amount and the payer ID are passed as
                // ASCII through ByteArray2BCD, and the length byte records the converted length.
                bcdBytes = ByteArray2BCD(idataBytes);
                TotalBytes[RequestBytesLen] = 0xa1;               
                RequestBytesLen++;
                TotalBytes[RequestBytesLen] = (byte)bcdBytes.Length;               
                RequestBytesLen++;
                for (int ix = 0; ix < bcdBytes.Length; ix++)
                {
                    TotalBytes[RequestBytesLen] = bcdBytes[ix];
                    RequestBytesLen++;
                }
                //----
                //--
                TransCode = "01";

                idataBytes = null;
                idataBytes = System.Text.Encoding.ASCII.GetBytes(TransCode);
                bcdBytes = null;
                bcdBytes = ByteArray2BCD(idataBytes);
                TotalBytes[RequestBytesLen] = 0xa2;                
                RequestBytesLen++;
                TotalBytes[RequestBytesLen] = (byte)bcdBytes.Length;               
                RequestBytesLen++;
                for (int ix = 0; ix < bcdBytes.Length; ix++)
                {
                    TotalBytes[RequestBytesLen] = bcdBytes[ix];
                    RequestBytesLen++;
                }
                //----

                //--
                idataBytes = null;
                idataBytes = System.Text.Encoding.ASCII.GetBytes(Amount);
                bcdBytes = null;
                bcdBytes = ByteArray2BCD(idataBytes);
                // Tag 0xb0 holds the amount; the reply must echo the same value, or parsing
                // returns ERR_PC_INVALID_AMOUNT.
                TotalBytes[RequestBytesLen] = 0xb0;             
                RequestBytesLen++;
                TotalBytes[RequestBytesLen] = (byte)bcdBytes.Length;                
                RequestBytesLen++;
                for (int ix = 0; ix < bcdBytes.Length; ix++)
                {
                    TotalBytes[RequestBytesLen] = bcdBytes[ix];
                    RequestBytesLen++;
                }
                //----
                //--
                if (PayerID.Length > 0)
                {
                    // PayerID is optional: an empty string leaves tag 0xb1 out of the request.
                    idataBytes = null; 
                    idataBytes = System.Text.Encoding.ASCII.GetBytes(PayerID);
                    bcdBytes = null; 
                    bcdBytes = ByteArray2BCD(idataBytes);
                    TotalBytes[RequestBytesLen] = 0xb1;                  
                    RequestBytesLen++;
                    TotalBytes[RequestBytesLen] = (byte)bcdBytes.Length;                   
                    RequestBytesLen++;
                    for (int ix = 0; ix < bcdBytes.Length; ix++)
                    {
                        TotalBytes[RequestBytesLen] = bcdBytes[ix];
                        RequestBytesLen++;
                    }
                }
                //----
                //--
                if (MerchantMsg.Length > 0)
                {
                    // Tag 0xb6 carries the bytes decoded from the hex text above. It is written
                    // only when MerchantMsg is non-empty, the same condition under which
                    // MerchantMsgByte was filled.
                    TotalBytes[RequestBytesLen] = 0xb6;
                    RequestBytesLen++;
                    TotalBytes[RequestBytesLen] = (byte)MerchantMsgByte.Length;
                    RequestBytesLen++;
                    for (int ix = 0; ix < MerchantMsgByte.Length; ix++)
                    {
                        TotalBytes[RequestBytesLen] = MerchantMsgByte[ix];
                        RequestBytesLen++;
                    }
                }
                //----
                //--
                if (MerchantadditionalData.Length > 0)
                {
                    // Tag 0xb9 carries the UTF-8 bytes prepared earlier, whose length was capped
                    // at 255 so it fits the length byte.
                    TotalBytes[RequestBytesLen] = 0xb9;
                    RequestBytesLen++;
                    TotalBytes[RequestBytesLen] = (byte)MerchantadditionalDataByte.Length;
                    RequestBytesLen++;
                    for (int ix = 0; ix < MerchantadditionalDataByte.Length; ix++)
                    {
                        TotalBytes[RequestBytesLen] = MerchantadditionalDataByte[ix];
                        RequestBytesLen++;
                    }
                }
                //------
                //--
                try
                {
                    CRCTool crcTool1 = new CRCTool();
                    // The CRC16 covers the tag records only, without the length prefix added
                    // later, which matches the span ExtractReceiveBytes checks.
                    byte[] temp1 = new byte[RequestBytesLen];
                    for (ii = 0; ii < RequestBytesLen; ii++)
                    {
                        temp1[ii] = TotalBytes[ii];
                    }                        
                    crcTool1.Init(CRCTool.CRCCode.CRC16);
                    UInt16 value1 = 0;
                    value1 = (UInt16)crcTool1.crctablefast(temp1);
                    AATEMPByte = new byte[2];
                    // The two CRC bytes are appended in BitConverter's host byte order, the same
                    // order the parser compares against.
                    AATEMPByte = BitConverter.GetBytes(value1);
                    for (ii = 0; ii < AATEMPByte.Length; ii++)
                    {
                        TotalBytes[RequestBytesLen] = AATEMPByte[ii];
                        RequestBytesLen++;
                    }
                }
                catch (Exception ex)
                {
                    return return_codes.ERR_PC_CALCULATE_CRC_ERROR;
                }
                //----
                //-------
                PacketLen = RequestBytesLen;
                // The length prefix counts itself and the CRC: a 30-byte body plus 2 CRC bytes
                // gives RequestBytesLen 32 and totalTagsLen 36, sent as "0036". PadLeft only pads,
                // so the four-digit field covers totals up to 9999.
                int totalTagsLen = PacketLen + 4;                
          
                //-----
                RequestBytes = new byte[totalTagsLen];

                PacketLen_Str = "";
                PacketLen_Str = totalTagsLen.ToString().PadLeft(4, '0');

                idataBytes = null;
                idataBytes = System.Text.Encoding.ASCII.GetBytes(PacketLen_Str);
            
                for (int y1 = 0; y1 < idataBytes.Length; y1++)
                {
                    RequestBytes[y1] = idataBytes[y1];
                }

                // Body and CRC are copied after the four prefix bytes, giving the frame layout
                // prefix, tags, CRC.
                for (int x1=0, y1=idataBytes.Length; y1 < totalTagsLen; x1++, y1++)
                {            
                    RequestBytes[y1] = TotalBytes[x1];            
                }
               
            }
            catch (Exception ex)
            {
                // Only the TCP connection can exist at this point; the serial port is opened
                // later.
                if (CommunicationType.ToUpper() == "TCP/IP".ToUpper()) TCPSocketClose();
                return return_codes.ERR_PC_PREPARE_TLV_MSG_FAILED;
            }
            //------------THIS PART CONTAIN MESSAGE WRAPPING-----------------
            //------------THIS PART CONTAIN DEVICE COMMUNICATION-------------
            if(CommunicationType.ToUpper() == "TCP/IP".ToUpper())
            {
                //-------------------------------------------------
                //-------------SENDING REQUEST----------------------
                try
                {                
                    // The request goes out on TransactionAcceptDescriptor, a socket this method
                    // uses but does not open; a send failure closes it.
                    TransactionAcceptDescriptor.Send(RequestBytes);
                }
                catch (Exception ex)
                {
                    TCPSocketClose();
                    return return_codes.ERR_PC_TCP_SOCKET_SEND_MSG_FAILED;
                }
                //-------------RECEIVED RESPONSE----------------------
                try
                {
                    int RecBufferLen = 1024;
                    byte[] ReceiveBuffer = new byte[RecBufferLen];

                    // The receive timeout from Globals is set on every call, just before the first
                    // Receive.
                    TransactionAcceptDescriptor.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, Globals.POSPC_TCPCOMMU_SocketRecTimeout);

                    int ReceiveBytes = 0;
                    // Receive is repeated until the declared length (up to 1024 bytes) has arrived,
                    // so a reply split across packets is read whole.
                    ReceiveBytes = TransactionAcceptDescriptor.Receive(ReceiveBuffer);
                    // A zero-byte Receive means the peer closed the connection.
                    if (ReceiveBytes == 0)
                    {
                        //If connection is closed ReceiveLen is zero
                        TCPSocketClose();
                        return return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED;
                    }
                    int DeclaredLen = 0;
                    // The loop also keeps reading while fewer than four bytes have arrived. A
                    // prefix that does not parse as a number ends the loop, and
                    // ExtractReceiveBytes then rejects the frame. Example: a first read of 20
                    // bytes with prefix "0045" is followed by reads until 45 bytes are in.
                    while (ReceiveBytes < RecBufferLen &&
                           (ReceiveBytes < 4 || (Int32.TryParse(Encoding.ASCII.GetString(ReceiveBuffer, 0, 4), out DeclaredLen) && ReceiveBytes < DeclaredLen)))
                    {
                        int MoreBytes = TransactionAcceptDescriptor.Receive(ReceiveBuffer, ReceiveBytes, RecBufferLen - ReceiveBytes, SocketFlags.None);
                        if (MoreBytes == 0) break;
                        ReceiveBytes += MoreBytes;
                    }
                    // Only the bytes actually received are passed on, because ExtractReceiveBytes
                    // compares the declared length with the array length.
                    byte[] RecByteArray = new byte[ReceiveBytes];
                    for (int i = 0; i < ReceiveBytes; i++)
                        RecByteArray[i] = ReceiveBuffer[i];

                    //------ Send Receive Bytes for the creating forms messages ; ;   
                    retVal = ExtractReceiveBytes(RecByteArray, TransCode, Amount);
                }
                catch (Exception ex)
                {
                    // Exceptions here come from the socket calls, such as a receive timeout.
                    // ExtractReceiveBytes turns its own failures into return codes.
                    TCPSocketClose();
                    return return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED;
                }
            
            }//if(CommunicationType.ToUpper() == "TCP/IP".ToUpper())
            else
            {
                // A new SerialPort is built from PC_PORT's settings for each transaction. After a
                // successful Open it is closed before parsing, or on any failure.
                SerialPort sport = new SerialPort(PC_PORT.PortName, PC_PORT.BaudRate, PC_PORT.Parity,
                                                                     PC_PORT.DataBits, PC_PORT.StopBits);
                sport.Handshake = Handshake.None;

                //seting write timeout..
                sport.WriteTimeout = 15000;
                // Writes wait up to 15000 ms. The read timeout from PC_PORT also bounds the
                // polling loop below.
                sport.ReadTimeout = PC_PORT.ReadTimeout;
                try
                {
                    sport.Open();
                }
                catch (InvalidOperationException ex)
                {
                    return return_codes.ERR_PC_PORT_OPEN_FAILED;
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // ArgumentOutOfRangeException derives from ArgumentException, so its catch
                    // must come before the general ArgumentException catch to be reached.
                    return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                }
                catch (ArgumentException ex)
                {
                    return return_codes.ERR_PC_INVALID_PORT_NAME;
                }
                catch (IOException ex)
                {
                    return return_codes.ERR_PC_INVALID_PORT_STATE;
                }
                catch (UnauthorizedAccessException ex)
                {
                    return return_codes.ERR_PC_PORT_ACCESS_FAILED;
                }
                //-------------SENDING REQUEST----------------------
                try
                {
                    sport.Write(RequestBytes, 0, RequestBytes.Length);
                }
                catch (ArgumentNullException ex)
                {
                    SerialPortClose(sport);
                    return return_codes.ERR_PC_NULL_STR_TO_WRITE_IN_PORT;
                }
                catch (InvalidOperationException ex)
                {
                    SerialPortClose(sport);
                    return return_codes.ERR_PC_PORT_OPEN_FAILED;
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    SerialPortClose(sport);
                    return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;                
                }
                catch (ArgumentException ex)
                {
                    SerialPortClose(sport);
                    return return_codes.ERR_PC_INVALID_PORT_NAME;
                }
                catch (TimeoutException ex)
                {
                    SerialPortClose(sport);
                    return return_codes.ERR_PC_PORT_TIMEOUT_FOR_SEND;
                }
                //------------RECEIVING RESPONSE ---------------
                try
                {
                    int Remaining_bytes = 0;
                    TimeSpan WaitForByteSpan = new TimeSpan(0, 0, 0, 0, sport.ReadTimeout);
                    DateTime Start_Time = DateTime.Now;
                    int tt = 0;

                    do
                    {
                        try
                        {
                            // Polls BytesToRead every 20 ms and stops once the count is nonzero
                            // and unchanged since the previous poll; e.g. counts 0, 12, 45, 45
                            // stop with 45 bytes. Without a steady count, the loop ends when
                            // ReadTimeout milliseconds have passed since Start_Time.
                            tt = Remaining_bytes;
                            Thread.Sleep(20);
                            Remaining_bytes = sport.BytesToRead;
                            if (Remaining_bytes == tt & Remaining_bytes != 0) break;
                        }
                        catch (IOException ex)
                        {
                            SerialPortClose(sport);
                            return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        }
                        catch (InvalidOperationException ex)
                        {
                            SerialPortClose(sport);
                            return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        }
                    }
                    while (DateTime.Now < Start_Time + WaitForByteSpan);
                    // A count still at zero means nothing arrived within the read timeout.
                    if (Remaining_bytes == 0)
                    {
                        SerialPortClose(sport);
                        return return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;
                    }
                    byte[] RecBytes = new byte[Remaining_bytes];

                    int ReceiveBytes = 0;
                    try
                    {
                        // Reads the number of bytes the polling loop counted.
                        ReceiveBytes = sport.Read(RecBytes, 0, Remaining_bytes);
                    }
                    catch (ArgumentNullException ex)
                    {
                        SerialPortClose(sport);
                        return return_codes.ERR_PC_NULL_STR_IN_READ_PORT;
                    }
                    catch (InvalidOperationException ex)
                    {
                        SerialPortClose(sport);
                        return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                    }
                    catch (ArgumentOutOfRangeException ex)
                    {
                        SerialPortClose(sport);
                        return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                    }
                    catch (ArgumentException ex)
                    {
                        SerialPortClose(sport);
                        return return_codes.ERR_PC_INVALID_PORT_NAME;
                    }
                    catch (TimeoutException ex)
                    {
                        SerialPortClose(sport);
                        return return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;
                    }

                    // The port is released here, before parsing, since the reply is already held
                    // in RecBytes.
                    SerialPortClose(sport);

                    //------ Send Receive Bytes for the creating forms messages ; ;   
                    retVal = ExtractReceiveBytes(RecBytes, TransCode, Amount);
                }               
                catch (Exception ex)
                {
                    SerialPortClose(sport);
                    return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                }
            }
            //------------THIS PART CONTAIN DEVICE COMMUNICATION ENDS-------------
            if (CommunicationType.ToUpper() == "TCP/IP".ToUpper())
            {
                // With TCP the socket stays open after a transaction unless IS_FATAL_ERROR
                // classifies the result as fatal. The serial branch has already closed its port by
                // this point.
                if (IS_FATAL_ERROR(retVal) == true) TCPSocketClose();
            }
            //------------THIS PART CONTAIN ERROR HANDLING-----------------            
            return retVal;
        }//public return_codes Debits_Goods_And_Service(string Amount,  
    }
}  
