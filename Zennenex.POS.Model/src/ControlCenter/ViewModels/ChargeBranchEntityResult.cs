using System.Runtime.Serialization;

namespace Zennenex.POS.Model.ControlCenter.ViewModels
{
    /// <summary>
    /// What a branch answers when the head office charges it with data or stock.
    /// </summary>
    [DataContract]
    public class ChargeBranchEntityResult
    {
        [DataMember]
        public bool IsSucceed { get; set; }
        [DataMember]
        public string ErrorMessage { get; set; }
    }
}
