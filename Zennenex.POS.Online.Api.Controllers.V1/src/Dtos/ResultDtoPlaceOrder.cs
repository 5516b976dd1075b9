namespace Zennenex.POS.Online.Api.Dtos
{
    public class ResultDtoPlaceOrder : ResultDto
    {
        /// <summary>
        /// -1 when the request is rejected, 0 after a caught exception.
        /// </summary>
        public int OrderId { get; set; }
        public int FactureId { get; set; }
    }
}
