/*
 * Represents a saved default action, a named sequence of console action steps for one console
 * mode, as a bindable view model. The step-building constructor reads the model's steps, sorts
 * them by ActionIndex, and resolves each step's ActionID to an existing action through the
 * supplied dictionary. It then copies the title, id and mode from the model and installs a
 * command. When that command runs, it executes each step's action command in turn. The
 * single-argument constructor only copies the header fields and builds no steps and no command.
 */
using Zennenex.Infrastructure;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Console.ViewModel.Shared;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Zennenex.POS.Console.ViewModel.ConsoleActionPanel
{
    public class DefaultActionVm : BaseActionVm
    {
        /// <summary>
        /// The source entity; UpdateVmFromModel copies its id, title and mode into this view
        /// model's properties.
        /// </summary>
        private ConsoleDefaultAction model;
        public int DefaultActionId { get; set; }




        private ObservableCollection<DefaultActionStepVm> _defaultActionStep = new ObservableCollection<DefaultActionStepVm>();
        public DefaultActionStepVm SelectedActionStep
        {
            get { return (DefaultActionStepVm)GetValue(SelectedActionStepProperty); }
            set { SetValue(SelectedActionStepProperty, value); }
        }

        // Using a DependencyProperty as the backing store for SelectedActionStep.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SelectedActionStepProperty =
            DependencyProperty.Register("SelectedActionStep", typeof(DefaultActionStepVm), typeof(DefaultActionVm), new PropertyMetadata(null));






        public string DefaultActionTitle
        {
            get { return (string)GetValue(DefaultActionTitleProperty); }
            set { SetValue(DefaultActionTitleProperty, value); }
        }

        // Using a DependencyProperty as the backing store for DefaultActionTitle.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty DefaultActionTitleProperty =
            DependencyProperty.Register("DefaultActionTitle", typeof(string), typeof(DefaultActionVm), new PropertyMetadata(""));



        public ConsoleMode ServiceType
        {
            get { return (ConsoleMode)GetValue(ServiceTypeProperty); }
            set { SetValue(ServiceTypeProperty, value); }
        }

        // Using a DependencyProperty as the backing store for ServiceType.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ServiceTypeProperty =
            DependencyProperty.Register("ServiceType", typeof(ConsoleMode), typeof(DefaultActionVm), new PropertyMetadata(default(ConsoleMode)));







        /// <summary>
        /// Filled only by the two-argument constructor, in ascending ActionIndex order, and Execute
        /// runs the steps in this order.
        /// </summary>
        public ObservableCollection<DefaultActionStepVm> DefaultActionStep { get => _defaultActionStep; }

        /// <summary>
        /// Builds a view model that holds header data only: DefaultActionStep stays empty and
        /// SetDefaultCommand is not called.
        /// </summary>
        public DefaultActionVm(ConsoleDefaultAction model)
        {
            this.model = model;
            UpdateVmFromModel();
        }

        public DefaultActionVm(ConsoleDefaultAction model,Dictionary<ConsoleActionKind, BaseActionVm> Actions)
        {
            this.model = model;
            // The steps are copied to a list before sorting, so the model's own collection is left
            // in its original order. For example, steps with indices 3, 1, 2 are added as 1, 2, 3.
            // List.Sort is not stable, so steps that share an index may come out in either order.
            List<ConsoleDefaultActionStep> sortedSteps = model.ConsoleDefaultActionSteps.ToList();
            sortedSteps.Sort((a1, a2) => a1.ActionIndex.CompareTo(a2.ActionIndex));
            foreach (ConsoleDefaultActionStep consoleDefaultActionStep in sortedSteps)
            {
                DefaultActionStepVm actionStepVm = new DefaultActionStepVm();
                actionStepVm.StepId = consoleDefaultActionStep.StepID;
                actionStepVm.Index = consoleDefaultActionStep.ActionIndex;
                actionStepVm.IsAsk = consoleDefaultActionStep.IsAsk;
                actionStepVm.DefaultActionId = consoleDefaultActionStep.DefaultActionID;
                // Each step records the parent's console mode as its raw integer value, while
                // ServiceType holds the same value cast to ConsoleMode.
                actionStepVm.DefaultActionConsoleMode = model.ConsoleMode;

               

                // The stored ActionID is cast straight to ConsoleActionKind, and the dictionary
                // indexer throws KeyNotFoundException if no action is registered for that kind.
                var actionKind = (ConsoleActionKind)consoleDefaultActionStep.ActionID;
                 actionStepVm.Action = Actions[actionKind];

                _defaultActionStep.Add(actionStepVm);
            }
            UpdateVmFromModel();
            // Set after the steps and header fields are filled, so the command refers to a fully
            // built step list.
            SetDefaultCommand(Execute, CanExecute);
        }

        private void UpdateVmFromModel()
        {
            DefaultActionId = model.DefaultActionID;
            DefaultActionTitle = model.DefaultActionTitle;
            ServiceType = (ConsoleMode)model.ConsoleMode;
        }


        /// <summary>
        /// The same parameter is passed to every step. A step whose command refuses it is skipped
        /// and the remaining steps still run.
        /// </summary>
        private void Execute(object parameter)
        {
            foreach (DefaultActionStepVm defaultActionStepVm in DefaultActionStep)
            {
                if (defaultActionStepVm.Action.Command.CanExecute(parameter))
                    defaultActionStepVm.Action.Command.Execute(parameter);
            }
        }
        /// <summary>
        /// The default action is always enabled; each step's own CanExecute is checked inside
        /// Execute.
        /// </summary>
        private bool CanExecute(object parameter)
        {
            return true;
        }
    }
}
