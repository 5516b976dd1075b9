/*
 * Summarises one table category. The busy count is derived as total minus free, so 12 total and 5
 * free gives 7.
 */
using System;

namespace Zennenex.POS.Model.Sales.EntityModels
{
    public class TableCategoryInfo : IEquatable<TableCategoryInfo>
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int TotalTablesCount { get; set; }
        public int FreeTablesCount { get; set; }
        public int BusyTablesCount
        {
            get { return TotalTablesCount - FreeTablesCount; }
        }
        public double TotalUnpaidPrice { get; set; }

        public bool Equals(TableCategoryInfo other)
        {
            // Equality needs both Id and FreeTablesCount to match, so the same category with a
            // changed free count compares unequal.
            return this.Id == other.Id && this.FreeTablesCount == other.FreeTablesCount;
        }
    }
}
