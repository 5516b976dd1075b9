/*
 * Holds the editable price range and period count of one purchase-amount filter as WPF dependency
 * properties, so a dialog can bind to them. The model's values are copied once, in the
 * constructor, and nothing here writes back to the model. The list view model later reads these
 * properties when it builds a new filtering model to save.
 */
namespace Zennenex.POS.Grouping.MemberGrouping.ViewModel.SmartGroup.DetailsSmartGroup
{
    using System.Windows;
    using POS.BusinessLogic.Console.Grouping.Business.GroupFiltering;

    public class PriceOfBuyingInPeriodFilteringVm : DependencyObject
    {
        /// <summary>
        /// Read only during construction, and null when the parameterless constructor is used.
        /// </summary>
        PriceOfBuyingInPeriodFiltering _model;

        #region Dependency Properties

        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register(
            "IsSelected", typeof(bool), typeof(PriceOfBuyingInPeriodFilteringVm), new PropertyMetadata(false));

        public static readonly DependencyProperty FromPriceProperty = DependencyProperty.Register(
            "FromPrice", typeof(int), typeof(PriceOfBuyingInPeriodFilteringVm), new PropertyMetadata(0));

        public static readonly DependencyProperty ToPriceProperty = DependencyProperty.Register(
            "ToPrice", typeof(int), typeof(PriceOfBuyingInPeriodFilteringVm), new PropertyMetadata(0));

        public static readonly DependencyProperty PeriodCountProperty = DependencyProperty.Register(
            "PeriodCount", typeof(int), typeof(PriceOfBuyingInPeriodFilteringVm),
            new PropertyMetadata(0));

        #endregion Dependency Properties

        #region Constructor

        /// <summary>
        /// Leaves every property at its registered default: not selected, with all three numbers
        /// zero, which Validation in SmartGroupVm treats as unfilled.
        /// </summary>
        public PriceOfBuyingInPeriodFilteringVm() { }

        public PriceOfBuyingInPeriodFilteringVm(PriceOfBuyingInPeriodFiltering model)
        {
            _model = model;
            UpdateVmFromModel();
        }

        #endregion Constructor

        #region Properties

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        public int FromPrice
        {
            get { return (int)GetValue(FromPriceProperty); }
            set { SetValue(FromPriceProperty, value); }
        }

        public int ToPrice
        {
            get { return (int)GetValue(ToPriceProperty); }
            set { SetValue(ToPriceProperty, value); }
        }

        public int PeriodCount
        {
            get { return (int)GetValue(PeriodCountProperty); }
            set { SetValue(PeriodCountProperty, value); }
        }

        #endregion Properties

        #region Methods

        #region Model Update

        void UpdateVmFromModel()
        {
            // The model value is converted to decimal and then cast, which drops any fraction
            // toward zero, so 1500.75 becomes 1500; a value outside the int range throws
            // OverflowException.
            FromPrice = (int)System.Convert.ToDecimal(_model.FromPrice.Value);
            ToPrice = (int)System.Convert.ToDecimal(_model.ToPrice.Value);
            PeriodCount = _model.GetPeriodCount;
        }

        #endregion Model Update

        #endregion Methods
    }
}
