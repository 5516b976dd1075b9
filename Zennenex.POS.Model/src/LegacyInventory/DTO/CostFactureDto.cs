/*
 * Carries a cost facture header together with its item rows and ware rows as plain lists. The
 * constructor creates both lists empty, so a new instance can take rows at once without a null
 * check. Inventory and accounting each keep a saved flag beside a nullable save date, and the two
 * are set separately.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class CostFactureDto
    {
        public CostFactureDto()
        {
            CostFactureContainerItems = new List<CostFactureContainerItemDto>();
            CostFactureContainerWares = new List<CostFactureContainerWareDto>();
        }

        public int Id { get; set; }
        public int FinancialYearId { get; set; }

        public int SerialNumber { get; set; }


        public int OwnerUserId { get; set; }


        /// <summary>
        /// CostAccountId, Date and both branch ids are nullable and stay null unless a caller fills
        /// them.
        /// </summary>
        public int? CostAccountId { get; set; }


        public DateTime? Date { get; set; }


        public string Descriptions { get; set; }


        public bool IsInventorySaved { get; set; }


        public DateTime? InventorySaveDate { get; set; }


        public bool IsAccountingSaved { get; set; }


        public DateTime? AccountingSaveDate { get; set; }

        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }

        public List<CostFactureContainerItemDto> CostFactureContainerItems { get; set; }

        public List<CostFactureContainerWareDto> CostFactureContainerWares { get; set; }
    }
}
