/*
 * Holds one IFoodSyncStartegy and forwards each food and invoice call to it. The strategy is given
 * to the constructor or swapped later with SetStrategy.
 */
using System.Collections.Generic;
using Garnono.Core.Args;
using Garnono.Core.Models;

namespace Garnono.DataTier.Strategies
{
    public class StrategyContext : IStrategyContext
    {
        IFoodSyncStartegy _foodSyncStartegy;
        /// <summary>
        /// Leaves the strategy null, so SetStrategy must run before any forwarding method.
        /// Otherwise those calls throw a NullReferenceException.
        /// </summary>
        public StrategyContext()
        {

        }
        public StrategyContext(IFoodSyncStartegy foodSyncStartegy)
        {
            _foodSyncStartegy = foodSyncStartegy;
        }

        public void SetStrategy(IFoodSyncStartegy startegy)
        {
            _foodSyncStartegy = startegy;
        }

        /// <summary>
        /// Returns the strategy's script without running it.
        /// </summary>
        public string FoodSync(ZennenexFood food, int garnonoId)
        {
            return _foodSyncStartegy.DoSyncFood(food, garnonoId);
        }

        public List<ZennenexFood> GetUnsyncedFoods()
        {
            return _foodSyncStartegy.GetUnsyncedFoods();
        }

        public List<ZennenexInvoice> GetUnsyncedFactures(Branch branch, FactureSelectionOptions options)
        {
            return _foodSyncStartegy.GetUnsyncedFactures(branch, options);
        }
    }
}
