using System.Collections.Generic;

namespace Zennenex.POS.Online.Api.Dtos
{
    public class ResultDtoStoreMenu : ResultDto
    {
        /// <summary>
        /// GetMenu fills Categories only; Extras stays null on that path.
        /// </summary>
        public List<OnlineCategoryDto> Categories { get; set; }
        public List<ExtraDto> Extras { get; set; }
    }
}
