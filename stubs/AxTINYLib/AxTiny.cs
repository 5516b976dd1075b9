// Stand-in for the Tiny hardware lock's ActiveX control (AxTINYLib.AxTiny of AxInterop.TINYLib.dll,
// over Tiny.ocx): no lock device here, so every connect, local or over the network, reports error
// code 1 (lock not found) and no data partition is read.
namespace AxTINYLib
{
    public class AxTiny
    {
        public short TinyErrCode { get; private set; }

        public string ServerIP { get; set; }

        public string UserPassWord { get; set; }

        public bool ShowTinyInfo { get; set; }

        public string DataPartition { get; private set; } = "";

        /// <summary>
        /// Connects to a lock on this machine's USB ports
        /// </summary>
        public bool Initialize
        {
            set { if (value) TinyErrCode = 1; }
        }

        /// <summary>
        /// Connects to the lock served by the Tiny Service at ServerIP
        /// </summary>
        public bool NetWorkINIT
        {
            set { if (value) TinyErrCode = 1; }
        }

        public void CreateControl()
        {
        }

        public void SetTrackingNtUser(bool value)
        {
        }
    }
}
