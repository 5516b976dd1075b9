/*
 * Description-type Zennenex merchandise whose units are fixed at 1 and whose type is fixed to
 * ready-to-sale products, read by column position from a data reader.
 */
using System;
using System.Data;
using Garnono.Core.Enums;
using Zennenex.Utility.Extenstion;

namespace Garnono.Core.Models
{
    public class ZennenexDescription : ZennenexMerchandise
    {
        /// <summary>
        /// Both units always read as 1, and assigning either one throws InvalidOperationException,
        /// so object initializers must not set them.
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

        public override MerchandiseType MType { get { return MerchandiseType.ReadyToSaleProducts; } }

        /// <summary>
        /// Reads columns by position: id, name, GarnonoId, IsActive, UnitPrice. A null GarnonoId
        /// becomes -1.
        /// </summary>
        public static ZennenexDescription Create(IDataReader dr)
        {
            // Convert.ToString turns a DBNull name into an empty string, while DBNull in the id,
            // IsActive or UnitPrice column makes Convert throw.
            return new ZennenexDescription()
            {
                Id = Convert.ToInt32(dr[0]),
                Name = Convert.ToString(dr[1]),
                GarnonoId = dr[2] == DBNull.Value ? -1 : Convert.ToInt32(dr[2]),
                IsActive = Convert.ToBoolean(dr[3]),
                UnitPrice = Convert.ToInt32(dr[4]),
            };
        }
    }
}
