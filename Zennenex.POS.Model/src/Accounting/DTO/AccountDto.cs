/*
 * Flat account record without mapping attributes, whose nullable Code, ParentId and branch fields
 * may stay empty when no value is given.
 */
namespace Zennenex.POS.Model.Accounting.DTO
{
    public class AccountDto
    {
        public int Id { get; set; }

        public int? Code { get; set; }

        public string Name { get; set; }

        public int AccountTypeId { get; set; }

        public int? ParentId { get; set; }

        public string Descriptions { get; set; }

        public int? BranchId { get; set; }

        public int? BranchEntityId { get; set; }

        public bool? IsDefinedOnServer { get; set; }
    }
}
