/*
 * Holds the fields ParseResp extracts from a terminal reply and a flag showing whether parsing
 * succeeded.
 */
namespace PcPos
{
    public struct PcPosResponse
    {
        public string TerminalId;
        public string RRN;
        public string STAN;
        public string BatchNumber;
        public string pan;
        public int responseType;
        public int responseCode;
        public string Time;
        public bool valid;
    }
}
