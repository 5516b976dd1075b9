/*
 * Manages discount card types together with their hourly discount windows. The parent row goes
 * through the generic base service and each window goes through a separately resolved time
 * service. Every add stores the parent first and then stamps its Id onto each window.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Members.Business.Shared;
using Zennenex.POS.Members.Data.Shared;
using Zennenex.POS.Model.Members.EntityModels;

namespace Zennenex.POS.Members.Business.Services
{
    public class DiscountCardTypeService : GenericEntityService<DiscountCardType, IDiscountCardTypeRepository>, IDiscountCardTypeService
    {
        private IDiscountCardTypeTimeService _timeService;
        public DiscountCardTypeService(IDiscountCardTypeRepository repository)
            : base(repository)
        {
            _timeService = Controller.GetService<IDiscountCardTypeTimeService>();
        }

        public override DiscountCardType Add(DiscountCardType entity)
        {
            // The parent is added first, so the loop reads whatever Id the entity holds after the
            // base add.
            base.Add(entity);
            foreach (var time in entity.DiscountCardTypeTimes)
            {
                time.DiscountCardType = entity;
                time.DiscountCardTypeId = entity.Id;
                _timeService.Add(time);
            }
            return entity;
        }
        public override DiscountCardType Edit(DiscountCardType entity)
        {
            // Only the card type row is edited. Its stored windows stay untouched, unlike
            // EditWithHours.
            return base.Edit(entity);
        }

        public DiscountCardType EditWithHours(DiscountCardType entity, List<DiscountCardTypeTime> times)
        {
            base.Edit(entity);
            // Stored windows are replaced wholesale, not merged: three stored windows and a
            // two-item times list leave exactly two. Each new window is a fresh copy, so the
            // caller's objects stay unattached.
            foreach (var time in _timeService.GetMany(dctt => dctt.DiscountCardTypeId == entity.Id))
                _timeService.Delete(time);
            foreach (var time in times)
            {
                var newTime = new DiscountCardTypeTime()
                {
                    DiscountPercent = time.DiscountPercent,
                    FromHour = time.FromHour,
                    ToHour = time.ToHour,
                    Id = 0,
                    DiscountCardTypeId = entity.Id,
                    DiscountCardType = null
                };
                _timeService.Add(newTime);
            }
            return entity;
        }
        public DiscountCardType AddWithHours(DiscountCardType entity, List<DiscountCardTypeTime> times)
        {
            base.Add(entity);
            foreach (var time in times)
            {
                // Unlike EditWithHours, the caller's own objects are reset and added, and
                // entity.DiscountCardTypeTimes is not read.
                time.Id = 0;
                time.DiscountCardTypeId = entity.Id;
                time.DiscountCardType = null;
                _timeService.Add(time);
            }
            return entity;
        }
    }
}
