using System;
using System.Collections.Generic;

namespace Zennenex.POS.Model.Sales.DTO
{
    /// <summary>
    /// A company card as sent between branch and server.
    /// </summary>
    public class CompanyCardDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Descriptions { get; set; }
        public int AccountId { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }
    }
}
