/*
 * Contract for entities carrying optional branch and branch-entity identifiers.
 */
namespace Zennenex.POS.Model.ModelBase
{
    public interface ICentralizableEntity
    {
        int? BranchId { get; set; }
        int? BranchEntityId { get; set; }
    }
}
