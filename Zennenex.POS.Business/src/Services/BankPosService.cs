/*
 * Sends a payment to the bank-specific service that matches the terminal type and stores a
 * transaction record when the payment succeeds. One lazily created instance holds the repository
 * and all three device services. DoPayment picks the device, and a result code of 0 is the only
 * case that writes to the database.
 */
using System;
using Zennenex.POS.Data;
using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Model;
using Zennenex.POS.Data.SqlServer.Repositories;
using Zennenex.POS.Business.Setting;
using Zennenex.POS.Model.BankPos;
using Zennenex.POS.Model.Enums;

namespace Zennenex.POS.Business.Services
{
    /// یک ماژول جامع برای همهٔ عملیات مربوط بهپوز
    public class BankPosService
    {
        /// <summary>
        /// Filled by GetInstance on first call and kept for the life of the process.
        /// </summary>
        private static BankPosService _instance; 

        private IBankPosTransactionRepository _repository;
        private IBankPosPaymentService _asanPardakhtService;
        private IBankPosPaymentService _pasargadService;
        private IBankPosPaymentService _cityBankService;

        /// <summary>
        /// Private, so GetInstance is the only way to get an instance. Settings.ConnectionString is
        /// read only here, so a change made after the first GetInstance call does not reach the
        /// repository.
        /// </summary>
        private BankPosService()
        {
            _repository = new BankPosTransactionRepository(new Data.SqlServer.ZennenexPosEntities(Settings.ConnectionString));
            _asanPardakhtService=new AsanPardakhtPosService();
            _pasargadService=new PasargadService();
            _cityBankService = new CityBankPosService();
        }
        
        public static BankPosService GetInstance()
        {
            if (_instance == null)
                _instance = new BankPosService();

            return _instance;
        }

        /// <summary>
        /// None and any unlisted type yield result code -1 with empty message and transaction
        /// number, so nothing is saved. For example, a Pasargad payment that returns 0 with
        /// transaction number T saves a row with BankPosId = bankId, FactureId = orderId, Price =
        /// price and TransactionNumber = T.
        /// </summary>
        public PaymentResult DoPayment(BankPosType posType,int bankId, int orderId, int price, string terminalAddress)
        {
            PaymentResult result=null;
            switch (posType)
            {
                case BankPosType.None:
                    result = new PaymentResult(orderId, -1, "","");
                    break;

                case BankPosType.AsanPardakht:
                    result = _asanPardakhtService.DoPayment(orderId, price, terminalAddress);
                    break;

                case BankPosType.Pasargad:
                    result = _pasargadService.DoPayment(orderId, price, terminalAddress);
                    break;

                case BankPosType.CityBank:
                    result = _cityBankService.DoPayment(orderId, price, terminalAddress);
                    break;

                default:
                    result = new PaymentResult(orderId, -1, "","");
                    break;
            }

            // result ok
            if (result.Result == 0)
            {
                // The record is added only after the device reports success, so failed or rejected
                // payments leave no transaction row.
                _repository.Add(new BankPosTransaction
                {
                    BankPosId = bankId,
                    FactureId = orderId,
                    Date = DateTime.Now,
                    Price = price,
                    TransactionNumber = result.TransactionNumber,
                });
            }

            return result;
        }

        /// <summary>
        /// CityBank and any unlisted type do nothing here. AsanPardakht throws
        /// NotSupportedException.
        /// </summary>
        public void CancelPayment(BankPosType posType)
        {
            switch (posType)
            {
                case BankPosType.None:
                    break;
                case BankPosType.AsanPardakht:
                    _asanPardakhtService.CancelPayment();
                    break;
                case BankPosType.Pasargad:
                    _pasargadService.CancelPayment();
                    break;
            }
        }
    }
}
