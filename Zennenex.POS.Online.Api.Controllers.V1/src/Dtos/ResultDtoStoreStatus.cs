namespace Zennenex.POS.Online.Api.Dtos
{
    public class ResultDtoStoreStatus : ResultDto
    {
        /// <summary>
        /// Holds a StoreStatusType byte; 0 is OutOfService, which Offline shares.
        /// </summary>
        public byte Status { get; set; }
        public string Description { get; set; }
    }
}
