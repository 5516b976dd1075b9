using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Zennenex.Infrastructure.UserInterface.WinForms
{
    /// <summary>
    /// Generic UserControl to show entities of type T on screen in a grid view.
    /// Each entity is required to overwrite shared methods to present their own implementation on grid.
    /// </summary>
    /// <typeparam name="TEntity">Type of the entity this grid will display</typeparam>
    public abstract partial class ucGenericEntityList<TEntity> : UserControl
        where TEntity : class, IEquatable<TEntity>
    {
        private bool _readOnly;
        private bool _allowMultiSelect;
        //indicates whether form has been loaded or not (for keeping _selectedItems)
        private bool _isFormLoaded;
        //will keep selected items until form is loaded (items are added to rows onLoad add)
        private List<TEntity> _selectedItems;

        //event for SelectedItemChanged
        public event EventHandler<EventArgs> SelectedItemChanged;
        public event EventHandler<EventArgs> ItemDoubleClicked;
        public event EventHandler<EventArgs> ItemsChanged;

        //entity model
        protected BindingSource _bindingSource;

        /// <summary>
        /// Gets/Sets the observable collection for all underlying items of the grid
        /// </summary>
        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ObservableCollection<TEntity> Items
        {
            get
            {
                // After construction DataSource holds typeof(TEntity), so the cast throws and
                // Items reads null until a collection is assigned.
                try { return (ObservableCollection<TEntity>)_bindingSource.DataSource; }
                catch { return null; }
            }
            set
            {
                // Unhook the old collection first, so its later changes no longer reset this grid.
                // Items is read here before DataSource changes.
                if (this.Items != null)
                    Items.CollectionChanged -= new NotifyCollectionChangedEventHandler(Items_CollectionChanged);

                if (value != null)
                    value.CollectionChanged += new NotifyCollectionChangedEventHandler(Items_CollectionChanged);
                
                _bindingSource.DataSource = value;
                OnItemsChanged(new EventArgs());
            }
        }

        /// <summary>
        /// Gets/Sets the selected item by reference equality on IEquatable
        /// </summary>
        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TEntity SelectedItem
        {
            get
            {
                if (this.Items == null)
                    return null;

                if (this.Items.Count == 0)
                    return null;

                // Position follows the current grid row and stays within 0..Count-1 while Items is
                // non-empty.
                return Items[_bindingSource.Position];
            }
            set
            {
                if (this.Items == null)
                    return;
                
                // The first item that Equals value wins. If none matches, the position is left
                // unchanged.
                for (int i = 0; i < Items.Count; i++)
                {
                    if (Items[i].Equals(value))
                    {
                        _bindingSource.Position = i;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the binding source for the list
        /// </summary>
        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingSource BindingSource
        {
            get { return _bindingSource; }
        }
        
        /// <summary>
        /// Sets every column to read only
        /// </summary>
        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                // Read-only without multi-select locks the whole grid. Read-only with multi-select
                // keeps only the checkbox column editable so rows can still be ticked. Otherwise
                // every cell is editable.
                if (value && _allowMultiSelect == false)
                {
                    Grid.EditMode = DataGridViewEditMode.EditProgrammatically;
                    Grid.ReadOnly = true;
                }
                else if (value && _allowMultiSelect)
                {
                    Grid.EditMode = DataGridViewEditMode.EditOnEnter;
                    Grid.ReadOnly = false;

                    for (int i = 0; i < Grid.Columns.Count; i++)
                    {
                        Grid.Columns[i].ReadOnly = true;
                    }

                    // Column 0 is IsSelected, because addGridColumns always inserts it before the
                    // subclass columns.
                    Grid.Columns[0].ReadOnly = false;
                }
                else
                {
                    Grid.EditMode = DataGridViewEditMode.EditOnEnter;
                    Grid.ReadOnly = false;
                }


                _readOnly = value;
            }
        }

        /// <summary>
        /// Gets the columns
        /// </summary>
        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<string, DataGridViewColumn> Columns
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets whether this grid allows multi select or not
        /// </summary>
        public bool AllowMultiSelect
        {
            get { return _allowMultiSelect; }
            set
            {
                _allowMultiSelect = value;   
                
                Grid.Columns["IsSelected"].Visible = value;
                // Reapplying ReadOnly switches the edit mode to match the new multi-select
                // setting, whichever property was set first.
                this.ReadOnly = ReadOnly;
            }
        }

        /// <summary>
        /// Gets the selected items (returns an empty collection if no items is selected)
        /// </summary>
        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<TEntity> SelectedItems
        {
            get
            {
                // Before Load, the stored list is returned as set and is null if nothing was set.
                if (_isFormLoaded == false)
                    return _selectedItems;

                //check if binding source has been populated yet
                if (_bindingSource.DataSource == null)
                    return new List<TEntity>();

                List<TEntity> output = new List<TEntity>();

                for (int i = 0; i < Grid.Rows.Count; i++)
                {
                    // An unticked cell may hold null; the bool? cast makes null compare unequal to
                    // true.
                    if (
                        (bool?)Grid.Rows[i].Cells["IsSelected"].Value
                        ==
                        true
                       )
                    {
                        output.Add((TEntity)Grid.Rows[i].DataBoundItem);
                    }
                }

                return output;
            }
            set
            {
                if (_isFormLoaded == false)
                {
                    // Before Load the rows may not exist yet, so the list is kept and applied in
                    // ucGenericEntityList_Load.
                    _selectedItems = value;
                    return;
                }
                
                //check if binding source has been populated yet
                if (this.Items == null)
                    return;

                //first, select all items that are in the list
                foreach (var item in value)
                {
                    // Entries in value that match no item are ignored; duplicates tick the same
                    // row again.
                    for (int i = 0; i < this.Items.Count; i++)
                    {
                        if (item.Equals(this.Items[i]))
                        {
                            // Row i corresponds to Items[i] because the grid is bound to the same
                            // list through _bindingSource.
                            Grid.Rows[i].Cells["IsSelected"].Value = true;
                        }
                    }
                }

                //then uncheck the rest
                for (int i = 0; i < this.Items.Count; i++)
                {
                    // The second pass clears every row absent from value, so value replaces the
                    // selection instead of adding to it. The cost is Items.Count × value.Count
                    // Equals calls.
                    bool foundInItemsList = false;

                    foreach (var item in value)
                    {
                        if (Items[i].Equals(item))
                        {
                            foundInItemsList = true;
                            break;
                        }
                    }

                    if (foundInItemsList == false)
                    {
                        Grid.Rows[i].Cells["IsSelected"].Value = false;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the items, that are already populated on the grid, but not selected
        /// </summary>
        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<TEntity> UnSelectedItems
        {
            get
            {
                if (this.Items == null)
                    return new List<TEntity>();

                List<TEntity> output = new List<TEntity>();

                //get all items except for selected items
                List<TEntity> selectedItems = this.SelectedItems ?? new List<TEntity>();

                foreach (var item in Items)
                {
                    if (selectedItems.Contains(item) == false)
                    {
                        output.Add(item);
                    }
                }

                return output;
            }
        }

        /// <summary>
        /// Moves to the next item in the grid
        /// </summary>
        public void SelectNextItem()
        {
            if (this.Items == null)
                return;

            if (this.Items.Count == 0)
                return;

            // Stops at the last item instead of wrapping around.
            if (this._bindingSource.Position == this._bindingSource.Count-1)
                return;

            this._bindingSource.Position++;
        }

        /// <summary>
        /// Moves to the previous item in the grid
        /// </summary>
        public void SelectPreviousItem()
        {
            if (this.Items == null)
                return;

            if (this.Items.Count == 0)
                return;

            // Stops at the first item instead of wrapping around.
            if (this._bindingSource.Position == 0)
                return;

            this._bindingSource.Position--;
        }

        /// <summary>
        /// Creates a generic grid to show a collection of items of type 'TEntity'
        /// </summary>
        public ucGenericEntityList()
        {
            // SetGridProperties and SetGridColumns run inside this base constructor, before the
            // subclass constructor body. Overrides must not depend on fields the subclass sets
            // there.
            InitializeComponent();
            SetGridProperties();
            addGridColumns();

            //entity model
            ((ISupportInitialize)_bindingSource).BeginInit();
            // A type as DataSource gives the binding source the entity's property list before any
            // collection is assigned.
            _bindingSource.DataSource = typeof(TEntity);
            ((ISupportInitialize)_bindingSource).EndInit();
            _bindingSource.PositionChanged += new EventHandler(_bindingSource_PositionChanged);
        }

        private void addGridColumns()
        {
            // Created before SetGridColumns, which fills it.
            this.Columns = new Dictionary<string, DataGridViewColumn>();
            SetGridColumns();

            // The checkbox column is added first so it sits at index 0, which ReadOnly relies on.
            Grid.Columns.Clear();
            Grid.Columns.Add(new DataGridViewCheckBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                Name = "IsSelected",
                HeaderText = "انتخاب",
                FalseValue = false,
                TrueValue = true,
                IndeterminateValue = false,
                ThreeState = false
            });

            foreach (DataGridViewColumn column in this.Columns.Values)
            {
                Grid.Columns.Add(column);
            }

            // AllowMultiSelect is still false during construction, so the checkbox column starts
            // hidden.
            if (!AllowMultiSelect)
            {
                Grid.Columns["IsSelected"].Visible = false;
            }
        }

        private void ucGenericEntityList_Load(object sender, EventArgs e)
        {
            // The flag is set first so the SelectedItems setter ticks rows instead of storing the
            // list again.
            _isFormLoaded = true;

            if (_selectedItems != null)
                this.SelectedItems = _selectedItems;
        }

        void _bindingSource_PositionChanged(object sender, EventArgs e)
        {
            // Fires for every position change, including those from SelectedItem, SelectNextItem
            // and SelectPreviousItem.
            OnSelectedItemChanged(new EventArgs());
        }

        void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The BindingSource does not pick up ObservableCollection changes on its own.
            // ResetBindings(false) makes the grid re-read the items while keeping the column
            // schema.
            _bindingSource.ResetBindings(false);
            OnItemsChanged(new EventArgs());
        }

        private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            OnItemDoubleClicked(new EventArgs());
        }

        private void Grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // A FormatException from cell input is cancelled without a message; any other data
            // error shows a message box.
            if (e.Exception.GetType() == typeof(FormatException))
            {
                // if the error is a FormatException, ignore it
                e.Cancel = true;
            }

            else
                MessageBox.Show("لطفا اطلاعات را بصورت صحیح وارد کنید", "Zennenex POS", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                #region FIXED : {Ctrl + Enter} shortcut press will treat combo like it has changed
                //This is a known bug for DataGridViewCombo:
                //http://stackoverflow.com/questions/397002/datagridview-and-autofill-combobox-prevent-reset-of-selected-item
                e.Handled = true;
                // Marking the key as handled stops the grid's own Enter handling. The key is
                // passed on as a dialog key instead.
                ProcessDialogKey(e.KeyCode);
                #endregion
            }
        }

        private void Grid_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_allowMultiSelect == false)
            {
                return;
            }

            // Space toggles the IsSelected cell of the current row; an empty cell counts as
            // unticked and becomes ticked.
            if (e.KeyChar == ' ' && Grid.CurrentCell != null)
            {
                //toggle current cell
                if (Grid.Rows[Grid.CurrentCell.RowIndex].Cells["IsSelected"].Value == null)
                    Grid.Rows[Grid.CurrentCell.RowIndex].Cells["IsSelected"].Value = true;
                else
                    Grid.Rows[Grid.CurrentCell.RowIndex].Cells["IsSelected"].Value = !(bool)Grid.Rows[Grid.CurrentCell.RowIndex].Cells["IsSelected"].Value;
            }
        }


        /// <summary>
        /// Sets grid properties and can override default grid settings
        /// </summary>
        protected abstract void SetGridProperties();

        /// <summary>
        /// Sets grid columns and adds them to Columns dictionary
        /// </summary>
        protected abstract void SetGridColumns();

        /// <summary>
        /// Triggers SelectedItemChanged Event
        /// </summary>
        /// <param name="e">EventArguments</param>
        protected void OnSelectedItemChanged(EventArgs e)
        {
            if (SelectedItemChanged != null)
                SelectedItemChanged(this, e);
        }

        /// <summary>
        /// Triggers ItemDoubleClicked event
        /// </summary>
        /// <param name="e">EventArguments</param>
        protected void OnItemDoubleClicked(EventArgs e)
        {
            if (ItemDoubleClicked != null)
                ItemDoubleClicked(this, e);
        }

        /// <summary>
        /// Triggers ItemsChanged event, after the grid is bound to the changed items
        /// </summary>
        protected void OnItemsChanged(EventArgs e)
        {
            if (ItemsChanged != null)
                ItemsChanged(this, e);
        }

        /// <summary>
        /// Loads items into grid
        /// </summary>
        public abstract void LoadItems();
    }
}
