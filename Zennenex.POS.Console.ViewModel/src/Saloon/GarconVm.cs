/*
 * Wraps a Garcon entity for display: the constructor copies the entity's Id and Name into the view
 * model once. Name is a dependency property that a view can bind to, while Id is a plain property.
 * Later changes to the entity are not picked up unless a new instance is built. Clone returns a
 * separate view model that holds the same entity reference and the current Name and Id values.
 */
using Zennenex.POS.Model.Saloon.EntityModels;
using System;
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.Saloon
{
    public class GarconVm: DependencyObject, ICloneable
    {
        public GarconVm(Garcon model)
        {
            _model = model;
            UpdateVmFromModel();
        }

        public int Id { get; set; }

        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        #region Fields

        private Garcon _model;

        #endregion

        #region Methods

        public static readonly DependencyProperty NameProperty = DependencyProperty.Register("Name",
                                                              typeof(string),
                                                              typeof(GarconVm),
                                                              new PropertyMetadata(string.Empty));


        private void UpdateVmFromModel()
        {
            Id = _model.Id;
            Name = _model.Name;
        }

        public object Clone()
        {
            return new GarconVm(new Garcon())
            {
                _model = this._model,
                Name = this.Name,
                Id = this.Id
            };
        }

        #endregion

    }
}
