/*
 * Performs a card sale on a terminal through the TcpIngenico driver. extraNeedCodes is a
 * dash-separated list of key:value pairs with the keys sr, ac, tr and po, for example
 * "sr:1-ac:2-tr:3-po:8888", where po is the port. The XML reply is cut apart by substring to get
 * RespCode and RRN. Success needs code "00" and an RRN that is not all zeros.
 */
using Kiccc.Ing.PcPos.Tcp;
using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Model.BankPos;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.POS.Business.Services
{
    public class IranKishService : IBankPosPaymentService
    {
        TcpIngenico _tcpDriver;
        public IranKishService()
        {
            _tcpDriver = new TcpIngenico();
        }
        public void CancelPayment()
        {
            throw new NotSupportedException();
        }

        public PaymentResult DoPayment(int orderId, int price, string terminalAddress, string extraNeedCodes)
        {
            List<String> separatedCodes = extraNeedCodes.Split('-').ToList();
            // A missing key gives null. A missing po then makes int.Parse throw, and nothing in
            // this method catches that. Only the text between the first and second ':' is kept.
            string sr = separatedCodes.Where(s => s.StartsWith("sr")).FirstOrDefault()?.Split(':')[1];
            string ac = separatedCodes.Where(s => s.StartsWith("ac")).FirstOrDefault()?.Split(':')[1];
            string tr = separatedCodes.Where(s => s.StartsWith("tr")).FirstOrDefault()?.Split(':')[1];
            string po = separatedCodes.Where(s => s.StartsWith("po")).FirstOrDefault()?.Split(':')[1];

            _tcpDriver.InitiateService(sr, ac, tr, terminalAddress, int.Parse(po), 200);
            string respXml = null;
            respXml = (_tcpDriver as Kiccc.Ing.PcPos.Core.IntractingCore).Sale(price.ToString());
            string respCode;
            string respRRN = "";
            ParseResponse(respXml, out respCode, out respRRN);
            // An approval code with an all-zero RRN still counts as a failure.
            if (respCode == "00" && respRRN != "000000000000")
            {
                return new PaymentResult(orderId, 0, "", respRRN);
            }
            else
            {
                return new PaymentResult(orderId, -1, " خطایی در هنگام ارسال مبلغ به وجود آمده است. کد خطا " + respCode, "");
            }
        }

        private void ParseResponse(string response, out string respCode, out string respRRN)
        {
            string st = "<RespCode>";
            string et = "</RespCode>";
            // The value is the text between the first opening tag and the last closing tag. If a
            // tag is missing, IndexOf returns -1, so the offsets are wrong or Substring throws.
            respCode = response.Substring(response.IndexOf(st) + st.Length, response.LastIndexOf(et) - (response.IndexOf(st) + st.Length));
            st = "<RRN>";
            et = "</RRN>";
            respRRN = response.Substring(response.IndexOf(st) + st.Length, response.LastIndexOf(et) - (response.IndexOf(st) + st.Length));
        }
    }
}
