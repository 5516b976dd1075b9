using System.Collections.Generic;

namespace Zennenex.POS.Online.Api.Dtos
{
    public class OnlineCategoryDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string ImageId { get; set; }
        /// <summary>
        /// Wares is null unless it is set, since nothing initializes it.
        /// </summary>
        public IEnumerable<WareDto> Wares { get; set; }
    }
}
