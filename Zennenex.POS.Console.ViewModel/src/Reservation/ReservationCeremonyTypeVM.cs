/*
 * Wraps a ReservationCermonyType entity as a WPF dependency object so its Id and Name can be bound
 * in views, and keeps the source entity in Model.
 */
using System;
using System.Windows;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Console.ViewModel.Reservation
{
    public class ReservationCeremonyTypeVM:DependencyObject
    {
        /// <summary>
        /// Holds the entity passed to the constructor. Id and Name are copied from it once and are
        /// never written back to it by this class.
        /// </summary>
        public ReservationCermonyType Model;
        public ReservationCeremonyTypeVM(ReservationCermonyType model)
        {
            // With a null model nothing is copied: Id stays 0, Name stays the empty string from
            // the property metadata, and Model stays null.
            if (model != null)
            {
                this.Id = model.Id;
                this.Name = model.Name;
                this.Model = model;
            }
        }
        #region Dependencies
        public static readonly DependencyProperty IdProperty = DependencyProperty.Register(
           nameof(Id), typeof(int), typeof(ReservationCeremonyTypeVM), new PropertyMetadata(0));

        public int Id
        {
            get { return (int)GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        public static readonly DependencyProperty NameProperty = DependencyProperty.Register(
           nameof(Name), typeof(string), typeof(ReservationCeremonyTypeVM), new PropertyMetadata(""));

        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }
        #endregion
    }
}
