/*
 * Reads text messages from the serial port, pulls a numeric line ID and a phone number out of
 * each, strips a leading area prefix, and raises RingStarted with the raw text, the ID and the
 * number.
 */
using System;
using System.Collections.Generic;
using Zennenex.CallerId.Model;
using System.Text.RegularExpressions;
using System.IO.Ports;
using System.Threading;

namespace Zennenex.CallerId.Business.DeviceControllers
{
    internal class DanjehDeviceController : BaseComDeviceController
    {
        public DanjehDeviceController(DeviceInfo device) : base (device) {}

        protected override SerialPort initializeSerialPort()
        {
            SerialPort serialPort = new SerialPort();
            serialPort.PortName = _deviceInfo.PortName;
            // The baud rate is fixed here and ignores the BaudRate value in DeviceInfo.
            serialPort.BaudRate = 57600;
            serialPort.StopBits = StopBits.One;
            serialPort.Parity = Parity.None;
            serialPort.Handshake = Handshake.None;
            serialPort.ReadTimeout = 0;
            return serialPort;
        }

        protected override void dataRecieved(SerialDataReceivedEventArgs e)
        {
            // The pause lets the rest of a message arrive before reading starts.
            Thread.Sleep(100);
            // Only character data is handled; end-of-file notifications are ignored.
            if (e.EventType!= SerialData.Chars)
            {
                return;
            }
            string incommingData = "";
            _serialPort.BaseStream.Flush();
            // Keeps reading until the buffer is empty and the text ends with "@" or a newline; if
            // nothing more arrives after a pause, the unterminated message is dropped.
            while(_serialPort.BytesToRead > 0 || !incommingData.EndsWith("@") && !incommingData.EndsWith("\n"))
            {
                string chunk = _serialPort.ReadExisting();
                if (chunk.Length == 0)
                {
                    Thread.Sleep(100);
                    if (_serialPort.BytesToRead == 0)
                        return;
                }
                incommingData += chunk;
            }
            // Expects "id:number"; a message without a colon or with no digits in the id is
            // ignored.
            string[] dataArray = incommingData.Split(':');
            int dataID;
            // Example: "A1:02112345678@" splits into "A1" and "02112345678@"; the ID keeps only
            // its digits, giving 1.
            if (dataArray.Length < 2 || !int.TryParse(Regex.Replace(dataArray[0], @"\D", ""), out dataID))
                return;
            // Continuing the example, non-digits are removed to give "02112345678", and then "021"
            // is stripped, leaving "12345678".
            string dataContent = Regex.Replace(dataArray[1], @"\D", "");
            if (dataContent.StartsWith("021"))
                dataContent = dataContent.Remove(0, 3);
            // A bare "21" is stripped only when more than 8 digits remain, so "2112345678" becomes
            // "12345678", while "21345678" is kept.
            if (dataContent.StartsWith("21") & dataContent.Length > 8)
                dataContent = dataContent.Remove(0, 2);
            // Nothing is raised when no digits are left.
            if (string.IsNullOrEmpty(dataContent.Trim()))
                return;
            onRingStarted(new CallerIdEventArgs (new CallerIdInfo(incommingData, dataID.ToString(), dataContent)));
        }
    }
}
