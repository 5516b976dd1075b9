/*
 * Reports whether the permission with the given integer id is granted.
 */
namespace Zennenex.Infrastructure.Security
{
    public interface ISecurityHandler
    {
        bool HasPermission(int permissionId);
    }
}
