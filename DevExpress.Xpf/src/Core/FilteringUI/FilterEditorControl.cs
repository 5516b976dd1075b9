/*
 * A WPF control that builds an editable tree of filter nodes from a FilteringUIContext and turns
 * that tree back into a CriteriaOperator. Changes to the context, PropertyName, ShowCounts or
 * PropertySelectorMode lead to UpdateNodes. UpdateNodes rebuilds RootNode through a factory whose
 * options pass each Query* question out to event handlers, then rebuilds keyboard navigation over
 * the new tree. Tree edits raise FilterChanged, and ApplyFilter writes the built filter back to
 * the context. Keys and clicks reach the control through an InplaceEditorOwner, and focus moves
 * that must follow layout are queued and run after each LayoutUpdated. The smaller types expose
 * applying as a service and a command, open a context menu from the keyboard, and adapt a lookup
 * editor for picking properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using DevExpress.Data.Filtering;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Core.FilteringUI.Native;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Helpers;
namespace DevExpress.Xpf.Core.FilteringUI {
    public class FilterEditorControl : Control, INotifyPropertyChanged {
        public static readonly DependencyProperty ContextProperty;
        public static readonly DependencyProperty RootNodeProperty;
        static readonly DependencyPropertyKey RootNodePropertyKey;
        public static readonly DependencyProperty PropertyNameProperty;
        public static readonly DependencyProperty RespondToContextFiltersChangesProperty;
        public static readonly DependencyProperty ShowCountsProperty;
        public static readonly DependencyProperty PropertySelectorModeProperty;

        /// <summary>
        /// PropertyName, ShowCounts and PropertySelectorMode rebuild the tree when they change, and
        /// Context re-subscribes to the context. RespondToContextFiltersChanges defaults to true
        /// and has no change callback; it is read only when the context listener fires. RootNode is
        /// read-only and is set only through the private key.
        /// </summary>
        static FilterEditorControl() {
            DependencyPropertyRegistrator<FilterEditorControl>.New()
                .AddOwner(d => d.Context, out ContextProperty, FilterElement.ContextProperty, null, (e, n) => e.OnContextChanged())
                .RegisterReadOnly(d => d.RootNode, out RootNodePropertyKey, out RootNodeProperty, null)
                .Register(d => d.PropertyName, out PropertyNameProperty, null, x => x.UpdateNodes())
                .Register(d => d.RespondToContextFiltersChanges, out RespondToContextFiltersChangesProperty, true)
                .Register(d => d.ShowCounts, out ShowCountsProperty, null, x => x.UpdateNodes())
                .Register(d => d.PropertySelectorMode, out PropertySelectorModeProperty, PropertySelectorMode.TreeView, x => x.UpdateNodes())
                .OverrideDefaultStyleKey();
        }

        readonly InplaceEditorOwner inplaceEditorOwner;
        readonly ImmediateActionsManager immediateActionsManager;

        /// <summary>
        /// UpdateNavigation runs here while RootNode is still null, so Navigation is never null
        /// when input arrives. Actions queued on immediateActionsManager run after the next layout
        /// pass, because LayoutUpdated drains the queue.
        /// </summary>
        public FilterEditorControl() {
            Commands = new FilterEditorCommands(this);
            UpdateNavigation();
            immediateActionsManager = new ImmediateActionsManager(this);
            LayoutUpdated += (_, __) => immediateActionsManager.ExecuteActions();
            inplaceEditorOwner = new InplaceEditorOwner(
                this,
                ProcessKeyDown,
                PerformNavigationOnLeftButtonDown,
                action => immediateActionsManager.EnqueueAction(action));
            this.SetInplaceEditorOwner(inplaceEditorOwner);
            Loaded += (object o, RoutedEventArgs e) => {
            };
        }
        public FilterEditorCommands Commands { get; private set; }

        public FilteringUIContext Context {
            get { return FilterElement.GetContext(this); }
            set { FilterElement.SetContext(this, value); }
        }
        public GroupNodeModel RootNode {
            get { return (GroupNodeModel)GetValue(RootNodeProperty); }
            private set { SetValue(RootNodePropertyKey, value); }
        }
        public string PropertyName {
            get { return (string)GetValue(PropertyNameProperty); }
            set { SetValue(PropertyNameProperty, value); }
        }
        public bool RespondToContextFiltersChanges {
            get { return (bool)GetValue(RespondToContextFiltersChangesProperty); }
            set { SetValue(RespondToContextFiltersChangesProperty, value); }
        }
        public bool? ShowCounts {
            get { return (bool?)GetValue(ShowCountsProperty); }
            set { SetValue(ShowCountsProperty, value); }
        }
        public PropertySelectorMode PropertySelectorMode {
            get { return (PropertySelectorMode)GetValue(PropertySelectorModeProperty); }
            set { SetValue(PropertySelectorModeProperty, value); }
        }
        public event EventHandler<FilterChangedEventArgs> FilterChanged;

        public event EventHandler<QueryFieldsEventArgs> QueryFields;

        public event EventHandler<FilterEditorQueryOperatorsEventArgs> QueryOperators;

        public event EventHandler<QueryConditionOperationsEventArgs> QueryConditionOperations;

        public event EventHandler<QueryGroupTypesEventArgs> QueryGroupTypes;

        public event EventHandler<QueryGroupOperationsEventArgs> QueryGroupOperations;


        /// <summary>
        /// Holds the unsubscribe call for the listener on the current context; it is invoked and
        /// cleared before a new listener is registered, so at most one listener stays attached.
        /// </summary>
        UnsubscribeAction unsubscribeContext;
        void OnContextChanged() {
            unsubscribeContext?.Invoke();
            unsubscribeContext = null;
            if(Context != null) {
                // forceUpdate is true only while RegisterListener runs, so a call of the first
                // callback during registration rebuilds the nodes even when
                // RespondToContextFiltersChanges is false. Later calls rebuild only if that
                // property is true.
                bool forceUpdate = true;
                // Apart from the first, most callbacks rebuild the tree unconditionally; the
                // third, fourth and eighth do nothing.
                var listener = new FilteringContextListener(
                    () => {
                        if(forceUpdate || RespondToContextFiltersChanges) {
                            UpdateNodes();
                        }
                    },
                    UpdateNodes,
                    () => { }, () => { },
                    _ => UpdateNodes(),
                    UpdateNodes, _ => UpdateNodes(),
                    _ => { }, _ => UpdateNodes());
                unsubscribeContext = Context.RegisterListener(listener);
                forceUpdate = false;
            }
        }
        /// <summary>
        /// Does nothing until the control is initialized, so property values set before that do not
        /// each build a tree; OnInitialized performs the first build. Each call creates a new
        /// factory and root, and replaces Navigation, so the previous navigation state is dropped.
        /// </summary>
        void UpdateNodes() {
            if(this.IsInitialized == false)
                return;
            var factory = new FilterEditorNodeModelFactory(
                CreateFactoryOptions(),
                CreateNodeTreeListener());
            RootNode = FilterEditorTreeBuilder.BuildRoot(
                Context,
                factory.Factory);
            UpdateNavigation();
        }

        protected override void OnInitialized(EventArgs e) {
            base.OnInitialized(e);
            UpdateNodes();
        }

        /// <summary>
        /// Captures the current property values for one build. Each query callback fills event
        /// args, lets the matching event's handlers change them, and reads the result back. With no
        /// subscriber, the args' own defaults are returned.
        /// </summary>
        FilterEditorNodeModelFactoryOptions CreateFactoryOptions() {
            return new FilterEditorNodeModelFactoryOptions(
                context: Context,
                propertyName: PropertyName,
                showCounts: ShowCounts,
                propertySelectorMode: PropertySelectorMode,
                queryFields: (columns, filter) => {
                    var args = new QueryFieldsEventArgs(new FieldList(columns), filter);
                    QueryFields?.Invoke(this, args);
                    return new NodeClientColumnsInfo(args.Fields, args.ShowSearchPanel);
                },
                allowRemoveCondition: (filter, propertyName) => {
                    var args = new QueryConditionOperationsEventArgs(filter, propertyName);
                    QueryConditionOperations?.Invoke(this, args);
                    return args.AllowRemoveCondition;
                },
                queryGroupTypes: filter => {
                    // Starts from the group filters the context allows, so Context must be set
                    // whenever this callback runs.
                    var args = new QueryGroupTypesEventArgs(Context.GetAllowedGroupFilters(), filter);
                    QueryGroupTypes?.Invoke(this, args);
                    return args.GetActualAllowedGroupFilters();
                },
                queryGroupOperations: filter => {
                    var args = new QueryGroupOperationsEventArgs(filter);
                    QueryGroupOperations?.Invoke(this, args);
                    return new GroupNodeModelChildMenuOptions(
                        allowAddCondition: args.AllowAddCondition,
                        allowAddGroup: args.AllowAddGroup,
                        allowAddCustomExpression: args.AllowAddCustomExpression);
                },
                substituteOperatorMenuItems: (info, filter, propertyName) => {
                    // The operator list and default are prefilled from the factory's info, so
                    // handlers can edit or replace them before they are read back.
                    var args = new FilterEditorQueryOperatorsEventArgs(filter, propertyName) {
                        Operators = new FilterEditorOperatorItemList(info.List), DefaultOperator = info.DefaultItem,
                    };
                    QueryOperators?.Invoke(this, args);
                    return new OperatorMenuItemsSubstitutionInfo<FilterEditorOperatorItem>(args.Operators, args.DefaultOperator);
                },
                templatesSelector: FilterSelectorTemplatesHelper.GetFilterEditorTempaltesSelector(this));
        }
        /// <summary>
        /// The first callback reports any change to the filter. The next three act only if the node
        /// they receive is the one currently navigated to: the first of these queues a move to the
        /// last index until after layout, the second moves to the previous position, and the third
        /// moves to the nearest branch. The last callback always queues a move to the given node's
        /// first index.
        /// </summary>
        NodeTreeListener CreateNodeTreeListener() {
            return new NodeTreeListener(
                    () => RaiseFilterChangedEvent(),
                    node => {
                        if(Navigation.IsNavigated(node))
                            immediateActionsManager.EnqueueAction(() => Navigation.MoveToLastIndex());
                    },
                    node => {
                        if(Navigation.IsNavigated(node))
                            Navigation.MovePrevious();
                    },
                    node => {
                        if(Navigation.IsNavigated(node))
                            Navigation.MoveToNearestBranch();
                    },
                    node => immediateActionsManager.EnqueueAction(() => Navigation.MoveToFirstIndex(node)));
        }

        /// <summary>
        /// PropertyChanged for Filter is raised first. FilterChanged passes a Lazy so the criteria
        /// is built only if a handler reads it.
        /// </summary>
        void RaiseFilterChangedEvent() {
            propertyChangedCore?.Invoke(this, new PropertyChangedEventArgs(nameof(Filter)));
            FilterChanged?.Invoke(this, new FilterChangedEventArgs(new Lazy<CriteriaOperator>(GetCurrentFilter)));
        }

        /// <summary>
        /// Rebuilt from RootNode on every read rather than cached; null while there is no root.
        /// </summary>
        public CriteriaOperator Filter { get { return GetCurrentFilter(); } }
        /// <summary>
        /// Explicit implementation backed by propertyChangedCore, which RaiseFilterChangedEvent
        /// invokes.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged {
            add { propertyChangedCore += value; }
            remove { propertyChangedCore -= value; }
        }

        /// <summary>
        /// Commits the open cell editor first so its pending value is part of the built filter.
        /// Without a context, nothing is written.
        /// </summary>
        public void ApplyFilter() {
            inplaceEditorOwner.CommitCurrentCellEditor();
            if(Context != null) {
                Context.Filter = GetCurrentFilter();
            }
        }

        private CriteriaOperator GetCurrentFilter() {
            var root = RootNode;
            if(root == null) {
                return null;
            }
            return root.BuildEvaluableFilter();
        }

        protected override bool HandlesScrolling { get { return true; } }

        TreeNavigation<NodeModelBase> Navigation { get; set; }
        PropertyChangedEventHandler propertyChangedCore;

        /// <summary>
        /// The client asks each node's navigation service for its paths and treats a node without a
        /// service as having no paths. Focus is set through the same service, and a null service is
        /// skipped.
        /// </summary>
        void UpdateNavigation() {
            var nodeClient = new NavigationNodeClient<NodeModelBase>(
                node => node.GetNavigationService()?.GetPaths() ?? new NavigationPath[0],
                node => node.GetChildren().ToArray(),
                (state, isFocused) => state.Node.GetNavigationService().Do(x => x.SetIsFocused(state.Path, isFocused)));
            Navigation = new TreeNavigation<NodeModelBase>(RootNode, nodeClient);
        }

        /// <summary>
        /// When keyboard focus comes back into the control, the last navigation position is
        /// restored.
        /// </summary>
        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e) {
            base.OnIsKeyboardFocusWithinChanged(e);
            if(IsKeyboardFocusWithin)
                Navigation.Restore();
        }

        /// <summary>
        /// The add key acts on a group node. Match yields the navigated node itself in its first
        /// branch and the node's parent under RootNode in its second. Add and remove keys are
        /// marked handled even when nothing is navigated.
        /// </summary>
        void ProcessKeyDown(KeyEventArgs e) {
            var key = e.Key;
            var modifiers = ModifierKeysHelper.GetKeyboardModifiers(e);
            if(CommandButtonHelper.IsAddKey(key, modifiers)) {
                var node = Navigation.State?.Node?.Match(g => g, n => n.GetParent(RootNode));
                node?.AddCommand.Execute(null);
                e.Handled = true;
                return;
            }
            if(CommandButtonHelper.IsRemoveKey(key, modifiers)) {
                var node = Navigation.State?.Node;
                node?.RemoveCommand.Execute(null);
                e.Handled = true;
                return;
            }
            if(ProcessNavigationKeyDown(e.Key, ModifierKeysHelper.GetKeyboardModifiers(e))) {
                e.Handled = true;
                return;
            }
        }
        /// <summary>
        /// Returns true for each key it moves on, so the caller marks it handled; Tab moves
        /// backward when Shift is held. Any other key returns false and stays unhandled.
        /// </summary>
        bool ProcessNavigationKeyDown(Key key, ModifierKeys modifiers) {
            switch(key) {
            case Key.Tab:
                if(ModifierKeysHelper.IsShiftPressed(modifiers))
                    Navigation.MovePrevious();
                else
                    Navigation.MoveNext();
                return true;
            case Key.Left:
                Navigation.MovePrevious();
                return true;
            case Key.Right:
                Navigation.MoveNext();
                return true;
            case Key.Up:
                Navigation.MoveUp();
                return true;
            case Key.Down:
                Navigation.MoveDown();
                return true;
            case Key.Home:
                Navigation.MoveToFirstIndex();
                return true;
            case Key.End:
                Navigation.MoveToLastIndex();
                return true;
            case Key.PageUp:
                return NavigatePage(x => x.Up);
            case Key.PageDown:
                return NavigatePage(x => x.Down);
            }
            return false;
        }
        /// <summary>
        /// Needs the template's scroll viewer; without one, PageUp and PageDown stay unhandled. The
        /// pager gets the current node, a delegate that measures node offsets on demand, and the
        /// viewport height. selectAction picks its Up or Down function, which returns the target
        /// node. A null result leaves the key unhandled.
        /// </summary>
        bool NavigatePage(Func<NavigationPager<NodeModelBase>, Func<NodeModelBase>> selectAction) {
            if(ScrollViewer == null)
                return false;
            Func<NodeOffsetRecord<NodeModelBase>[]> getNodeOffsets
                = () => this.GetNodeOffsetRecords(ScrollViewer);
            var navigationPager = FilterEditorNavigationPager<NodeModelBase>.Pager(
                Navigation.State?.Node, getNodeOffsets, ScrollViewer.ViewportHeight);
            var node = selectAction.Invoke(navigationPager).Invoke();
            if(node == null)
                return false;
            Navigation.MoveToFirstIndex(node);
            return true;
        }
        ScrollViewer ScrollViewer { get; set; }

        /// <summary>
        /// If the template has no element named PART_ScrollViewer, ScrollViewer stays null and
        /// paging is disabled.
        /// </summary>
        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            ScrollViewer = GetTemplateChild("PART_ScrollViewer") as ScrollViewer;
        }

        bool PerformNavigationOnLeftButtonDown(MouseButtonEventArgs e) {
            return Navigate(e.OriginalSource as DependencyObject);
        }
        /// <summary>
        /// Finds the navigation state for the clicked element. A click outside any navigable
        /// element commits the current cell editor and reports that nothing was navigated.
        /// </summary>
        internal bool Navigate(DependencyObject obj) {
            var state = FilterEditorNavigation.FindNavigationState(obj);
            if(state == null) {
                inplaceEditorOwner.CommitCurrentCellEditor();
                return false;
            }
            Navigation.State = state;
            return true;
        }
    }

    /// <summary>
    /// Applies the filter only when the behavior is attached to a FilterEditorControl; otherwise
    /// Apply does nothing.
    /// </summary>
    public class FilterEditorApplyService : ServiceBase, IApplyService {
        void IApplyService.Apply() {
            (AssociatedObject as FilterEditorControl)?.ApplyFilter();
        }
    }

    /// <summary>
    /// Wraps the editor's ApplyFilter in an ICommand; a null editor throws at construction.
    /// </summary>
    public class FilterEditorCommands : Utils.ImmutableObject {
        readonly FilterEditorControl filterEditor;
        public FilterEditorCommands(FilterEditorControl filterEditor) {
            if(filterEditor == null)
                throw new ArgumentNullException(nameof(filterEditor));
            this.filterEditor = filterEditor;
            ApplyFilter = DelegateCommandFactory.Create(() => filterEditor.ApplyFilter());
        }

        public ICommand ApplyFilter { get; private set; }
    }


    /// <summary>
    /// Handles keys in the preview phase, so the activation key or Alt+Down opens the element's DX
    /// context menu and is marked handled before the element itself processes it. If no menu is
    /// attached, the key is still marked handled.
    /// </summary>
    public sealed class FilterEditorContextMenuBehavior : Mvvm.UI.Interactivity.Behavior<UIElement> {
        protected override void OnAttached() {
            base.OnAttached();
            AssociatedObject.PreviewKeyDown += OnKeyDown;
        }
        protected override void OnDetaching() {
            base.OnDetaching();
            AssociatedObject.PreviewKeyDown -= OnKeyDown;
        }

        void OnKeyDown(object sender, KeyEventArgs e) {
            var modifiers = ModifierKeysHelper.GetKeyboardModifiers(e);
            var key = BaseEditHelper.GetKey(e);
            if(PopupInputHelper.IsActivationKey(key) || (key == Key.Down && ModifierKeysHelper.IsAltPressed(modifiers))) {
                e.Handled = true;
                Bars.BarManager.GetDXContextMenu(AssociatedObject)?.ShowPopup(AssociatedObject);
            }
        }
    }

    /// <summary>
    /// A lookup editor whose visual client changes how keys open the popup and how the selected
    /// item is resolved.
    /// </summary>
    public sealed class FilterEditorPropertySelector : Grid.LookUp.LookUpEdit {
        protected override Editors.Native.VisualClientOwner CreateVisualClient() {
            return new FilterEditorLookUpEditVisualClientOwner(this);
        }

        class FilterEditorLookUpEditVisualClientOwner : Grid.LookUp.Native.GridControlVisualClientOwner {
            public FilterEditorLookUpEditVisualClientOwner(PopupBaseEdit editor) : base(editor) {
            }
            /// <summary>
            /// While the popup is open, keys go to the base handling. While it is closed, only
            /// activation keys act, by opening the popup, yet every key reports true.
            /// </summary>
            protected override bool ProcessKeyDownInternal(KeyEventArgs e) {
                if(Editor.IsPopupOpen) {
                    return base.ProcessKeyDownInternal(e);
                }
                if(PopupInputHelper.IsActivationKey(e.Key)) {
                    e.Handled = true;
                    Editor.ShowPopup();
                }
                return true;
            }

            /// <summary>
            /// A column model is returned as is. Otherwise the tree-list node holding the value is
            /// found, and the nodes the iterator yields from it are searched for the first one
            /// whose content is a column model. The result is null if the view is not a
            /// TreeListView, no node holds the value, or no column model is found.
            /// </summary>
            public override object GetSelectedItem() {
                var value = base.GetSelectedItem();
                if(value is PropertySelectorColumnModel) {
                    return value;
                }
                var node = (Grid?.View as Grid.TreeListView)?.GetNodeByContent(value);
                if(node == null) {
                    return null;
                }
                var nodes = new Grid.TreeListNodeIterator(node);
                return nodes.FirstOrDefault(x => x.Content is PropertySelectorColumnModel)?.Content;
            }
        }
    }
}
