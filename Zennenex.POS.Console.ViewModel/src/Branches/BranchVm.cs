/*
 * Wraps a Branch entity as a dependency object. Its Id and Name are copied once when it is built
 * from a model, so later changes to the entity are not reflected. The parameterless constructor
 * leaves the model null and Id at 0.
 */
using System.Windows;
using Zennenex.POS.Model.Branching.EntityModels;

namespace Zennenex.POS.Console.ViewModel.Branches
{
    public class BranchVm : DependencyObject
    {
        private Branch model;

        public static readonly DependencyProperty IdProperty =
            DependencyProperty.Register(nameof(Id), typeof(int), typeof(BranchVm), new PropertyMetadata(0));

        public int Id
        {
            get => (int)GetValue(IdProperty);
            set => SetValue(IdProperty, value);
        }

        public BranchVm()
        {

        }

        public BranchVm(Branch _model)
        {
            this.model = _model;
            UpadteVmFromModel();
        }

        public static readonly DependencyProperty NameProperty =
            DependencyProperty.Register(nameof(Name), (typeof(string)), typeof(BranchVm));

        public string Name
        {
            get => (string)GetValue(NameProperty);
            set => SetValue(NameProperty, value);
        }

        /// <summary>
        /// Needs a non-null model, and only the model constructor calls it.
        /// </summary>
        private void UpadteVmFromModel()
        {
            Id = model.Id;
            Name = model.Name;
        }
    }
}
