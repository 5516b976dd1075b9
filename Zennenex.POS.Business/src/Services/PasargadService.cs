/*
 * Runs a card payment on a bank terminal through the PCPOS library and waits for its answer.
 * DoPayment opens the terminal at the given address, subscribes to DataRecieved, starts a sale and
 * polls until the handler stores a reply or the wait runs out. Then dispose releases the terminal
 * and clears both fields. Because _pcPos stays set until dispose, one instance runs only one
 * payment at a time.
 */
using System.IO.Ports;

using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Model.BankPos;
using System.Threading;
using PcPosClassLibrary;
using System.IO;

namespace Zennenex.POS.Business.Services
{
    internal class PasargadService : IBankPosPaymentService
    {

        /// <summary>
        /// Seconds to wait for a reply; the loop sleeps 100 ms per turn, so 75 seconds allows 750
        /// turns.
        /// </summary>
        private static int _waitTime = 75;
        private PCPOS _pcPos;
        RecievedData _receivedData = null;

        public PaymentResult DoPayment(int orderId, int price, string terminalAddress, string extraNeedCodes)
        {
            // A terminal still held by this instance means a payment is running, so the call
            // returns code -1 without touching the device.
            if (_pcPos != null)
                    return new PaymentResult(orderId, -1, "دستگاه در حال استفاده می باشد", "");

            try
            {
                _pcPos = new PCPOS(terminalAddress);
            }
            catch (IOException)
            {
                dispose();
                return new PaymentResult(orderId, -1, "پورت انتخاب شده برای دستگاه اشتباه می باشد", "");
            }
            
            try
            {
                _pcPos.DataRecieved += pcPos_DataRecieved;
                _pcPos.Sale(price);
            }
            catch
            {
                // Releases the terminal before rethrowing, so a later payment is not refused as
                // still running.
                dispose();
                throw;
            }
               
            int loopCount = 0;
            while (_receivedData == null && (_waitTime * 1000 > loopCount * 100))
            {
                Thread.Sleep(100);
                loopCount++;
            }

            PaymentResult result;
            
            // Code -1 marks a timeout. When the reply has an error, the device's own error code is
            // passed on. Code 0 with the reference number marks success.
            if (_receivedData == null)
                result = new PaymentResult(orderId, -1, "تراکنش در زمان مورد نظر برقرار نشد", "");
            else if (_receivedData.HasError)
                result = new PaymentResult(orderId, _receivedData.ErrorCode, _receivedData.ErrorMessage, "");
            else
                result = new PaymentResult(orderId, 0, "", _receivedData.ReferenceNumber);


            dispose();
            return result;
        }

        void pcPos_DataRecieved(object sender, DataRecievedArgs e)
        {
            _receivedData = e.recievedData;
        }

        public void CancelPayment()
        {
        }

        private void dispose()
        {
            if (_pcPos == null)
                return;

            _pcPos.Finish();
            _pcPos.Close();
            _pcPos.DataRecieved -= pcPos_DataRecieved;
            _pcPos.Dispose();
            _receivedData = null;
            _pcPos = null;
        }
    }
}
