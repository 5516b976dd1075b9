/*
 * Gives an entity two nullable integers, BranchId and BranchEntityId, both settable.
 */
namespace Zennenex.Infrastructure.Model
{
    public interface ICentralizableEntity
    {
        int? BranchId { get; set; }
        int? BranchEntityId { get; set; }
    }
}
