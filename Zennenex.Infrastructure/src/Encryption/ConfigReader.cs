using System.IO;
using System.Linq;

namespace Zennenex.Infrastructure.Encryption
{
    /// <summary>
    /// Reads the database settings of Lorviro.cfg, one a line: server, database, user, password and
    /// a fifth value (the customer id for the POS). Missing lines read as empty.
    /// </summary>
    public class ConfigReader
    {
        public void DecodeConfig(string path, out string serverAddress, out string databaseName, out string userName, out string password, out string fifthValue)
        {
            var lines = File.ReadAllLines(path).Select(x => x.Trim()).Concat(Enumerable.Repeat("", 5)).ToArray();
            serverAddress = lines[0];
            databaseName = lines[1];
            userName = lines[2];
            password = lines[3];
            fifthValue = lines[4];
        }
    }
}
