/*
 * Declares two interfaces. A food-sync strategy offers three operations. A context repeats those
 * operations, with FoodSync in place of DoSyncFood, and adds SetStrategy, which takes one
 * IFoodSyncStartegy.
 */
using Garnono.Core.Models;
using System.Data.SqlClient;
using Garnono.Core.Extensions;
using System.Windows.Forms;
using System.Collections.Generic;
using Garnono.Core.Args;

namespace Garnono.DataTier.Strategies
{
    public interface IFoodSyncStartegy
    {
        string DoSyncFood(ZennenexFood food, int garnonoId);
        List<ZennenexFood> GetUnsyncedFoods();
        List<ZennenexInvoice> GetUnsyncedFactures(Branch branch, FactureSelectionOptions options);
    }

    public interface IStrategyContext
    {
        void SetStrategy(IFoodSyncStartegy startegy);
        string FoodSync(ZennenexFood food, int garnonoId);
        List<ZennenexFood> GetUnsyncedFoods();
        List<ZennenexInvoice> GetUnsyncedFactures(Branch branch, FactureSelectionOptions options);
    }
}
