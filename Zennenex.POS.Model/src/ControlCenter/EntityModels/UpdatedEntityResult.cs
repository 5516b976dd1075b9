using System.Runtime.Serialization;

namespace Zennenex.POS.Model.ControlCenter.EntityModels
{
    /// <summary>
    /// What the head office answers a branch's update: succeeded, or failed on a referenced
    /// record (its kind and branch-side id) that has not arrived yet.
    /// </summary>
    [DataContract]
    public class UpdatedEntityResult
    {
        [DataMember]
        public bool IsSucceed { get; set; }
        [DataMember]
        public UpdatedDataType DataType { get; set; }
        [DataMember]
        public int EntityId { get; set; }

        public static UpdatedEntityResult Succeeded()
        {
            return new UpdatedEntityResult { IsSucceed = true };
        }

        public static UpdatedEntityResult Failed()
        {
            return new UpdatedEntityResult { IsSucceed = false };
        }

        public static UpdatedEntityResult Failed(UpdatedDataType dataType, int entityId)
        {
            return new UpdatedEntityResult { IsSucceed = false, DataType = dataType, EntityId = entityId };
        }
    }
}
