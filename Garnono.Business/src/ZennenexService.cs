/*
 * Fetches unsynced invoices for a branch using a food-sync strategy chosen from a config setting
 * on every call. It also lists members through a MemberDataService that it creates itself. Only
 * the config service is injected; the strategy context and member service are built in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using Garnono.Core.Interfaces;
using Garnono.Core.Models;
using Garnono.Core.Enums;
using Garnono.DataTier.Strategies;
using Garnono.DataTier.DataService.Zennenex;
using Garnono.Core.Args;

namespace Garnono.Business
{
    public class ZennenexService : IZennenexService
    {
        private readonly IConfigService _configService;
        private readonly IStrategyContext _strategyContext;
        private readonly MemberDataService _memberDataService;
        public ZennenexService(IConfigService configService)
        {
            _configService = configService;
            _strategyContext = new StrategyContext();
            _memberDataService = new MemberDataService();
        }

        public ZennenexInvoice[] GetUnsyncedFactures(Branch selectedBranch, FactureSelectionOptions options)
        {
            try
            {
                // The setting is read on every call, so a changed SyncFoodType applies to the next
                // request. Its int value is cast to FoodSyncStrategyType for the factory.
                var foodSyncStrategyType = _configService.GetSettingValue<int>(SettingItemKind.SyncFoodType);
                // The strategy must be set on the shared context before GetUnsyncedFactures runs
                // on it.
                _strategyContext.SetStrategy(FoodSyncStrategyFactory.GetFoodSyncStrategy((FoodSyncStrategyType)foodSyncStrategyType));
                return _strategyContext.GetUnsyncedFactures(selectedBranch,options).ToArray();
            }
            catch (Exception exception)
            {
                // Any exception becomes a one-element array whose invoice carries only the message
                // in Description. Callers get a result instead of a throw and must check for this
                // case.
                return new[] { new ZennenexInvoice { Description = exception.Message } };
            }
        }

        public IEnumerable<Member> GetMembers()
        {
            return _memberDataService.GetMembers();
        }
    }
}
