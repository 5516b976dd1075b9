/*
 * One invoice line: merchandise id and code, unit, amount, unit price, discount, tax and
 * description.
 */
namespace Garnono.Core.Models
{
    public class GarnonoFactureArticle
    {
        public int MerchandiseID;
        public int UnitID;
        public float Amount;
        public float UnitPrice;
        public string Description;
        public string MerchandiseCode;
        public float Discount;
        public float Tax;
    }
}
