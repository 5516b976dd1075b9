/*
 * Produces a payment QR image for a facture. GetQrCodeImage checks that the configured merchant
 * has a bank POS id, posts a JSON request built by GetJsonBody to the URL in CurrentSettings,
 * saves the returned code on the facture and renders it with QRCoder. Any exception on this path
 * returns a fixed fallback image instead. After each response the order-id counter in
 * CurrentSettings is advanced, so the next request sends the next id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using QRCoder;
using System.Drawing;
using System.Reflection;
using System.Net;
using System.Web.Helpers;

using Zennenex.POS.SettingController.Business.Services;
using System.Linq.Expressions;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.PrintController
{
    public class QrCodePrintControl
    {

        /// <summary>
        /// Fallback image path, resolved in the constructor relative to the executing assembly's
        /// folder.
        /// </summary>
        string path;
        private IFactureService _factureService;
        private IMerchandBankPosService _merchandBankPosService;
        string url = "https://backend.kipopay.com:8091/V1.0/processors/json";
        string urlTest = "http://192.168.75.4:8091/V1.0/processors/json";
        /// <summary>
        /// Instance state overwritten with each new request body, so it only reflects the latest
        /// call.
        /// </summary>
        string requestBody = "";
        public QrCodePrintControl(IFactureService factureService, IMerchandBankPosService merchandBankPosService)
        {
            string exePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            path = exePath + @"\Images\zarbdar_enseraf_128_b.png";
            _factureService = factureService;
            _merchandBankPosService = merchandBankPosService;
        }
        public System.Drawing.Image GetQrCodeImage(int factureId, int totalPrice, DateTime date)
        {
            try
            {
                string QrDataCode = "";
                // A merchant without a positive bank POS id sends no request and goes straight to
                // the fallback image.
                if (!CheckMerchanIdHaveBankPosId())
                {
                    throw new Exception("we have not bank pos id for this merchandid");
                }
                QrDataCode = GetQrCodeFromWebApi(factureId, totalPrice, date);
                // Saved before rendering, so if rendering then fails the facture keeps the code
                // while the caller still gets the fallback image.
                SetCodeOfQrCodeIntoFacture(factureId, QrDataCode);

                QRCodeGenerator qrGenerator = new QRCodeGenerator();

                // ECC level Q lets the code be read with roughly a quarter of its codewords
                // damaged; GetGraphic(32) draws each module as 32 pixels.
                QRCodeData qrCodeData = qrGenerator.CreateQrCode(QrDataCode, QRCodeGenerator.ECCLevel.Q, false);
                QRCode qrCode = new QRCode(qrCodeData);
                return qrCode.GetGraphic(32);
            }
            catch (Exception ex)
            {
                // The exception is discarded, so callers can tell failure from success only by
                // which image they get.
                return System.Drawing.Image.FromFile(path);
            }
        }

        private bool CheckMerchanIdHaveBankPosId()
        {
            // Looks up the bank POS record by the merchant id from settings; a missing record or
            // an id of zero or less fails the check.
            var bank = _merchandBankPosService.GetSingle(row => row.MerchandId == CurrentSettings.QrCodeMerchnandId);
            if (bank != null && bank.BankPosId > 0)
            {
                return true;
            }
            return false;
        }

        private string GetExistansQrCodeFromFacture(int factureId)
        {
            // Returns the stored code, which may be null or empty; a missing facture throws rather
            // than returning null.
            var facture = _factureService.GetSingle(row => row.Id == factureId);
            if (facture != null)
            {
                return facture.QrCode;
            }
            throw new Exception("facture is null");
        }

        private bool CheckIFNotExistQrCodeInFacture(int factureId)
        {
            var facture = _factureService.GetSingle(row => row.Id == factureId);
            if (facture != null)
            {
                // True when the facture has no code yet, whether the field is null or empty.
                return string.IsNullOrEmpty(facture.QrCode);

            }
            throw new Exception("facture is null");
        }
        private void SetCodeOfQrCodeIntoFacture(int factureId, string code)
        {
            var facture = _factureService.GetSingle(row => row.Id == factureId);
            if (facture != null)
            {
                facture.QrCode = code;
                _factureService.Edit(facture);
                return;
            }
            throw new Exception("facture is null");

        }

        private string GetQrCodeFromWebApi(int factureId, int totalPrice, DateTime date)
        {
            // The fixed headers are sent on every request; Content-Type marks the body as JSON for
            // UploadString.
            using (var client = new WebClient())
            {
                QrCodeHeader qrHeader = new QrCodeHeader();
                client.Headers.Add("SC", "false");
                client.Headers.Add("SD", "0");
                client.Headers.Add("OS", "Web");
                client.Headers.Add("IP", "127.0.0.1");
                client.Headers.Add("SK", "0");
                client.Headers.Add("AID", "Zennenex-1.1.1");
                client.Headers.Add("Content-Type", "application/json");
                requestBody = GetJsonBody(factureId, totalPrice, date);
                // UploadString throws on an HTTP error status, which GetQrCodeImage turns into the
                // fallback image.
                var response = Json.Decode<QrCodeResponse>(client.UploadString(CurrentSettings.QrCodeURL, "POST", requestBody));
                // The id was already sent by GetJsonBody, so it is advanced only after a response.
                // Example: "100045" becomes "100046"; "999998" becomes 999999, which wraps to
                // 100000. A non-numeric setting makes Parse throw after the request was sent.
                long orderId = long.Parse(CurrentSettings.QrCodeOrderId) + 1;
                if (orderId >= 999999) orderId = 100000;
                CurrentSettings.QrCodeOrderId = orderId.ToString();

                // A reply without RawData throws here, which also ends in the fallback image.
                return response.RawData.Code;
            }



        }
        private string GetJsonBody(int factureId, int totalPrice, DateTime date)
        {
            // The inner data is encoded first and embedded as a string, so it reaches the server
            // as escaped JSON inside the outer JSON.
            string dataJson = Json.Encode(new QrCodeDataHeader
            {
                MerchantID = CurrentSettings.QrCodeMerchnandId,
                Amount = totalPrice.ToString(),
                ReferenceID = CurrentSettings.QrCodeRefrenceId,
                NotifyID = CurrentSettings.QrCodeNotifyId,
                Type = "Outward",
                Currency = "IRR",
                TouchPoint = "Mobile",
                NotifyType = "Queue",
                ShoppingID = factureId.ToString()
            });
            QrCodeHeader qrHeader = new QrCodeHeader();
            qrHeader.Command = new Command { Sign = CurrentSettings.QrCodeSign };
            // Builds yyyyMMddHHmmss. Example: 2024-03-05 09:07:45 gives "20240305090745".
            qrHeader.OrderAt = date.Year.ToString() + ((date.Month >= 10) ? date.Month.ToString() : "0" + date.Month.ToString()) + ((date.Day >= 10) ? date.Day.ToString() : "0" + date.Day.ToString()) + ((date.Hour >= 10) ? date.Hour.ToString() : "0" + date.Hour.ToString()) + ((date.Minute >= 10) ? date.Minute.ToString() : "0" + date.Minute.ToString()) + ((date.Second >= 10) ? date.Second.ToString() : "0" + date.Second.ToString());
            // Uses the counter as it stands; GetQrCodeFromWebApi increments it only after the
            // reply.
            qrHeader.OrderID = CurrentSettings.QrCodeOrderId;
            qrHeader.Profile = new Profile { HID = CurrentSettings.QrCodeHID, SID = CurrentSettings.QrCodeSID };
            qrHeader.Version = new Version { AID = CurrentSettings.QrCodeAID };
            qrHeader.RawData = new Rawdata { Data = dataJson };
            return Json.Encode(qrHeader);
        }

        private string GetFromFileText()
        {
            // Returns the whole text of a fixed local JSON file.
            using (StreamReader sr = new StreamReader(@"E:\QrCode\zennenex\json.txt"))
            {
                return sr.ReadToEnd();
            }
        }

    }
}
