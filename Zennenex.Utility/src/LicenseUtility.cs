/*
 * Decides whether trial mode is still allowed by counting rows in eight tables with one SQL batch
 * on a new connection. The result is true only when FACTURE holds at most 50 rows and each of the
 * other seven tables at most 10.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Zennenex.Utility
{
    public class LicenseUtility
    {
        #region Properties / Constants

        #endregion

        #region Setters / Getters

        #endregion

        #region Private Client Methods

        #endregion

        #region Public Client Methods

        public static bool CanUseTrialMode(string ConnectionString)
        {
            // The batch selects 0 as soon as any count exceeds its limit, e.g. 51 FACTURE rows or
            // 11 WARE_RECEIPT rows, and selects 1 otherwise.
            var command = new SqlCommand("IF ((SELECT COUNT(*) FROM FACTURE) > 50 OR\r\n\t            (SELECT COUNT(*) FROM PURCHASE_FACTURE AS pf) > 10 OR\r\n\t            (SELECT COUNT(*) FROM RETURN_PURCHASE_FACTURE AS rpf) > 10 OR \r\n\t            (SELECT COUNT(*) FROM EXIT_ASSIGNMENT AS ea) > 10 OR \r\n\t            (SELECT COUNT(*) FROM COST_FACTURE AS cf) > 10 OR \r\n\t            (SELECT COUNT(*) FROM UTILIZABLE_EXIT_ASSIGNMENT AS uea) > 10 OR\r\n                (SELECT COUNT(*) FROM ACCOUNTING_BILL AS ab) > 10 OR \r\n                (SELECT COUNT(*) FROM WARE_RECEIPT AS wr) > 10)\r\n\t            SELECT 0\r\n            ELSE\r\n\t            SELECT 1",
                new SqlConnection(ConnectionString));

            // The connection is new and therefore closed, so it is always opened. This call is
            // outside the try, so a failed open throws to the caller instead of returning false.
            if (command.Connection.State != ConnectionState.Open)
            {
                command.Connection.Open();
            }

            try
            {
                // Only a scalar whose text is "1" means allowed. Any error while running the query
                // yields false.
                return command.ExecuteScalar().ToString().Equals("1");
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }
}
