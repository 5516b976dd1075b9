/*
 * Exposes the text of one online order detail description as a bindable Name, read once from the
 * model when the view model is built.
 */
using Zennenex.POS.Online.Lorviro.Models;
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.Order.OnlineOrder
{
    public class OnlineOrderDetailDescriptionVm : DependencyObject
    {
        #region member

        private OnlineOrderDetailDescription _model;

        #endregion member

        #region constructor

        public OnlineOrderDetailDescriptionVm(OnlineOrderDetailDescription model)
        {
            _model = model;
            UpdateVmFromModel();
        }

        #endregion constructor

        #region dependency poperty

        public static readonly DependencyProperty NameProperty =
            DependencyProperty.Register(nameof(Name), typeof(string), typeof(OnlineOrderDetailDescriptionVm),
                new PropertyMetadata(string.Empty));

        #endregion dependency poperty

        #region property

        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        #endregion property

        #region method

        private void UpdateVmFromModel()
        {
            // Reads through the nested DESCRIPTION entity, so a model without one throws here.
            // Later changes to the model are not reflected in Name.
            Name = _model.DESCRIPTION.DESCRIPTION_VC;
        }

        #endregion method
    }
}
