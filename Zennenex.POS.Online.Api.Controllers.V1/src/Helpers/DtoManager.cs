using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Zennenex.POS.Online.Api.Dtos;
using Zennenex.POS.Online.Lorviro.Models;
using Zennenex.POS.Online.Lorviro.Services;
using Zennenex.POS.SettingController.Business.Services;

namespace Zennenex.POS.Online.Api.Helpers
{
    /// <summary>
    /// Builds the store menu of one interface: its categories with their menu rows, each ware
    /// priced with the menu row's discount and the invoice tax.
    /// </summary>
    public class DtoManager
    {
        private readonly OnlineService _onlineService;

        public DtoManager(OnlineService onlineService)
        {
            _onlineService = onlineService;
        }

        /// <summary>
        /// Every category and its menu rows for all interfaces are loaded. They are then filtered
        /// in memory, and categories with no row on this interface are dropped.
        /// </summary>
        public ResultDtoStoreMenu GetMenu(int onlineInterfaceId)
        {
            var categories = _onlineService.OnlineCategories.GetAll()
                .Include(c => c.OnlineMenus)
                .Include(c => c.OnlineMenus.Select(m => m.WARE.WARE_CATEGORY.WARE_CATEGORY_DESCRIPTION))
                .Include(c => c.OnlineMenus.Select(m => m.WARE.WARE_IMAGES))
                .ToList()
                .Select(c => new { Category = c, Menus = c.OnlineMenus.Where(m => m.OnlineInterfaceId == onlineInterfaceId).ToList() })
                .Where(c => c.Menus.Count > 0)
                .Select(c => new OnlineCategoryDto
                {
                    Id = c.Category.Id,
                    Name = c.Category.Name,
                    ImageId = c.Category.ImageId?.ToString(),
                    Wares = c.Menus.Select(ToWareDto).ToList()
                });
            return new ResultDtoStoreMenu { Categories = categories.ToList() };
        }

        private static WareDto ToWareDto(OnlineMenu menuRow)
        {
            // The menu row's price wins over the ware's own price; 0 when neither is set.
            var price = menuRow.Price ?? menuRow.WARE.WARE_PRICE_IN ?? 0;
            // The image with the lowest display order is shown; a ware with no image gets a null
            // ImageId.
            var image = menuRow.WARE.WARE_IMAGES.OrderBy(w => w.WARE_IMAGE_DISPLAY_ORDER_IN).FirstOrDefault();
            return new WareDto
            {
                Id = menuRow.WareId,
                Name = menuRow.WARE.WARE_NAME_VC,
                Price = price,
                Description = menuRow.WARE.WARE_INGREDIENTS_VC,
                Ingredients = menuRow.WARE.WARE_INGREDIENTS_VC,
                Nutrition = menuRow.WARE.WARE_NUTRITION_FACTS_VC,
                ImageId = image?.IMAGE_ID.ToString(),
                DayOfWeek = menuRow.DayOfWeek,
                DiscountPercent = DiscountPercent(menuRow.Discount, price),
                DiscountPrice = DiscountPrice(menuRow.Discount, price),
                TaxPercent = TaxPercent(menuRow),
                WareExtras = menuRow.WARE.WARE_CATEGORY?.WARE_CATEGORY_DESCRIPTION.Select(d => d.DESCRIPTION_ID) ?? Enumerable.Empty<int>()
            };
        }

        /// <summary>
        /// 0 when invoice tax is off or the ware is not taxed; else the invoice tax percent.
        /// </summary>
        private static int TaxPercent(OnlineMenu menuRow)
        {
            if (!CurrentSettings.IsTaxEnabled || menuRow.WARE.UseFactureTax == false)
                return 0;
            return CurrentSettings.TaxPercent;
        }

        /// <summary>
        /// A discount up to 100 is a percent, above 100 an amount.
        /// </summary>
        private static int DiscountPercent(int? discount, int price)
        {
            // A null discount or a zero price gives 0, which also keeps the division below from
            // dividing by zero.
            if (discount == null || price == 0)
                return 0;
            // Example: a discount of 50 is 50 percent; a discount of 2000 on a price of 10000 is
            // floor(2000 / 10000 * 100) = 20 percent.
            return discount <= 100 ? discount.Value : (int)Math.Floor((double)discount / price * 100);
        }

        private static int DiscountPrice(int? discount, int price)
        {
            if (discount == null)
                return 0;
            // Example: a discount of 20 on a price of 15000 is floor(0.2 * 15000) = 3000 off; a
            // discount of 2000 is 2000 off.
            return discount > 100 ? discount.Value : (int)Math.Floor(discount.Value / 100.0 * price);
        }
    }
}
