namespace Zennenex.Infrastructure.Security
{
    /// <summary>
    /// Answers permission questions for the user interface through the handler the security
    /// module registers at start.
    /// </summary>
    public class Controller
    {
        private ISecurityHandler _handler;

        public static Controller Instance { get; } = new Controller();

        public void RegisterHandler(ISecurityHandler handler)
        {
            _handler = handler;
        }

        /// <summary>
        /// Without a registered handler no permission is granted.
        /// </summary>
        public bool HasPermission(int permissionId)
        {
            return _handler != null && _handler.HasPermission(permissionId);
        }
    }
}
