/*
 * Backs a dialog built around a single table: it stores the table in a bindable dependency
 * property and gives the view command pairs that end the dialog with an OK or cancel result. The
 * constructor stores the table and builds all four commands. Save and Cancel only forward to the
 * dialog commands.
 */
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zennenex.POS.Console.ViewModel.Saloon
{
    public class IntegratedPayOffOrdersVm : DependencyObject,IDialogCloseRequested
    {
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;
        /// <summary>
        /// Raises CloseRequested with the given result. The null-conditional invoke makes this do
        /// nothing when no handler is attached.
        /// </summary>
        public void RaiseCloseRequested(bool? dialogResult)
        {
            CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(dialogResult));
        }
        /// <summary>
        /// The OK and cancel dialog commands are created from this instance, which ties them to
        /// this dialog.
        /// </summary>
        public IntegratedPayOffOrdersVm(TableVm table)
        {
            SelectedTable = table;
            OkDialogCommand = DialogActionCommand.CreateOkCommand(this);
            CancelDialogCommand = DialogActionCommand.CreateCancelCommand(this);
            // SaveCommand and CancelCommand give the view a second bindable pair that runs the
            // same OK and cancel dialog commands through Save and Cancel.
            SaveCommand = new AlwaysOnCommand(new Action(Save));
            CancelCommand = new AlwaysOnCommand(new Action(Cancel));
        }

        private void Cancel()
        {
            CancelDialogCommand.Execute();
        }

        private void Save()
        {
            OkDialogCommand.Execute();
        }



        public DialogActionCommand CancelDialogCommand { get; set; }
        public DialogActionCommand OkDialogCommand { get; set; }
        public AlwaysOnCommand SaveCommand { get; set; }
        public AlwaysOnCommand CancelCommand { get; set; }


        /// <summary>
        /// Backed by SelectedTableProperty, which defaults to null, so bindings see the value the
        /// constructor sets and any later change.
        /// </summary>
        public TableVm SelectedTable
        {
            get { return (TableVm)GetValue(SelectedTableProperty); }
            set { SetValue(SelectedTableProperty, value); }
        }


        // Using a DependencyProperty as the backing store for SelectedTable.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SelectedTableProperty =
            DependencyProperty.Register("SelectedTable", typeof(TableVm), typeof(IntegratedPayOffOrdersVm), new PropertyMetadata(null));






    }
}
