using Zennenex.CallerId.Model;

namespace Zennenex.CallerId.Business
{
    /// <summary>
    /// What a controller's Parse read from one frame: the event, the zero-based line, the number and the call.
    /// </summary>
    public class ParsedBuffer
    {
        public CallerIdEventType EventKind;
        public int LineNumber;
        public string PhoneNumber;
        public int CallId;
    }
}
