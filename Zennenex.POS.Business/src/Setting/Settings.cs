/*
 * Holds process-wide static configuration: the Entity Framework connection string and plain values
 * for menus, tax, caller ID, call center, member search and the member summary board. Data-layer
 * services read ConnectionString when they are constructed, so it has to be assigned before they
 * are created.
 */
using System;
using Zennenex.POS.Model;

namespace Zennenex.POS.Business.Setting
{
    public class Settings
    {
        #region ConnectionString

        /// <summary>
        /// Stores the fully wrapped Entity Framework form, not the raw provider string that was
        /// assigned.
        /// </summary>
        private static string _connectionString;
        public static string ConnectionString
        {
            get
            {
                // A null or empty field falls back to a fixed default built on each read. The
                // default is never stored, so it stays in effect until a value is assigned.
                if (_connectionString == null | _connectionString == "")
                {
                    string db_connectionString="Data Source=dbserver.example;Initial Catalog=PosDb;Integrated Security=True;";
                    // The provider string already ends with ';', so appending
                    // MultipleActiveResultSets keeps the separators valid.
                    return string.Format("metadata=res://*/ZennenexPosModel.csdl|res://*/ZennenexPosModel.ssdl|res://*/ZennenexPosModel.msl;provider=System.Data.SqlClient;provider connection string=\"{0}MultipleActiveResultSets=True;App=EntityFramework\"", db_connectionString);
                }
                else
                    return _connectionString;
            }
            set { 
                // The value must not be null. A missing trailing ';' is added, so "Data
                // Source=a;Initial Catalog=b" becomes "...Initial
                // Catalog=b;MultipleActiveResultSets=True;App=EntityFramework" inside the metadata
                // wrapper. Assigning the getter's output back would wrap it a second time.
                if(!value.EndsWith(";"))
                    value=value+";";

                _connectionString = string.Format("metadata=res://*/ZennenexPosModel.csdl|res://*/ZennenexPosModel.ssdl|res://*/ZennenexPosModel.msl;provider=System.Data.SqlClient;provider connection string=\"{0}MultipleActiveResultSets=True;App=EntityFramework\"", value); 
            }
        }
        #endregion

        /// <summary>
        /// These auto-properties have no defaults of their own: they read as zero, false or null
        /// until assigned.
        /// </summary>
        public static int DefaultMenuId { get; set; }
        public static SelectDescriptionTypes SelectDescriptionType { get; set; }
        public static int ActiveFinancialYearId { get; set; }
        public static int CurrentUserId { get; set; }
        public static int TaxPercent { get; set; }
        public static bool IsFactureTaxEnable { get; set; }
        public static bool CanUserChangeFactureTax { get; set; }
        //callerId
        public static bool CallerIdIsActive { get; set; }
        public static bool CallerIdUseEmbedded { get; set; }
        public static string CallerIdMessageDirectory { get; set; }
        //callCenter
        public static string CallCenterServerAddress { get; set; }
        public static int CallCenterServerMenuId { get; set; }

        public static int CallCenterClientMenuId { get; set; }
        public static int CallCenterClientBranchId { get; set; }

        //--------- UI for Member Search

        public static bool SearchMemberById { get; set; }
        public static bool SearchMemberByName { get; set; }
        public static bool SearchMemberByTell { get; set; }
        public static bool SearchMemberByMobile { get; set; }
        public static bool SearchMemberByNationalCode { get; set; }
        public static bool SearchMemberByNameWithPartial { get; set; }

        public static bool MemberSummaryBoardIsActive { get; set; }
        public static bool MemberSummaryBoardShowFavorites { get; set; }
        public static int MemberSummaryBoardFavoritesCount { get; set; }
        public static bool MemberSummaryBoardShowLastOrder { get; set; }
        public static bool MemberSummaryBoardShowDebitPrice { get; set; }

        public static int SMenuMenuId { get; set; }
    }
}
