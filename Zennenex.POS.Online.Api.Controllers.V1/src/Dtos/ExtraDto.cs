namespace Zennenex.POS.Online.Api.Dtos
{
    public class ExtraDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// A whole-number price, like the prices in the entities.
        /// </summary>
        public int Price { get; set; }
    }
}
