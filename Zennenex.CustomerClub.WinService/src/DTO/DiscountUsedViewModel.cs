/*
 * Carries one pending discount-usage row: its table id and raw payload text.
 */
namespace Zennenex.CustomerClub.WinService.DTO
{
    public class DiscountUsedViewModel
    {
        public int Id { get; set; }
        public string Info { get; set; }
    }
}
