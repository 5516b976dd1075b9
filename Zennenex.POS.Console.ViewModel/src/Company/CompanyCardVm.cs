/*
 * Wraps a CompanyCard model in a WPF DependencyObject that exposes its Id and Name as dependency
 * properties for binding. The constructor keeps the model and copies its values in at once. Later
 * model changes reach the view model only when UpdateVmFromModel runs again, and the setters never
 * write back to the model.
 */
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.ViewModel;
using System;
using System.Windows;

using Zennenex.POS.Entity;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Console.ViewModel.ConsoleActionEditor;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Console.ViewModel.Company
{
    public class CompanyCardVm : DependencyObject
    {
        CompanyCard _model;

        public CompanyCardVm(CompanyCard model)
        {
            this._model = model;
            UpdateVmFromModel();
        }

        /// <summary>
        /// The defaults of 0 and "" are replaced at once, because the constructor calls
        /// UpdateVmFromModel.
        /// </summary>
        public static readonly DependencyProperty IdProperty =
DependencyProperty.Register("Id",
typeof(int),
typeof(CompanyCardVm),
        new PropertyMetadata(0));

        public static readonly DependencyProperty NameProperty =
DependencyProperty.Register("Name",
typeof(string),
typeof(CompanyCardVm),
        new PropertyMetadata(""));

        public int Id
        {
            get { return (int)GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }
        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        public void UpdateVmFromModel()
        {
            Id = _model.Id;
            Name = _model.Name;
        }
    }
}
