/*
 * Holds process-wide settings as static properties, so every caller reads and writes one shared
 * copy with no locking. The entity connection string is kept in Entity Framework form: the setter
 * wraps a plain SQL Server connection string in model metadata and provider details, and the
 * getter falls back to a built-in connection when nothing has been set. The other properties are
 * plain auto-properties that start at 0, false or null until assigned.
 */
namespace Zennenex.POS.SettingController.Business.Services
{
    public class POSBusinessSettings
    {
        public static string EntityConnectionString
        {
            get
            {
                // The fallback is rebuilt on each read and never stored, so the field stays null
                // or empty until the setter runs.
                if (_entityConnectionString == null || _entityConnectionString == "")
                {
                    string connection = "Data Source=sqlserver.example\\SQLINSTANCE;Initial Catalog=PosDatabase;Integrated Security=False;user id=<db-user>;password=<db-password>;";

                    return string.Format(
                        "metadata=res://*/ZennenexPosModel.csdl|res://*/ZennenexPosModel.ssdl|res://*/ZennenexPosModel.msl;provider=System.Data.SqlClient;provider connection string=\"{0}MultipleActiveResultSets=True;App=EntityFramework\"",
                        connection);
                }

                return _entityConnectionString;
            }
            set
            {
                // The format string puts MultipleActiveResultSets right after the value, so
                // without a trailing semicolon the keys would run together; for example "Data
                // Source=x" becomes "Data Source=x;" and then "...Data
                // Source=x;MultipleActiveResultSets=True;App=EntityFramework".
                if (!value.EndsWith(";"))
                {
                    value += ";";
                }

                // The value is stored already wrapped, so the getter returns it unchanged.
                _entityConnectionString = string.Format(
                    "metadata=res://*/ZennenexPosModel.csdl|res://*/ZennenexPosModel.ssdl|res://*/ZennenexPosModel.msl;provider=System.Data.SqlClient;provider connection string=\"{0}MultipleActiveResultSets=True;App=EntityFramework\"",
                    value);
            }
        }
        private static string _entityConnectionString;


        public static int DefaultMenuId { get; set; }

        public static Model.SettingController.EntityModels.SelectDescriptionTypes SelectDescriptionType { get; set; }

        public static int ActiveFinancialYearId { get; set; }

        public static int CurrentUserId { get; set; }

        public static int TaxPercent { get; set; }
        public static bool IsFactureTaxEnable { get; set; }
        public static bool CanUserChangeFactureTax { get; set; }
        public static string CallCenterServerAddress { get; set; }
        public static int CallCenterServerMenuId { get; set; }
        public static int CallCenterClientMenuId { get; set; }
        public static int CallCenterClientBranchId { get; set; }

        public static bool SearchMemberById
        {
            get;
            set;
        }

        public static bool SearchMemberByName
        {
            get;
            set;
        }

        public static bool SearchMemberByTell
        {
            get;
            set;
        }

        public static bool SearchMemberByMobile
        {
            get;
            set;
        }

        public static bool SearchMemberByNationalCode
        {
            get;
            set;
        }

        public static bool SearchMemberByNameWithPartial
        {
            get;
            set;
        }
        public static bool MemberSummaryBoardIsActive { get; set; }

        public static bool MemberSummaryBoardShowFavorites { get; set; }

        public static int MemberSummaryBoardFavoritesCount { get; set; }

        public static bool MemberSummaryBoardShowLastOrder { get; set; }

        public static bool MemberSummaryBoardShowDebitPrice { get; set; }

        public static int SMenuMenuId { get; set; }

        public static bool SearchMemberByCard { get; set; }
    }
}
