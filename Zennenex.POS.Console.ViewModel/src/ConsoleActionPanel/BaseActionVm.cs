/*
 * Defines the bindable base for console action buttons. Every setting, such as name, index,
 * visibility, enabled state, kind, confirmation message and priority, is a WPF dependency
 * property, so the view can bind to it and gets change notification. Subclasses wire execution
 * through the SetCommand overloads and the protected delegate fields. SetDefaultCommand and Run
 * hand the real work to the ConsoleWindowVm singleton's state machines. Because the class derives
 * from DependencyObject, an instance's properties can only be read and written on the thread that
 * created it.
 */
using System;
using System.Windows;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Console.ViewModel.Order;
using Zennenex.POS.ViewModel;

namespace Zennenex.POS.Console.ViewModel.ConsoleActionPanel
{
    /// <summary>
    /// Abstract, so only subclasses are created; they supply the command wiring that the base
    /// leaves empty.
    /// </summary>
    public abstract class BaseActionVm : DependencyObject
    {
        /// <summary>
        /// Holds the command a subclass builds in its SetCommand override; the default is null, so
        /// a bound view has no command until a subclass assigns one.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(GenericCommand<OrderPageVm>), typeof(BaseActionVm), new PropertyMetadata(null));

        /// <summary>
        /// Assigned only by SetDefaultCommand; it stays null for actions that never call it.
        /// </summary>
        public static readonly DependencyProperty DefaultActionCommandProperty = DependencyProperty.Register("DefaultActionCommand", typeof(GenericCommand<object>), typeof(BaseActionVm), new PropertyMetadata(null));

        public static readonly DependencyProperty ActionIdProperty = DependencyProperty.Register("ActionId", typeof(int), typeof(BaseActionVm), new PropertyMetadata(0));
        public static readonly DependencyProperty ActionNameProperty = DependencyProperty.Register("ActionName", typeof(string), typeof(BaseActionVm), new PropertyMetadata(""));

        public static readonly DependencyProperty ActionIndexProperty = DependencyProperty.Register("ActionIndex", typeof(int), typeof(BaseActionVm), new PropertyMetadata(0));

        public static readonly DependencyProperty IsShowProperty = DependencyProperty.Register("IsShow", typeof(bool), typeof(BaseActionVm), new PropertyMetadata(false));
        /// <summary>
        /// Unlike the other flags, IsEnable defaults to true, so a new action is enabled but hidden
        /// (IsShow is false) until it is configured.
        /// </summary>
        public static readonly DependencyProperty IsEnableProperty = DependencyProperty.Register("IsEnable", typeof(bool), typeof(BaseActionVm), new PropertyMetadata(true));

        /// <summary>
        /// An action whose kind is never set reports ExitAction, and Run would then start the state
        /// machine for that kind.
        /// </summary>
        public static readonly DependencyProperty ActionKindProperty = DependencyProperty.Register("ActionKind", typeof(ConsoleActionKind), typeof(BaseActionVm), new PropertyMetadata(ConsoleActionKind.ExitAction));


        public static readonly DependencyProperty IsAskProperty = DependencyProperty.Register("IsAsk", typeof(bool), typeof(BaseActionVm), new PropertyMetadata(false));
        public static readonly DependencyProperty MessageProperty = DependencyProperty.Register("Message", typeof(string), typeof(BaseActionVm), new PropertyMetadata(""));
        public static readonly DependencyProperty CanBypassProperty = DependencyProperty.Register("CanBypass", typeof(bool), typeof(BaseActionVm), new PropertyMetadata(false));
        public static readonly DependencyProperty IndexItemProperty = DependencyProperty.Register("IndexItem", typeof(int), typeof(BaseActionVm), new PropertyMetadata(0));

        /// <summary>
        /// ActionPriority and IsSelected start at 0 and false; nothing in this class reads them, so
        /// they serve bindings and subclasses.
        /// </summary>
        public static readonly DependencyProperty ActionPriorityProperty = DependencyProperty.Register("ActionPriority", typeof(int), typeof(BaseActionVm), new PropertyMetadata(0));
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(BaseActionVm), new PropertyMetadata(false));

        /// <summary>
        /// Protected delegate slots for subclasses to fill when they override SetCommand; this
        /// class never reads or writes them itself.
        /// </summary>
        protected Func<OrderPageVm, bool> _executeValidation;

        /// <summary>
        /// Private pair set together in SetDefaultCommand and handed to DefaultActionCommand.
        /// </summary>
        private Action<object> _defaultActionexecute;
        private Func<object, bool> _defaultActioncanExecute;

