/*
 * Models the outer JSON request for the QR payment endpoint: signature, timestamp, order id,
 * version, profile ids and the pre-encoded inner data. Inside this namespace, the Version class
 * below hides System.Version.
 */
using System;

namespace Zennenex.POS.PrintController
{
    public class QrCodeHeader
    {
        public Command Command { get; set; }
        public string OrderAt { get; set; }
        public string OrderID { get; set; }
        public Version Version { get; set; }
        public Profile Profile { get; set; }
        public Rawdata RawData { get; set; }
    }

    public class Command
    {
        public string Sign { get; set; }
    }
    public class Version
    {
        public string AID { get; set; }
    }
    public class Profile
    {
        public string HID { get; set; }
        public string SID { get; set; }
    }
    public class Rawdata
    {
        public string Data { get; set; }
    }
}
