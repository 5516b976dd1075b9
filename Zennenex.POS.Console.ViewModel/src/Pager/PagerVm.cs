/*
 * Wraps a saloon Pager entity so that its id and name can be bound as PagerId and PagerName. Only
 * the constructor that takes a model copies values. The parameterless one leaves the model null
 * and the properties at 0 and an empty string.
 */
using System.Windows;
using Zennenex.POS.Model.Saloon.EntityModels;

namespace Zennenex.POS.Console.ViewModel.Pager
{
    public class PagerVm : DependencyObject
    {
        private Model.Saloon.EntityModels.Pager _model;

        public PagerVm()
        {
        }

        public PagerVm(Model.Saloon.EntityModels.Pager model)
        {
            _model = model;
            UpdateVmFromModel();
        }

        public int PagerId
        {
            get => (int)GetValue(PagerIdProperty);
            set => SetValue(PagerIdProperty, value);
        }

        public string PagerName
        {
            get => (string)GetValue(PagerNameProperty);
            set => SetValue(PagerNameProperty, value);
        }

        public static readonly DependencyProperty PagerIdProperty = DependencyProperty.Register("PagerId", typeof(int), typeof(PagerVm), new PropertyMetadata(0));
        public static readonly DependencyProperty PagerNameProperty = DependencyProperty.Register("PagerName", typeof(string), typeof(PagerVm), new PropertyMetadata(""));

        /// <summary>
        /// Private and called only from the model constructor, so the values are a snapshot taken
        /// at construction and are never refreshed.
        /// </summary>
        private void UpdateVmFromModel()
        {
            PagerId = _model.Id;
            PagerName = _model.Name;
        }
    }
}
