/*
 * Serial-port base for caller-ID devices. A static factory picks a concrete controller by device
 * type, and the constructor immediately builds, subscribes and opens the port. Because
 * initializeSerialPort is virtual and called from this base constructor, a subclass override runs
 * before that subclass's own constructor body. Every DataReceived event from the port is passed on
 * to the abstract dataRecieved, where subclasses parse the text and raise RingStarted.
 */
using Zennenex.CallerId.Model;
using System.IO.Ports;

namespace Zennenex.CallerId.Business
{
    internal abstract class BaseComDeviceController : BaseDeviceController
    {
        protected SerialPort _serialPort;
        protected DeviceInfo _deviceInfo;

        protected abstract void dataRecieved(SerialDataReceivedEventArgs e);

        /// <summary>
        /// Any device type other than the two listed gets the dummy controller, which still opens
        /// the port.
        /// </summary>
        public static BaseComDeviceController GetDeviceController (DeviceInfo device)
        {
            switch (device.DeviceType) {
                case DeviceType.Danjeh :
                    return new Zennenex.CallerId.Business.DeviceControllers.DanjehDeviceController(device);
                case DeviceType.Tilda :
                    return new Zennenex.CallerId.Business.DeviceControllers.TildaDeviceManager(device);
                default:
                    return new Zennenex.CallerId.Business.DeviceControllers.DummyDeviceController(device);
            }
        }

        public BaseComDeviceController(DeviceInfo device)
        {
            _deviceInfo = device;
            initialize();
        }

        private void initialize()
        {
            _serialPort = initializeSerialPort();
            _serialPort.DataReceived += _serialPort_DataReceived;
            // Opening happens inside the constructor, so a missing or busy port makes construction
            // itself throw.
            _serialPort.Open();
        }

        protected virtual SerialPort initializeSerialPort ()
        {
            SerialPort serialPort = new SerialPort();
            serialPort.PortName = _deviceInfo.PortName;
            serialPort.BaudRate = _deviceInfo.BaudRate;
            serialPort.StopBits = StopBits.One;
            serialPort.Parity = Parity.None;
            serialPort.Handshake = Handshake.None;
            serialPort.ReadTimeout = 0;
            return serialPort;
        }

        private void _serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            dataRecieved(e);
        }
    }
}
