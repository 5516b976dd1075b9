namespace Zennenex.POS.PrintController
{
    public static class Helpers
    {
        /// <summary>DISCOUNT_CARD_USAGE_TYPE_IN: how a discount-card usage row moved the card's credit.</summary>
        public enum DiscountCardUsageType
        {
            Adding = 1,
            AddingToCredit = Adding,
            Using = 2
        }
    }
}
