/*
 * Routes card payments and cancellations to one of several bank POS service objects, chosen by a
 * BankPosType value. A single instance is created lazily and builds all its service objects once,
 * in its constructor. It keeps them in fields, so each object is reused across calls for as long
 * as that instance lives. DoPayment passes the order, price, terminal address and optional extra
 * codes to the matching service and returns that service's PaymentResult. CancelPayment calls the
 * matching service's CancelPayment only for the types that have a cancel call wired in.
 */
using Zennenex.POS.Model.BankPos;
using Zennenex.POS.Model.Enums;
using System;

namespace Zennenex.POS.Business.Services
{
    public class BankPosServiceNew
    {
        /// <summary>
        /// Shared instance, set by the first GetInstance call and returned by every later call.
        /// </summary>
        private static BankPosServiceNew _instance;

        private Business.Interfaces.IBankPosPaymentService _asanPardakhtService;
        private Business.Interfaces.IBankPosPaymentService _pasargadService;
        private Business.Interfaces.IBankPosPaymentService _cityBankService;

        private Business.Interfaces.IBankPosPaymentService _behPardakhtService;
        private Business.Interfaces.IBankPosPaymentService _samanService;
        private Business.Interfaces.IBankPosPaymentService _samanLanService;
        private Business.Interfaces.IBankPosPaymentService _keshavarzi;
        private Business.Interfaces.IBankPosPaymentService _parsian;
        private Business.Interfaces.IBankPosPaymentService _eghtesadeNovinService;
        private Business.Interfaces.IBankPosPaymentService _melliBankService;
        private Business.Interfaces.IBankPosPaymentService _saderatService;
        private Business.Interfaces.IBankPosPaymentService _iranKish;

        /// <summary>
        /// Private, so callers get an instance only through GetInstance. All twelve services are
        /// built here eagerly, even if only one bank is ever used, so an exception from any of
        /// their constructors stops this constructor too.
        /// </summary>
        private BankPosServiceNew()
        {
            _asanPardakhtService = new Business.Services.AsanPardakhtPosService();
            _pasargadService = new Business.Services.PasargadService();
            _cityBankService = new CityBankPosService();

            _behPardakhtService = new BehPardakhtService();
            _samanService = new SamanService("");
            _samanLanService = new SamanService_Lan("");
            _keshavarzi = new KeshavarziService();
            _parsian = new ParsianService();
            _eghtesadeNovinService = new EghtesadeNovinService();
            _melliBankService = new MelliBankService();
            _saderatService = new SaderatService();
            _iranKish = new IranKishService();
        }

        public static BankPosServiceNew GetInstance()
        {
            // The first call assigns the new object inside the conditional expression and returns
            // it; later calls find the field set and return the same object.
            return _instance == null ? _instance = new BankPosServiceNew() : _instance;
        }

        /// <summary>
        /// The result comes straight from the chosen service, and this method adds no checks on
        /// price, terminal address or extra codes. For example, with posType Saman, orderId 15 and
        /// price 20000, those values and the other two arguments go unchanged to
        /// _samanService.DoPayment.
        /// </summary>
        public PaymentResult DoPayment(BankPosType posType, int bankId, int orderId, int price, string terminalAddress, string extraNeedCodes = null)
        {
            Model.BankPos.PaymentResult result = null;

            switch (posType)
            {
                // No device is contacted here: the result carries the order id, -1 as its second
                // value and empty strings.
                case BankPosType.None:
                    result = new PaymentResult(orderId, -1, "", "");
                    break;

                case BankPosType.AsanPardakht:
                    result = _asanPardakhtService.DoPayment(orderId, price, terminalAddress, extraNeedCodes);
                    break;

                case BankPosType.Pasargad:
                    result = _pasargadService.DoPayment(orderId, price, terminalAddress, extraNeedCodes);
                    break;

                case BankPosType.CityBank:
                    result = _cityBankService.DoPayment(orderId, price, terminalAddress, extraNeedCodes);
                    break;

                case BankPosType.BehPardakht:
                    result = _behPardakhtService.DoPayment(orderId, price, terminalAddress, extraNeedCodes);
                    break;

                case BankPosType.Saman:
                    result = _samanService.DoPayment(orderId, price, terminalAddress, extraNeedCodes);
                    break;

                case BankPosType.Keshavarzi:
                    result = _keshavarzi.DoPayment(orderId, price, terminalAddress, extraNeedCodes);
                    break;

                case BankPosType.Parsian:
                    result = _parsian.DoPayment(orderId, price, terminalAddress, extraNeedCodes);
                    break;

                case BankPosType.EghtesadNovin:
                    result = _eghtesadeNovinService.DoPayment(orderId, price, terminalAddress, extraNeedCodes);
                    break;

                case BankPosType.MelliBank:
                    result = _melliBankService.DoPayment(orderId, price, terminalAddress, extraNeedCodes);
                    break;

                case BankPosType.Saderat:
                    result = _saderatService.DoPayment(orderId, price, terminalAddress, extraNeedCodes);
                    break;

                // SamanLan has its own service object, separate from the one used for Saman, so
                // state held by one is not seen by the other.
                case BankPosType.SamanLan:
                    result = _samanLanService.DoPayment(orderId, price, terminalAddress, extraNeedCodes);
                    break;

                case BankPosType.IranKish:
                    result = _iranKish.DoPayment(orderId, price, terminalAddress, extraNeedCodes);
                    break;

                // Any enum value without its own case gets the same -1 result shape with a
                // message, instead of an exception.
                default:
                    result = new PaymentResult(orderId, -1, "Unhandled Exception when looking for Pos.", "");
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns nothing and reports no outcome. Only AsanPardakht, Pasargad, BehPardakht, Saman,
        /// Keshavarzi and Parsian pass the cancel on to their service. None, CityBank,
        /// EghtesadNovin, MelliBank and Saderat do nothing.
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

                case BankPosType.CityBank:
                    break;

                case BankPosType.BehPardakht:
                    _behPardakhtService.CancelPayment();
                    break;

                case BankPosType.Saman:
                    _samanService.CancelPayment();
                    break;

                case BankPosType.Keshavarzi:
                    _keshavarzi.CancelPayment();
                    break;

                case BankPosType.Parsian:
                    _parsian.CancelPayment();
                    break;

                case BankPosType.EghtesadNovin:
                    break;

                case BankPosType.MelliBank:
                    break;

                case BankPosType.Saderat:
                    break;

                // SamanLan and IranKish have no case in this switch, so they end here and nothing
                // is called.
                default:
                    break;
            }
        }
    }
}
