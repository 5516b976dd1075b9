/*
 * Builds a substance merchandise from a data reader. Some columns are read by position and the
 * unit ids by name.
 */
using System;
using System.Data;
using Garnono.Core.Enums;

namespace Garnono.Core.Models
{
    public class ZennenexItem : ZennenexMerchandise
    {
        public int ItemCategoryId { get; set; }
        public override MerchandiseType MType => MerchandiseType.Substance;
        public string ItemCategoryName { get; set; }

        /// <summary>
        /// Reads columns 0–3, 6 and 7 by ordinal, so the select order matters. IsActive is true
        /// only when column 3 is 1. ItemCategoryId is not set here.
        /// </summary>
        public static ZennenexItem Create(IDataReader dr)
        {
            return new ZennenexItem()
            {
                Id = Convert.ToInt32(dr[0]),
                Name = Convert.ToString(dr[1]),
                GarnonoId = Convert.ToInt32(dr[2]),
                IsActive = Convert.ToInt32(dr[3]) == 1,

                PrimaryUnitId = Convert.ToInt32(dr["PrimaryUnitGarnonoId"]),
                SecondaryUnitId = Convert.ToInt32(dr["SecondaryUnitGarnonoId"]),
                UnitPrice = Convert.ToInt32(dr[6]),

                ItemCategoryName = Convert.ToString(dr[7]),
            };
        }
    }
}
