/*
 * Sends a payment request for an amount to a terminal over TCP and turns its tag-length-value
 * reply into a response object. RequestPayment builds the ASCII request and writes it. It then
 * reads until IsResponseComplete sees every field promised by the reply's four-digit length
 * prefix, closes the connection and parses the fields. Both the reader and the parser walk the
 * same layout: a 2-character tag, a 3-digit length, then that many characters.
 */
using System;
using System.Linq;
using System.Text;
using System.Net.Sockets;

namespace PCPOSdll_lan
{
    /// <summary>
    /// Holds the reply fields as raw strings; a field whose tag does not appear in the reply stays
    /// null.
    /// </summary>
    public class response
    {
        public string ResponseStatus;
        public string TransactionResult;
        public string ReceiptNumber;
        public string TerminalMessage;
        public string Amount;
        public string PanNumber;
        public string TransactionId;
        public string PaymentData;
    }
    public class PosPaymentClient
    {
        public static Object RequestPayment(string SERVER_IP, int amount)
        {
            response response = new response();
            // Each request field is a 2-character tag, a 3-digit zero-padded length and the value;
            // for amount 1500 the next two lines append AM0041500.
            string msg0 = "PR006000000AM";
            msg0 += amount.ToString().Length.ToString().PadLeft(3, '0');
            msg0 += amount.ToString();
            msg0 += "CU003364PD0011";
            // Wraps the fields in an RQ header whose length counts only msg0; with amount 1500
            // msg0 is 34 characters, so the message starts RQ034.
            string msg = "RQ";
            msg += msg0.Length.ToString().PadLeft(3, '0');            
            msg += msg0;
            // Create a new TcpClient object and connect to the server
            TcpClient client = new TcpClient(SERVER_IP, 8080);

            // Create a stream object to send data
            NetworkStream stream = client.GetStream();

            // Send a message to the server
            byte[] data = System.Text.Encoding.ASCII.GetBytes(msg);
            stream.Write(data, 0, data.Length);

            // Receive a response from the server
            byte[] responseBytes = new byte[client.ReceiveBufferSize];
            // Reads repeatedly until the reply declared by its length prefix and field headers has
            // fully arrived, or the server closes the connection.
            int bytesRead = 0;
            int n;
            while (!IsResponseComplete(responseBytes, bytesRead) && bytesRead < responseBytes.Length
                && (n = stream.Read(responseBytes, bytesRead, responseBytes.Length - bytesRead)) > 0)
                bytesRead += n;
            client.Close();
            string responseString = System.Text.Encoding.ASCII.GetString(responseBytes, 0, bytesRead);
            if (responseString.Length < 4)
                throw new FormatException("Response is too short.");
            // The first four characters give the end offset measured from the start of the string,
            // prefix included; int.Parse throws if they are not digits.
            int responstlenngth = int.Parse(responseString.Substring(0,4));
            int i = 4;
            int length;
            while (i < responstlenngth)
            {
                if (i + 5 > responseString.Length)
                    throw new FormatException("Response is truncated.");
                length = int.Parse(responseString.Substring(i+2, 3));
                // Rejects a declared length that runs past the received text, so the Substring
                // calls below cannot throw on a short reply.
                if (length < 0 || length > responseString.Length - (i + 5))
                    throw new FormatException("Response field length is invalid.");
                string type = responseString.Substring(i, 2);
                // Tags not listed here are skipped, and a repeated tag keeps its last value.
                switch (type)
                {
                    case "RS":
                        response.ResponseStatus = responseString.Substring(i + 5, length);
                        break;
                    case "TR":
                        response.TransactionResult = responseString.Substring(i + 5, length);
                        break;
                    case "RN":
                        response.ReceiptNumber = responseString.Substring(i + 5, length);
                        break;
                    case "TM":
                        response.TerminalMessage = responseString.Substring(i + 5, length);
                        break;
                    case "AM":
                        response.Amount = responseString.Substring(i + 5, length);
                        break;
                    case "PN":
                        response.PanNumber = responseString.Substring(i + 5, length);
                        break;
                    case "TI":
                        response.TransactionId = responseString.Substring(i + 5, length);
                        break;
                    case "PD":
                        response.PaymentData = responseString.Substring(i + 5, length);
                        break;
                }
                // Moves past the 5-character header and the value: for 0017RS00200TR001A, i goes
                // from 4 to 11 to 17 and the loop ends.
                i += 4 + length;
                i++;
            }
            return response;
        }

        /// <summary>
        /// Reports whether the first count bytes hold the whole reply by walking the same headers
        /// as the parser; false means keep reading.
        /// </summary>
        private static bool IsResponseComplete(byte[] buffer, int count)
        {
            if (count < 4)
                return false;
            string s = System.Text.Encoding.ASCII.GetString(buffer, 0, count);
            int end;
            // A malformed prefix or field length returns true to stop reading, leaving
            // RequestPayment's parser to throw.
            if (!int.TryParse(s.Substring(0, 4), out end))
                return true;
            int i = 4;
            while (i < end)
            {
                int length;
                if (i + 5 > s.Length)
                    return false;
                if (!int.TryParse(s.Substring(i + 2, 3), out length) || length < 0)
                    return true;
                if (i + 5 + length > s.Length)
                    return false;
                i += 5 + length;
            }
            return true;
        }
    }
}
