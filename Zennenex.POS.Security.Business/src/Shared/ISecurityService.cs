/*
 * Security handler contract extended with the current user and a way to set that user by id.
 */
using Zennenex.Infrastructure.Security;
using Zennenex.POS.Model.Security.EntityModels;

namespace Zennenex.POS.Security.Business.Shared
{
    public interface ISecurityService : ISecurityHandler
    {
        User CurrentUser { get; set; }

        void SetCurrentUser(int userId);
    }
}
