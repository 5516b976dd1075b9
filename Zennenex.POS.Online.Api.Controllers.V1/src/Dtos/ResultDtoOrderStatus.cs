namespace Zennenex.POS.Online.Api.Dtos
{
    public class ResultDtoOrderStatus : ResultDto
    {
        public int OrderId { get; set; }
        /// <summary>
        /// Copied from the stored order, so it reads as an OrderStatusType byte.
        /// </summary>
        public byte Status { get; set; }
    }
}
