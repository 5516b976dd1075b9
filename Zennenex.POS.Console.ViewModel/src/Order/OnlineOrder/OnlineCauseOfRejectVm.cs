/*
 * Wraps an online-order reject cause as bindable WPF properties. Its Id and Cause text are copied
 * into Id and Name at construction, and later model changes appear only when UpdateVmFromModel is
 * called again.
 */
using System;
using Zennenex.POS.Online.Lorviro.Models;
using System.Windows;
namespace Zennenex.POS.Console.ViewModel.Order.OnlineOrder
{
    public class OnlineCauseOfRejectVm : DependencyObject
    {
        private OnlineCauseOfReject _model;
        public OnlineCauseOfRejectVm(OnlineCauseOfReject model)
        {
            _model = model;
            UpdateVmFromModel();
        }
        public int Id
        {
            get => (int)GetValue(IdProperty);
            set => SetValue(IdProperty, value);
        }
        public string Name
        {
            get => (string)GetValue(NameProperty);
            set => SetValue(NameProperty, value);
        }
        public void UpdateVmFromModel()
        {
            Id = _model.Id;
            Name = _model.Cause;
        }
        /// <summary>
        /// The defaults of 0 and an empty string apply only until the constructor copies the model
        /// values.
        /// </summary>
        public static readonly DependencyProperty IdProperty =
            DependencyProperty.Register("Id", typeof(int), typeof(OnlineCauseOfRejectVm), new PropertyMetadata(0));
        public static readonly DependencyProperty NameProperty =
            DependencyProperty.Register("Name", typeof(string), typeof(OnlineCauseOfRejectVm), new PropertyMetadata(""));
    }
}
