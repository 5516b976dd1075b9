/*
 * Sends a purchase of the given price to a PAX PC-POS card terminal and wraps the outcome in a
 * PaymentResult. It returns code 0 with the RRN on success, the terminal's error code on failure,
 * or -1 when the terminal cannot be initialized.
 */
using System;
using System.Net;
using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Model.BankPos;

namespace Zennenex.POS.Business.Services
{
    public class CityBankPosService : IBankPosPaymentService
    {
        /// <summary>
        /// Static, so the connection is set up once per process. After the first successful Init,
        /// later terminalAddress values are ignored; a failed Init is retried on the next call.
        /// </summary>
        private static bool _isInitialized = false;

        #region IBankPosPaymentService
        public PaymentResult DoPayment(int orderId, int price, string terminalAddress, string extraNeedCodes)
        {
            
            if (!_isInitialized)
            {
                if (PAX.PCPOS.PosCommander.Instance.Init(System.Net.IPAddress.Parse(terminalAddress), 60)) 
                    _isInitialized = true;
            }

            if(!_isInitialized)
            {
                return new PaymentResult(orderId, -1, "امکان برقراری ارتباط با دستگاه وجود ندارد", "");
            }

            PAX.PCPOS.Response result = PAX.PCPOS.PosCommander.Instance.Purchase("", price.ToString(), true, "", "", "");
            if (result.Success) return new PaymentResult(orderId, 0, "", result.TransactionInfo.RRN);
            else return new PaymentResult(orderId, result.ErrorCode, "خطایی در هنگام انجام تراکنش اتفاق افتاد", "");
        }

        public void CancelPayment()
        {
            throw new NotSupportedException("کنسل کردن تراکنش توسط این دستگاه پشتیبانی نمی شود.");
        }
        #endregion
    }
}
