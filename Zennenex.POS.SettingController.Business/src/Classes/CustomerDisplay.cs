namespace Zennenex.POS.SettingController.Business.Classes
{
    /// <summary>
    /// Customer pole display on a serial port, as the local settings give it
    /// </summary>
    public class CustomerDisplay
    {
        public byte Port { get; private set; }

        public bool IsConnected { get; private set; }

        public CustomerDisplay(byte port, bool isConnected)
        {
            Port = port;
            IsConnected = isConnected;
        }
    }
}
