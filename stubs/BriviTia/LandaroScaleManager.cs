// Stand-in for the Landaro scale manager of the BriviTia scale library that 060's
// LandaroScaleService calls; the scale is not rebuilt. It listens on the serial port and puts each
// weight line the scale sends (e.g. "1.250") into CurrentScale, 001's BriviTia.Business.Scale.
using System;
using System.Globalization;
using System.IO.Ports;
using BriviTia.Business;

namespace BriviTia
{
    public class LandaroScaleManager
    {
        private readonly SerialPort _port;

        public Scale CurrentScale { get; } = new Scale();

        public LandaroScaleManager(string portName, bool openNow, int readIntervalMs, StopBits stopBits, Parity parity, int baudRate, int dataBits)
        {
            _port = new SerialPort(portName, baudRate, parity, dataBits, stopBits) { NewLine = "\n", ReadTimeout = readIntervalMs };
            _port.DataReceived += (s, e) =>
            {
                while (_port.IsOpen && _port.BytesToRead > 0)
                {
                    if (double.TryParse(_port.ReadLine().Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var weight))
                    {
                        CurrentScale.LastResponseReceiveTime = DateTime.Now;
                        CurrentScale.Weight = weight;
                    }
                }
            };
            if (openNow)
            {
                try
                {
                    _port.Open();
                }
                catch (Exception)
                {
                    CurrentScale.Status = Scale.ScaleStatus.ConnectionFailed;
                }
            }
        }

        public void CloseListner()
        {
            _port.Close();
            CurrentScale.Status = Scale.ScaleStatus.Offline;
        }

        public void Reset()
        {
            CurrentScale.Status = Scale.ScaleStatus.Reseting;
            CurrentScale.ClearTare();
        }

        public void SetZero()
        {
            CurrentScale.Status = Scale.ScaleStatus.SettingZero;
            CurrentScale.DoTare();
        }
    }
}
