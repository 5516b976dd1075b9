/*
 * Reads the highest identifier from three tables, each through its own connection built from
 * Settings.ConnectionString, which must be set before any call. ISNULL makes an empty table yield
 * 0 instead of a null scalar.
 */
using System.Data.SqlClient;
namespace Zennenex.POS.UpdateManager.DataTier
{
    public class GeneralRepository
    {
        public int GetMaxFactureId()
        {
            SqlConnection connection = new SqlConnection(Settings.ConnectionString);
            SqlCommand command = new SqlCommand("SELECT ISNULL(MAX(FACTURE_ID), 0) FROM FACTURE", connection);
            connection.Open();
            // The unboxing cast needs a SQL int result; a bigint column would come back as a long
            // and throw InvalidCastException here.
            int result = (int)command.ExecuteScalar();
            connection.Close();
            return result;

        }
        public int GetMaxAccountingBillId()
        {
            SqlConnection connection = new SqlConnection(Settings.ConnectionString);
            SqlCommand command = new SqlCommand("SELECT ISNULL(MAX(ACCOUNTING_BILL_ID), 0) FROM ACCOUNTING_BILL", connection);
            connection.Open();
            int result = (int)command.ExecuteScalar();
            connection.Close();
            return result;
        }
        public int GetMaxArticleId()
        {
            SqlConnection connection = new SqlConnection(Settings.ConnectionString);
            SqlCommand command = new SqlCommand("SELECT ISNULL(MAX(ARTICLE_ID), 0) FROM ARTICLE", connection);
            connection.Open();
            int result = (int)command.ExecuteScalar();
            connection.Close();
            return result;
        }
    }
}
