/*
 * Describes one numbered line of a facture, with the ware name, its combined descriptions and a
 * quantity. Two lines are equal when their Id values match.
 */
using System;

namespace Zennenex.POS.Model.Sales.EntityModels
{
    public class SaloonFactureContainer : IEquatable<SaloonFactureContainer>
    {
        public int Id { get; set; }
        public int FactureId { get; set; }
        public int RowNumber { get; set; }
        public int WareId { get; set; }
        public string WareName { get; set; }
        public string FullDescriptions { get; set; }
        public double Quantity { get; set; }

        public bool Equals(SaloonFactureContainer other)
        {
            return this.Id == other.Id;
        }
    }
}
