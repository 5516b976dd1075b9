using System.Data;

namespace PPCServerWCFService.BaseClasses
{
    /// <summary>
    /// The users (USERS) a handheld lists.
    /// </summary>
    public class DatasetUser : DataSet
    {
        public DatasetUser()
        {
            Tables.Add(USERS);
        }

        public USERSDataTable USERS { get; } = new USERSDataTable();

        public class USERSDataTable : TypedTable<USERSRow>
        {
            /// <summary>
            /// The full name may be DBNull.
            /// </summary>
            public USERSDataTable() : base("USERS", "USERS_ID", typeof(int), "USERS_NAME_VC", typeof(string), "USERS_FULL_NAME_VC", typeof(string)) { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new USERSRow(builder); }

            public USERSRow AddUSERSRow(int id, string name, string fullName) { return AddRowOf(id, name, fullName); }
        }

        public class USERSRow : DataRow
        {
            internal USERSRow(DataRowBuilder builder) : base(builder) { }

            public int USERS_ID { get { return (int)this["USERS_ID"]; } set { this["USERS_ID"] = value; } }
            public string USERS_NAME_VC { get { return this["USERS_NAME_VC"] as string; } set { this["USERS_NAME_VC"] = value; } }
            public string USERS_FULL_NAME_VC { get { return this["USERS_FULL_NAME_VC"] as string; } set { this["USERS_FULL_NAME_VC"] = value; } }

            /// <summary>
            /// The getter already gives null for DBNull; this checks the stored value directly.
            /// </summary>
            public bool IsUSERS_FULL_NAME_VCNull() { return IsNull("USERS_FULL_NAME_VC"); }
        }
    }
}
