/*
 * Header of an item request with its status, stage timestamps, an optional purchase facture link
 * and its row list, which the constructor starts empty.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class ItemRequestDto
    {
        public ItemRequestDto()
        {
            ItemRequestContainers = new List<ItemRequestContainerDto>();
        }
        public int Id { get; set; }
        public int SerialNumber { get; set; }
        public string Descriptions { get; set; }
        public int OwnerUserId { get; set; }
        public bool IsRequestedFromCentralOffice { get; set; }
        public int StatusTypeId { get; set; }
        public DateTime Date { get; set; }
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// Date and CreateDate are required, while each later stage date is nullable and stays null
        /// until a caller sets it.
        /// </summary>
        public DateTime? LastStatusCheckDate { get; set; }
        public DateTime? ReadyToSendDate { get; set; }
        public DateTime? SendDate { get; set; }
        public DateTime? AcceptDate { get; set; }
        public DateTime? DeliverDate { get; set; }
        public int? PurchaseFactureId { get; set; }
        public List<ItemRequestContainerDto> ItemRequestContainers { get; set; }
    }
}
