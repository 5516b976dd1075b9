/*
 * Food-type Zennenex merchandise with units fixed at 1, plus branch, menu and ware fields, a
 * display name built from the branch and menu names, and a factory that reads named columns from a
 * data reader.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using Garnono.Core.Enums;
using Zennenex.Utility.Extenstion;

namespace Garnono.Core.Models
{
    public class ZennenexFood : ZennenexMerchandise
    {
        public int? BranchId { get; set; }
        public int MenuId { get; set; }
        public int WareId { get; set; }
        /// <summary>
        /// Units are fixed at 1, as in ZennenexDescription, and assigning either one throws
        /// InvalidOperationException.
        /// </summary>
        public override int PrimaryUnitId
        {
            get { return 1; }
            set { throw new InvalidOperationException("cannot set unit for ZennenexDescription"); }
        }

        public override int SecondaryUnitId
        {
            get { return 1; }
            set { throw new InvalidOperationException("cannot set unit for ZennenexDescription"); }
        }

        public override MerchandiseType MType { get { return MerchandiseType.Food; } }

        public int Price { get; set; }
        public string BranchName { get; set; }
        public string MenuName { get; set; }
        public string WareCategoryName { get; set; }
        /// <summary>
        /// With neither a branch name nor a menu name, the plain Name is returned; otherwise a
        /// suffix in parentheses is added. With Name "Kebab", branch "North" and menu "Lunch", the
        /// builder holds "Kebab (شعبه North Lunch" before TrimEnd and the closing parenthesis are
        /// applied.
        /// </summary>
        public string GetName()
        {
            var name = new System.Text.StringBuilder(this.Name);
            if (string.IsNullOrEmpty(this.BranchName) && string.IsNullOrEmpty(this.MenuName))
                return name.ToString();

            name.Append(" ").Append("(");

            if (!string.IsNullOrEmpty(this.BranchName))
                name.Append("شعبه ").Append(this.BranchName).Append(" ");

            if (!string.IsNullOrEmpty(this.MenuName))
                name.Append(this.MenuName);
            name.TrimEnd().Append(")");
            return name.ToString();
        }

        /// <summary>
        /// Reads columns by name. A null GarnonoId becomes -1, a null BranchId stays null, and a
        /// null MenuId or WareId becomes 0.
        /// </summary>
        public static ZennenexFood Create(IDataReader dr)
        {
            // Convert.ToString gives an empty string for DBNull in BranchName, MenuName and
            // WareCategoryName, so GetName skips those parts, while DBNull in Id, IsActive or
            // Price makes Convert throw.
            var s = new ZennenexFood()
            {
                Id = Convert.ToInt32(dr["Id"]),
                Name = Convert.ToString(dr["Name"])
            };
            s.GarnonoId = dr["GarnonoId"] == DBNull.Value ? -1 : Convert.ToInt32(dr["GarnonoId"]);
            s.IsActive = Convert.ToBoolean(dr["IsActive"]);
            s.Price = Convert.ToInt32(dr["Price"]);

            s.BranchName = Convert.ToString(dr["BranchName"]);
            s.BranchId = dr["BranchId"] == DBNull.Value ? new int?() : Convert.ToInt32(dr["BranchId"]);
            s.MenuName = Convert.ToString(dr["MenuName"]);
            s.WareCategoryName = Convert.ToString(dr["WareCategoryName"]);
            s.MenuId = dr["MenuId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["MenuId"]);
            s.WareId = dr["WareId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["WareId"]);
            return s;
        }
    }
}
