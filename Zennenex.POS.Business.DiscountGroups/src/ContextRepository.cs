/*
 * Supplies PosModelEntities instances built from Settings.ConnectionString: GetContext lazily
 * creates one shared static instance and keeps it, RefreshContext replaces it, and GetNewContext
 * returns an unshared one.
 */
namespace Zennenex.POS.Business
{
    public class ContextRepository
    {
        private static PosModelEntities _context;
        public static PosModelEntities GetContext()
        {
            if (_context == null)
                _context = new PosModelEntities(Settings.ConnectionString);
            return _context;
        }
        /// <summary>
        /// Only later GetContext calls see the new instance; callers that still hold the old one
        /// keep using it.
        /// </summary>
        public static void RefreshContext()
        {
            _context = new PosModelEntities(Settings.ConnectionString);
        }
        public static PosModelEntities GetNewContext()
        {
            return new PosModelEntities(Settings.ConnectionString);
        }
    }
}
