/*
 * Header of an exit assignment that moves stock from SourceInventoryId to DestinationInventoryId.
 * It carries optional request details, inventory and accounting save flags, branch ids and its row
 * list.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class ExitAssignmentDto
    {
        public ExitAssignmentDto()
        {
            // The list starts empty, so callers can add rows at once; it is null only if a caller
            // assigns null.
            ExitAssignmentContainers=new List<ExitAssignmentContainerDto>();
        }
        public int Id { get; set; }
        public int FinancialYearId { get; set; }
        public int SerialNumber { get; set; }
        public int SourceInventoryId { get; set; }
        public int DestinationInventoryId { get; set; }
        public DateTime? Date { get; set; }
        public DateTime? RequestDate { get; set; }
        public int? RequestSerialNumber { get; set; }
        public int OwnerUserId { get; set; }
        public string Descriptions { get; set; }
        /// <summary>
        /// Each saved flag has its own nullable date; the pairs are separate fields and nothing
        /// here keeps them in step.
        /// </summary>
        public bool IsInventorySaved { get; set; }
        public DateTime? InventorySaveDate { get; set; }
        public bool IsAccountingSaved { get; set; }
        public DateTime? AccountingSaveDate { get; set; }

        //#Feature1: BranchSystem
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        //#FeatureEnd1

        public List<ExitAssignmentContainerDto> ExitAssignmentContainers { get; set; }

    }
}
