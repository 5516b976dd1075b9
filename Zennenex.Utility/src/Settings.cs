/*
 * Holds connection strings in static properties shared by the whole process; setting
 * EntityConnectionString wraps a plain SQL Server connection string in an Entity Framework string
 * with fixed model metadata.
 */
using System;

namespace Zennenex.Utility
{
    public class Settings
    {
        static string _entityConnectionString;

        public static string ConnectionString
        {
            get;
            set;
        }

        public static string EntityConnectionString
        {
            get
            {
                return _entityConnectionString;
            }
            set
            {
                // A trailing semicolon keeps the appended options as separate keys, so "Server=x"
                // becomes "Server=x;MultipleActiveResultSets=True;App=EntityFramework"; a null
                // value throws here.
                if (!value.EndsWith(";"))
                {
                    value += ";";
                }

                _entityConnectionString = string.Format(
                    "metadata=res://Zennenex.POS.Business.DiscountGroups/PosModel.csdl|res://Zennenex.POS.Business.DiscountGroups/PosModel.ssdl|res://Zennenex.POS.Business.DiscountGroups/PosModel.msl;provider=System.Data.SqlClient;provider connection string=\"{0}MultipleActiveResultSets=True;App=EntityFramework\"",
                    value);
            }
        }
    }

}
