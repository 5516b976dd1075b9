/*
 * A named menu that holds its MenuContainerDto rows; the constructor creates the list empty so
 * rows can be added at once.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class MenuDto
    {
        public MenuDto()
        {
            MenuContainers = new List<MenuContainerDto>();

        }
        public int Id { get; set; }
        public string Name { get; set; }
        public string Descriptions { get; set; }

        public List<MenuContainerDto> MenuContainers { get; set; }

    }

}
