using System.Data;

namespace PPCServerWCFService.BaseClasses
{
    /// <summary>
    /// Members (club customers) as a handheld searches and creates them.
    /// </summary>
    public class DataSetMember : DataSet
    {
        public DataSetMember()
        {
            Tables.Add(Member);
        }

        public MemberDataTable Member { get; } = new MemberDataTable();

        public class MemberDataTable : TypedTable<MemberRow>
        {
            /// <summary>
            /// Rows.Add fills columns by position, so this order must match AddMemberRow's
            /// arguments: id, name, address, mobile.
            /// </summary>
            public MemberDataTable() : base("Member", "MEMBER_ID", typeof(int), "MEMBER_NAME_VC", typeof(string), "MEMBER_ADDRESS_VC", typeof(string), "MEMBER_MOBILE_VC", typeof(string)) { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MemberRow(builder); }

            public MemberRow AddMemberRow(int id, string name, string address, string mobile) { return AddRowOf(id, name, address, mobile); }
        }

        public class MemberRow : DataRow
        {
            internal MemberRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// The cast throws on DBNull, so ToFacture writes 0 here when the invoice has no
            /// member.
            /// </summary>
            public int MEMBER_ID { get { return (int)this["MEMBER_ID"]; } set { this["MEMBER_ID"] = value; } }
            /// <summary>
            /// Address and mobile read the same way: DBNull comes back as null.
            /// </summary>
            public string MEMBER_NAME_VC { get { return this["MEMBER_NAME_VC"] as string; } set { this["MEMBER_NAME_VC"] = value; } }
            public string MEMBER_ADDRESS_VC { get { return this["MEMBER_ADDRESS_VC"] as string; } set { this["MEMBER_ADDRESS_VC"] = value; } }
            public string MEMBER_MOBILE_VC { get { return this["MEMBER_MOBILE_VC"] as string; } set { this["MEMBER_MOBILE_VC"] = value; } }
        }
    }
}
