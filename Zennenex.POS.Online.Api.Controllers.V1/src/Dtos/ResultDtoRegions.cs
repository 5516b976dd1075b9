using System.Collections.Generic;

namespace Zennenex.POS.Online.Api.Dtos
{
    public class ResultDtoRegions : ResultDto
    {
        /// <summary>
        /// Each entry carries one region's id, name and price.
        /// </summary>
        public IEnumerable<RegionDto> Regions { get; set; }
    }
}
