/*
 * Holds raw image bytes in Content, with a name, a type string and a last-modified time.
 */
using System;

namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class ImageContentDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public DateTime LastModifiedOn { get; set; }
        public byte[] Content { get; set; }
    }
}
