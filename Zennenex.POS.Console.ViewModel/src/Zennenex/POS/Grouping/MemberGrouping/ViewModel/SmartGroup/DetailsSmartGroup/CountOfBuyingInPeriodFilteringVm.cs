/*
 * Wraps a buying-count filter model in a WPF DependencyObject so its count range, period count and
 * selection flag can be bound in the UI. The model constructor copies values into the dependency
 * properties once, and nothing here writes edits back to the model.
 */
using System.ComponentModel.DataAnnotations;
using System.Windows;
using Zennenex.POS.BusinessLogic.Console.Grouping.Business.GroupFiltering;

namespace Zennenex.POS.Grouping.MemberGrouping.ViewModel.SmartGroup.DetailsSmartGroup
{
   public class CountOfBuyingInPeriodFilteringVm:DependencyObject
    {
       /// <summary>
       /// Leaves _model null and every property at its default (0 or false).
       /// </summary>
       public CountOfBuyingInPeriodFilteringVm()
       {
        
       }

       public CountOfBuyingInPeriodFilteringVm(CountOfBuyingInPeriodFiltering model)
       {
           // _model must be set before UpdateVmFromModel runs, since that method reads it; passing
           // null makes it throw.
           _model = model;
           UpdateVmFromModel();
       }
       CountOfBuyingInPeriodFiltering _model;
       public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register(
            "IsSelected", typeof(bool), typeof(CountOfBuyingInPeriodFilteringVm), new PropertyMetadata(default(bool)));

       public bool IsSelected
       {
           get { return (bool)GetValue(IsSelectedProperty); }
           set { SetValue(IsSelectedProperty, value); }
       }
       public static readonly DependencyProperty FromCountProperty = DependencyProperty.Register(
            "FromCount", typeof(int), typeof(CountOfBuyingInPeriodFilteringVm), new PropertyMetadata(default(int)));

       public int FromCount
       {
           get { return (int)GetValue(FromCountProperty); }
           set { SetValue(FromCountProperty, value); }
       }
       public static readonly DependencyProperty ToCountProperty = DependencyProperty.Register(
            "ToCount", typeof(int), typeof(CountOfBuyingInPeriodFilteringVm), new PropertyMetadata(default(int)));

       public int ToCount
       {
           get { return (int)GetValue(ToCountProperty); }
           set { SetValue(ToCountProperty, value); }
       }
       public static readonly DependencyProperty PeriodCountProperty = DependencyProperty.Register(
            "PeriodCount", typeof(int), typeof(CountOfBuyingInPeriodFilteringVm), new PropertyMetadata(default(int)));

       public int PeriodCount
       {
           get { return (int)GetValue(PeriodCountProperty); }
           set { SetValue(PeriodCountProperty, value); }
       }
       void UpdateVmFromModel()
       {
           // The value goes through decimal and is then cast to int, which drops any fraction (3.7
           // becomes 3) and throws OverflowException outside the int range.
           FromCount = (int)System.Convert.ToDecimal(_model.FromCount.Value);
           ToCount = (int)System.Convert.ToDecimal(_model.ToCount.Value);
           // Unlike the bounds, the period count is copied directly with no conversion.
           PeriodCount = _model.GetPeriodCount;
       }
    }
}
