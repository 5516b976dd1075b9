namespace Zennenex.POS.Online.Api.Dtos
{
    public class ResultDto
    {
        /// <summary>
        /// Holds a ResulteType value cast to byte: 1 is success, 2 is error.
        /// </summary>
        public byte ResultType { get; set; }
        public string Message { get; set; }
    }
}
