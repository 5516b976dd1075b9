using System.IO;
using System.Linq;

namespace Zennenex.CallerId.Business.Utility
{
    /// <summary>
    /// Reads the database settings from Lorviro.cfg: server, database, user and password, one a line.
    /// </summary>
    public class ConfigReader
    {
        public void DecodeConfig(string path, out string serverAddress, out string databaseName, out string userName, out string password)
        {
            var lines = File.ReadAllLines(path).Select(x => x.Trim()).Concat(Enumerable.Repeat("", 4)).ToArray();
            serverAddress = lines[0];
            databaseName = lines[1];
            userName = lines[2];
            password = lines[3];
        }
    }
}
