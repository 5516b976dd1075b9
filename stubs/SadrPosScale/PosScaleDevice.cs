// Stand-in for the Sadr POS scale library (SadrPosScale) that 060's BayamaxService calls; the scale
// is not rebuilt. ConnectToScale opens the serial port and raises WeightEvent with each text line
// the scale sends (e.g. "1/250").
using System;
using System.IO.Ports;

namespace SadrPosScale
{
    public class WeightEventArgs : EventArgs
    {
        public string Weight { get; set; }
    }

    public class ResultEventArgs : EventArgs
    {
        public string Result { get; set; }
    }

    public class PosScaleDevice
    {
        private readonly SerialPort _port;

        public event EventHandler DeviceConnected;
        public event EventHandler DeviceDisconnected;
        public event EventHandler<ResultEventArgs> ResultEvent;
        public event EventHandler<WeightEventArgs> WeightEvent;
        public event EventHandler SendCommandConfirm;

        public PosScaleDevice(string portName, int baudRate)
        {
            _port = new SerialPort(portName, baudRate) { NewLine = "\n" };
            _port.DataReceived += (s, e) =>
            {
                while (_port.IsOpen && _port.BytesToRead > 0)
                    WeightEvent?.Invoke(this, new WeightEventArgs { Weight = _port.ReadLine().Trim() });
            };
        }

        public void ConnectToScale()
        {
            _port.Open();
            DeviceConnected?.Invoke(this, EventArgs.Empty);
        }

        public void DisconnectFromScale()
        {
            _port.Close();
            DeviceDisconnected?.Invoke(this, EventArgs.Empty);
        }
    }
}
