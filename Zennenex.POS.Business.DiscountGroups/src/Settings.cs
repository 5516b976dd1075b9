/*
 * Keeps one process-wide connection string, wrapping the plain SQL Server string it is given in an
 * Entity Framework connection string that names the PosModel metadata resources; reading it back
 * returns the wrapped form.
 */
namespace Zennenex.POS.Business
{
    public class Settings
    {
        private static string _connectionString;

        public static string ConnectionString
        {
            get { return _connectionString; }
            set
            {
                // Adds a missing separator, so "Server=a" becomes
                // "Server=a;MultipleActiveResultSets=True;App=EntityFramework" inside the quoted
                // provider string; a null value throws here.
                if (!value.EndsWith(";")) value += ";";
                _connectionString = string.Format(@"metadata=res://Zennenex.POS.Business.DiscountGroups/PosModel.csdl|res://Zennenex.POS.Business.DiscountGroups/PosModel.ssdl|res://Zennenex.POS.Business.DiscountGroups/PosModel.msl;provider=System.Data.SqlClient;provider connection string=""{0}MultipleActiveResultSets=True;App=EntityFramework""", value);
            }
        }
    }
}
