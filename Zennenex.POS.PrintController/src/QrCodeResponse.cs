/*
 * Shape the endpoint's JSON reply is decoded into; of its fields, only RawData.Code is read, and
 * it becomes the QR image text.
 */
namespace Zennenex.POS.PrintController
{
    public class QrCodeResponse
    {
        public string OrderAt { get; set; }
        public string OrderID { get; set; }
        public CommandResponse Command { get; set; }
        public string Outcome { get; set; }
        public string Inquest { get; set; }
        public RawdataResponse RawData { get; set; }
    }
    public class CommandResponse
    {
        public string Sign { get; set; }
    }
    public class RawdataResponse
    {
        public string Code { get; set; }
    }
}
