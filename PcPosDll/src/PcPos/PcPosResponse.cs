using PcPos.PcPosBusiness;
using PcPosDll;

namespace PcPos
{
    #region Fundamental

    /// <summary>
    /// Represent Response packet from selected (Lan or Serial) device which specified by OperationMode property of current instance 
    /// </summary>
    public struct PcPosResponse
    {
        /// <summary>
        /// A default instance has valid set to false and every string null.
        /// </summary>
        public bool valid;
        public string TerminalId;
        public string RRN;
        public string STAN;
        public string BatchNumber;
        public string pan;
        public int responseType;
        public int responseCode;
        public string Time;

        
    }
    #endregion
}
