/*
 * Runs a card payment on a network-connected terminal and reports the outcome. DoPayment opens a
 * LAN link to the given address on port 17000, waits for the synchronous result, and copies its
 * error code, message and RRN into the model's PaymentResult. Cancelling is not supported.
 */
using System;
using PosInterface;
using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Model.BankPos;

namespace Zennenex.POS.Business.Services
{
    public class AsanPardakhtPosService : IBankPosPaymentService
    {
        public Model.BankPos.PaymentResult DoPayment(int orderId, int price, string terminalIpAddress, string extraNeedCodes)
        {
            PCPos pos = new PCPos();
            pos.InitLAN(terminalIpAddress, 17000);

            PosInterface.PaymentResult result = pos.DoSyncPayment(price.ToString(), "", orderId.ToString(), DateTime.Now);

            return new Model.BankPos.PaymentResult(orderId, result.ErrorCode, result.ErrorMsg, result.RRN);
        }

        public void CancelPayment()
        {
            // BankPosService.CancelPayment calls this for AsanPardakht terminals, so the
            // NotSupportedException reaches whoever asked to cancel.
            throw new NotSupportedException("کنسل کردن تراکنش توسط این دستگاه پشتیبانی نمی شود.");
        }
    }
}
