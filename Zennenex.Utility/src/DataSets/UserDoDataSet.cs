using System;
using System.Data;

namespace Zennenex.Utility.DataSets
{
    /// <summary>
    /// Typed data set of the USERS_DO table (the log of what each user did).
    /// </summary>
    public class UserDoDataSet : DataSet
    {
        public UserDoDataSet()
        {
            USERS_DO = new USERS_DODataTable();
            Tables.Add(USERS_DO);
        }

        public USERS_DODataTable USERS_DO { get; private set; }

        public class USERS_DODataTable : DataTable
        {
            public USERS_DODataTable() : base("USERS_DO")
            {
                // Auto-increment with the default seed 0 and step 1 numbers rows added locally.
                Columns.Add("USERS_DO_ID", typeof(int)).AutoIncrement = true;
                Columns.Add("USERS_ID", typeof(int));
                Columns.Add("USERS_DO_DATE_VC", typeof(DateTime));
                Columns.Add("USERS_DO_DESCRIPTION_VC", typeof(string));
                Columns.Add("USERS_JOB_ID", typeof(int));
            }

            public DataRow AddUSERS_DORow(int usersId, DateTime date, string description, int usersJobId)
            {
                // The null lets the id column fill itself; the values must follow the column order
                // above.
                return Rows.Add(null, usersId, date, description, usersJobId);
            }
        }
    }
}
