/*
 * Contract for entities identified by a single integer Id.
 */
namespace Zennenex.POS.Model.ModelBase
{
    public interface IBaseEntity
    {
        int Id { get; set; }
    }
}