        protected Action<OrderPageVm> _execute;
        protected Func<OrderPageVm, bool> _canExecute;

        /// <summary>
        /// Only this class and its subclasses can set it, and the base class never assigns it.
        /// </summary>
        public Action<OrderPageVm> ActualStateMachineValidationAction
        {
            get;
            protected set;
        }

        /// <summary>
        /// SetDefaultCommand assigns its execute argument here; an Action&lt;object&gt; is accepted
        /// because Action&lt;in T&gt; is contravariant.
        /// </summary>
        public Action<OrderPageVm> ActualStateMachineAction
        {
            get;
            protected set;
        }

        /// <summary>
        /// Empty in the base class: on a subclass that does not override it, the call leaves
        /// Command unchanged.
        /// </summary>
        public virtual void SetCommand(Action<OrderPageVm> execute, Func<OrderPageVm, bool> canExecute)
        {
        }
        /// <summary>
        /// Same as the two-argument overload with an added validation delegate, and also a no-op
        /// unless overridden.
        /// </summary>
        public virtual void SetCommand(Action<OrderPageVm> execute, Action<OrderPageVm> executeValidation, Func<OrderPageVm, bool> canExecute)
        {
        }

        /// <summary>
        /// The execute argument is not run by the new command; it is only stored in
        /// ActualStateMachineAction. The command instead routes its parameter to the default-action
        /// state machine. canExecute is passed through unchanged, so a null canExecute reaches
        /// GenericCommand as null.
        /// </summary>
        public virtual void SetDefaultCommand(Action<object> execute, Func<object, bool> canExecute)
        {
            ActualStateMachineAction = execute;
            this._defaultActionexecute = (o) =>
            {
                // The 'as' cast gives null when the command parameter is not a DefaultActionVm,
                // and the state machine then receives that null.
                ConsoleWindowVm.Instance.RunDefaultActionStateMachine((o as DefaultActionVm));
            };
            this._defaultActioncanExecute = canExecute;
            // Each call builds a new GenericCommand that replaces the previous one, so the view
            // rebinds to the latest delegates.
            DefaultActionCommand = new GenericCommand<object>(_defaultActionexecute, _defaultActioncanExecute);
        }

        /// <summary>
        /// Starts the console window's state machine for this action's ActionKind; subclasses may
        /// override this dispatch.
        /// </summary>
        public virtual void Run()
        {
            ConsoleWindowVm.Instance.RunActionStateMachine(ActionKind);
        }

        /// <summary>
        /// The protected setter lets bindings read the command while only subclasses can replace
        /// it.
        /// </summary>
        public GenericCommand<OrderPageVm> Command
        {
            get { return (GenericCommand<OrderPageVm>)GetValue(CommandProperty); }
            protected set { SetValue(CommandProperty, value); }
        }

        public GenericCommand<object> DefaultActionCommand
        {
            get { return (GenericCommand<object>)GetValue(DefaultActionCommandProperty); }
            protected set { SetValue(DefaultActionCommandProperty, value); }
        }

        public int ActionId
        {
            get { return (int)GetValue(ActionIdProperty); }
            set { SetValue(ActionIdProperty, value); }
        }

        public string ActionName
        {
            get { return (string)GetValue(ActionNameProperty); }

            set { SetValue(ActionNameProperty, value); }
        }

        public int ActionIndex
        {
            get { return (int)GetValue(ActionIndexProperty); }

            set { SetValue(ActionIndexProperty, value); }
        }

        public bool IsShow
        {
            get { return (bool)GetValue(IsShowProperty); }
            set { SetValue(IsShowProperty, value); }
        }

        public bool IsEnable
        {
            get { return (bool)GetValue(IsEnableProperty); }
            set { SetValue(IsEnableProperty, value); }
        }

        public ConsoleActionKind ActionKind
        {
            get { return (ConsoleActionKind)GetValue(ActionKindProperty); }
            set { SetValue(ActionKindProperty, value); }
        }

        public bool IsAsk
        {
            get { return (bool)GetValue(IsAskProperty); }

            set { SetValue(IsAskProperty, value); }
        }

        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        public bool CanBypass
        {
            get { return (bool)GetValue(CanBypassProperty); }
            set { SetValue(CanBypassProperty, value); }
        }

        public int IndexItem
        {
            get { return (int)GetValue(IndexItemProperty); }
            set { SetValue(IndexItemProperty, value); }
        }

        public int ActionPriority
        {
            get { return (int)GetValue(ActionPriorityProperty); }
            set { SetValue(ActionPriorityProperty, value); }

        }

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }
    }
}
