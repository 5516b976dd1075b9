/*
 * Header of a utilizable exit assignment that names a CostAccountId and, unlike ExitAssignmentDto,
 * has no source or destination inventory. It carries save flags with dates, branch ids and a row
 * list.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class UtilizableExitAssignmentDto
    {
        public UtilizableExitAssignmentDto()
        {
            // The constructor starts the row list empty, so rows can be added without a null
            // check.
            UtilizableExitAssignmentContainers=new List<UtilizableExitAssignmentContainerDto>();
        }
        public int Id { get; set; }
        public int FinancialYearId { get; set; }
        public int SerialNumber { get; set; }
        public int OwnerUserId { get; set; }
        public int CostAccountId { get; set; }
        public DateTime? Date { get; set; }
        public string Descriptions { get; set; }
        public bool IsInventorySaved { get; set; }
        public DateTime? InventorySaveDate { get; set; }
        public bool IsAccountingSaved { get; set; }
        public DateTime? AccountingSaveDate { get; set; }
        //#Feature1: BranchSystem
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        //#FeatureEnd1

        public List<UtilizableExitAssignmentContainerDto> UtilizableExitAssignmentContainers { get; set; }
    }
}
