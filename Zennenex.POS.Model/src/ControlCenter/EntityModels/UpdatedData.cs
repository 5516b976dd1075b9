namespace Zennenex.POS.Model.ControlCenter.EntityModels
{
    /// <summary>
    /// The next change a branch sends: the record's kind and id, and the job and server it goes with.
    /// </summary>
    public class UpdatedData
    {
        public UpdatedData(UpdatedDataType dataType, int entityId, int jobId, int serverId)
        {
            DataType = dataType;
            EntityId = entityId;
            JobId = jobId;
            ServerId = serverId;
        }

        public UpdatedDataType DataType { get; set; }
        public int EntityId { get; set; }
        public int JobId { get; set; }
        public int ServerId { get; set; }
    }
}
