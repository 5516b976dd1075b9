/*
 * Wraps one ware description as a selectable taste, exposing its name and selection state for
 * binding and its description id as the taste id.
 */
using System;
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.Order.Menu
{
    public class TasteVm: DependencyObject
    {
        public static readonly DependencyProperty TasteNameProperty =
                   DependencyProperty.Register("TasteName",
                       typeof(string),
                       typeof(TasteVm),
                       new PropertyMetadata(""));

        public static readonly DependencyProperty IsSelectedProperty =
                     DependencyProperty.Register("IsSelected",
                         typeof(bool),
                         typeof(TasteVm),
                         new PropertyMetadata(false));

        /// <summary>
        /// Gives the model's description id, or -1 when the taste was built through the
        /// parameterless constructor and has no model.
        /// </summary>
        public int TasteId
        {
            get
            {
                if (Model != null)
                {
                    return Model.DescriptionId;
                }
                else
                {
                    return -1;
                }
            }
        }
        public Model.LegacyInventory.EntityModels.WareDescription Model { get; private set; }

        public TasteVm()
        { }
        /// <summary>
        /// The name is read from the model's description once here; later changes to the model do
        /// not update TasteName.
        /// </summary>
        public TasteVm(Model.LegacyInventory.EntityModels.WareDescription model)
        {
            Model = model;
            TasteName = model.Description.Name;
        }

        public string TasteName
        {
            get { return (string)GetValue(TasteNameProperty); }
            set { SetValue(TasteNameProperty, value); }
        }
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }
    }
}
