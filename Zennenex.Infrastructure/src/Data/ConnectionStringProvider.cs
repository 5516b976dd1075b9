namespace Zennenex.Infrastructure.Data
{
    /// <summary>
    /// Holds the connection string that the program start read from its config file, and hands it
    /// to every context that asks the kernel for an IConnectionStringProvider.
    /// </summary>
    public class ConnectionStringProvider : IConnectionStringProvider
    {
        private string _connectionString;

        public void SetConnectionString(string connectionString)
        {
            _connectionString = connectionString;
        }

        public string GetConnectionString()
        {
            return _connectionString;
        }
    }
}
