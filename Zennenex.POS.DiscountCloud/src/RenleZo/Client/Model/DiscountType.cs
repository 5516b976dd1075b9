/*
 * Discount kind chosen by Id: 1 marks a percentage discount, 2 an actual-price discount, and any
 * other Id leaves both flags false.
 */
namespace RenleZo.Client.Model
{
    public class DiscountType
    {
        public int Id { get; set; }
        public string TypeName { get; set; }
        public bool IsDeleted { get; set; }

        public bool IsPercent
        {
            get
            {
                return Id == 1;
            }
        }

        public bool IsActualPrice
        {
            get
            {
                return Id == 2;
            }
        }
    }
}
