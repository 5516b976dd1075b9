/*
 * Marks entities that expose a settable integer Id as their identifier.
 */
namespace Zennenex.Infrastructure.Model
{
    public interface IBaseEntity
    {
        int Id { get; set; }
    }
}
