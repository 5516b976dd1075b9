using System;
using System.Collections.Generic;

namespace Zennenex.POS.Model.Sales.DTO
{
    /// <summary>
    /// A bank card terminal as sent between branch and server.
    /// </summary>
    public class BankPosDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Descriptions { get; set; }
        public int AccountId { get; set; }
        /// <summary>
        /// Nullable bools keep a third, unset state; test with == true rather than reading Value.
        /// </summary>
        public bool? DeviceIsAvailable { get; set; }
        public string DeviceIpAddress { get; set; }
        public int BankPosTypeId { get; set; }
        public bool? Status { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }
    }
}
