/*
 * Header of a ware receipt with an optional serial number and date, a user id, optional branch ids
 * and its ware lines.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class WareReceiptDto
    {
        public int Id { get; set; }
        public int? SerialNumber { get; set; }
        public DateTime? Date { get; set; }
        public int UserId { get; set; }
        public string Descriptions { get; set; }

        //#Feature1: BranchSystem
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        //#FeatureEnd1

        public virtual List<WareReceiptContainerDto> WareReceiptContainers { get; set; }
    }
}
