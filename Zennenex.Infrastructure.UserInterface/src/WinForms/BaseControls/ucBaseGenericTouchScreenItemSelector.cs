/*
 * Shows a list of entities as a paged grid of touch-screen controls, reusing one fixed set of
 * RowCount × ColumnCount controls and rebinding them to the slice of Items for the current page.
 * Nothing is laid out until the Load event sets _isLoaded and calls RefreshControls, which sizes
 * the grid, rebuilds the controls, returns to page 0 and calls arrangeItems. arrangeItems binds
 * entities, hides unused controls, paints selected ones and enables the page buttons; once the
 * control is loaded, changes to Items, SelectedItems, the page or the grid size all lead to it.
 * Item presses update SelectedItems according to AllowSelection and AllowMultiSelect and raise the
 * item events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zennenex.Infrastructure.UserInterface.WinForms.ResourceManager;

namespace Zennenex.Infrastructure.UserInterface.WinForms.BaseControls
{
    public partial class ucBaseGenericTouchScreenItemSelector<TEntity, TSelectableControl> :
        ucBaseUserControl
        where TEntity : class, IEquatable<TEntity>
        where TSelectableControl : ucBaseGenericSelectableCotnrol<TEntity>, IBaseGenericSelectableEntityHandler, new()
    {

        #region Private Fields

        /// <summary>
        /// Full list across all pages; arrangeItems reads the current page's slice from it.
        /// </summary>
        private List<TEntity> _items;
        /// <summary>
        /// Not null after construction, because the SelectedItems setter replaces null with an
        /// empty list.
        /// </summary>
        private List<TEntity> _selectedItems;
        /// <summary>
        /// Zero-based page index; the first entity shown is at _currentPage * _itemsPerPage in
        /// _items.
        /// </summary>
        private int _currentPage;
        private int _rowCount = 1;
        private int _columnCount = 1;
        /// <summary>
        /// Kept equal to RowCount * ColumnCount by both setters. arrangeItems loops over this many
        /// controls, so _buttons must hold at least this many; createButtonList rebuilds them to
        /// match whenever RefreshControls runs.
        /// </summary>
        private int _itemsPerPage = 1;
        /// <summary>
        /// Grid controls in fill order: position i shows the entity at the page start plus i.
        /// </summary>
        private List<TSelectableControl> _buttons;
        /// <summary>
        /// Set by the Load handler; until then RefreshControls and the SelectedItems setter do no
        /// layout.
        /// </summary>
        private bool _isLoaded;

        #endregion

        #region Public Properties

        /// <summary>
        /// AllowSelection turns on selection tracking and painting; AllowMultiSelect makes a press
        /// toggle an entity instead of replacing the whole selection.
        /// </summary>
        public bool AllowSelection { get; set; }
        public bool AllowMultiSelect { get; set; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<TEntity> Items
        {
            set
            {
                // Assigned before filtering, so the lookup below runs against the new list.
                _items = value;

                List<TEntity> selectedItems = SelectedItems;
                List<TEntity> updatedSelectedItems = new List<TEntity>();
                foreach (TEntity selectedItem in selectedItems)
                {
                    // Matches by Equals and keeps the instance from the new list, so selections
                    // follow reloaded objects; a null list drops every selection. Example: A and B
                    // are selected and the new list holds only an equal A, so the selection
                    // becomes that new A.
                    TEntity item = _items == null ? null :
                        _items.Where(i => i.Equals(selectedItem)).FirstOrDefault();
                    if (item != null)
                    {
                        updatedSelectedItems.Add(item);
                    }
                }
                // Going through the setter redraws the grid once the control is loaded.
                SelectedItems = updatedSelectedItems;
            }
            get { return _items; }
        }
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<TEntity> SelectedItems
        {
            get { return _selectedItems; }
            set
            {
                if (value == null)
                {
                    _selectedItems = new List<TEntity>();
                }
                else
                {
                    // The given list itself is kept, so the in-place Add and Remove in
                    // ItemButton_Click also change the caller's list.
                    _selectedItems = value;
                }

                if (_isLoaded)
                {
                    arrangeItems();
                }
            }
        }
        public int RowCount
        {
            get { return _rowCount; }
            set
            {
                _rowCount = value;
                // Example: RowCount 2 and ColumnCount 3 give six entities per page.
                // RefreshControls does nothing before Load, so values below 1 only throw once the
                // control is loaded.
                _itemsPerPage = RowCount * ColumnCount;
                RefreshControls();
            }
        }
        public int ColumnCount
        {
            get { return _columnCount; }
            set
            {
                _columnCount = value;
                _itemsPerPage = RowCount * ColumnCount;
                RefreshControls();
            }
        }
        /// <summary>
        /// Read only by RefreshControls, arrangeItems and createButtonList, so a change after load
        /// takes effect at the next RefreshControls.
        /// </summary>
        public Orientation Orientation { get; set; }
        public string Title
        {
            get { return grpContainer.Text; }
            set { grpContainer.Text = value; }
        }

        #endregion

        #region Events

        public event EventHandler<TouchScreenItemSelectorEventArgs<TEntity>> ItemLeftClick;
        public event EventHandler<TouchScreenItemSelectorEventArgs<TEntity>> ItemRightClick;
        public event EventHandler<TouchScreenItemSelectorEventArgs<TEntity>> ItemDoubleClick;

        #endregion

        public ucBaseGenericTouchScreenItemSelector()
        {
            InitializeComponent();

            Orientation = System.Windows.Forms.Orientation.Horizontal;
            btnNextPageHorizontal.BackgroundImage = ThemeManager.Instance.TouchScreen.BackgroundImage;
            btnNextPageVertical.BackgroundImage = ThemeManager.Instance.TouchScreen.BackgroundImage;
            btnPreviousPageHorizontal.BackgroundImage = ThemeManager.Instance.TouchScreen.BackgroundImage;
            btnPreviousPageVertical.BackgroundImage = ThemeManager.Instance.TouchScreen.BackgroundImage;
            _buttons = new List<TSelectableControl>();
            // Starts with an empty selection, so the Items setter can iterate SelectedItems.
            SelectedItems = new List<TEntity>();
        }

        #region Public Methods

        public void RefreshControls()
        {
            if (!_isLoaded)
            {
                return;
            }
            if (RowCount < 1)
            {
                throw new Exception("Invalid Property: RowCount must be greater than 0.");
            }
            if (ColumnCount < 1)
            {
                throw new Exception("Invalid Property: ColumnCount must be greater than 0.");
            }

            if (Orientation == System.Windows.Forms.Orientation.Horizontal)
            {
                // Horizontal mode collapses the top and bottom rows and gives the side columns 45
                // pixels for the < and > buttons; vertical mode does the reverse.
                tblContainer.RowStyles[0].Height = 0;
                tblContainer.RowStyles[2].Height = 0;
                tblContainer.ColumnStyles[0].Width = 45;
                tblContainer.ColumnStyles[2].Width = 45;

                btnNextPageVertical.Visible = false;
                btnNextPageHorizontal.Visible = true;
                btnPreviousPageVertical.Visible = false;
                btnPreviousPageHorizontal.Visible = true;
            }
            else
            {
                tblContainer.RowStyles[0].Height = 45;
                tblContainer.RowStyles[2].Height = 45;
                tblContainer.ColumnStyles[0].Width = 0;
                tblContainer.ColumnStyles[2].Width = 0;

                btnNextPageVertical.Visible = true;
                btnNextPageHorizontal.Visible = false;
                btnPreviousPageVertical.Visible = true;
                btnPreviousPageHorizontal.Visible = false;
            }

            // Each row and column gets an equal percent share, for example three rows at 33.33%
            // each.
            mainContainer.RowStyles.Clear();
            mainContainer.RowCount = RowCount;
            for (int i = 0; i < RowCount; i++)
            {
                mainContainer.RowStyles.Add(new RowStyle(SizeType.Percent, 100.0f / RowCount));
            }

            mainContainer.ColumnStyles.Clear();
            mainContainer.ColumnCount = ColumnCount;
            for (int i = 0; i < ColumnCount; i++)
            {
                mainContainer.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0f / ColumnCount));
            }

            // Controls are rebuilt and the page is reset to 0 because the old page index may not
            // exist at the new grid size.
            createButtonList();

            _currentPage = 0;

            arrangeItems();
        }
        /// <summary>
        /// Only asks each control to redisplay its current Entity; it does not rebind entities or
        /// change the page.
        /// </summary>
        public void RefreshData()
        {
            foreach (TSelectableControl button in _buttons)
            {
                button.ShowData();
            }
        }
        /// <summary>
        /// index is a position among the current page's controls, not an index into Items. The
        /// selection goes through ItemButton_Click as a left press, so it obeys AllowSelection and
        /// raises ItemLeftClick. An index past the grid makes the List indexer throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void SelectIndex(int index)
        {
            if (Items.Count == 0)
            {
                SelectedItems.Clear();
                throw new NoItemToSelectException();
            }
            ItemButton_Click(_buttons[index], new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }
        /// <summary>
        /// If an entity equal to item is in Items, the selection is replaced by item alone and true
        /// is returned; a null or missing item clears the selection and returns false. The page is
        /// not changed, so the selected entity may be on another page.
        /// </summary>
        public bool SelectItem(TEntity item, bool raiseEvent)
        {
            if (item == null)
            {
                SelectedItems = new List<TEntity>();
                return false;
            }

            if (Items.Contains(item))
            {
                SelectedItems = new List<TEntity>() { item };
                if (raiseEvent)
                {
                    // Raised only when requested, so callers can select without raising
                    // ItemLeftClick.
                    onItemLeftClick(item);
                }
                return true;
            }
            else
            {
                SelectedItems = new List<TEntity>();
                return false;
            }
        }

        #endregion

        #region Private Methods

        private void arrangeItems()
        {
            // Touches controls, so a call from another thread is re-run on the UI thread through
            // Invoke.
            if (InvokeRequired)
            {
                Invoke(new Action(arrangeItems));
                return;
            }

            // Without Items, all item controls and page buttons are hidden and nothing else
            // changes.
            if (Items == null)
            {
                for (int i = 0; i < _buttons.Count; i++)
                {
                    _buttons[i].Visible = false;
                }

                btnNextPageHorizontal.Visible = false;
                btnNextPageVertical.Visible = false;
                btnPreviousPageHorizontal.Visible = false;
                btnPreviousPageVertical.Visible = false;

                return;
            }

            mainContainer.SuspendLayout();

            for (int i = 0; i < _itemsPerPage; i++)
            {
                // Example: on page 2 with six per page, i = 1 gives index 13. Indexes past the end
                // bind the null default and hide that control.
                int index = _currentPage * _itemsPerPage + i;
                TEntity item =
                    index < _items.Count ? _items[index] : default(TEntity);

                // Compared by reference, so Entity is assigned only when a different instance
                // belongs in that position.
                if (_buttons[i].Entity != item)
                {
                    _buttons[i].Entity = item;
                }
                _buttons[i].Visible = index < _items.Count;

                // Selection painting runs only for visible controls and only when AllowSelection
                // is on. The image and color are set only when the image differs, so controls that
                // did not change keep their state.
                if (_buttons[i].Visible && AllowSelection)
                {
                    if (SelectedItems.Contains(_items[index]))
                    {
                        if (_buttons[i].BackgroundImage != _buttons[i].BackgroundImageSelectedSelector)
                        {
                            _buttons[i].BackgroundImage = _buttons[i].BackgroundImageSelectedSelector;
                            _buttons[i].ForeColor = ThemeManager.Instance.TouchScreen.ForeColorSelected;
                        }
                    }
                    else
                    {
                        if (_buttons[i].BackgroundImage != _buttons[i].BackgroundImageSelector)
                        {
                            _buttons[i].BackgroundImage = _buttons[i].BackgroundImageSelector;
                            _buttons[i].ForeColor = ThemeManager.Instance.TouchScreen.ForeColor;
                        }
                    }
                }
            }

            // Steps back a page when the current one shows no items, for example after Items
            // shrank. The buttons are then refilled for the earlier page.
            if (_buttons.All(i => i.Visible == false) && _currentPage > 0)
            {
                _currentPage--;
                // Layout is resumed first so that the nested arrangeItems, which suspends again,
                // leaves the suspend count balanced.
                mainContainer.ResumeLayout();
                arrangeItems();
                return;
            }
            mainContainer.ResumeLayout();

            // Page buttons are shown only when Items is larger than one page, and only the pair
            // for the current orientation.
            btnNextPageHorizontal.Visible = _items.Count > _itemsPerPage & Orientation == Orientation.Horizontal;
            btnNextPageVertical.Visible = _items.Count > _itemsPerPage & Orientation == Orientation.Vertical;
            btnPreviousPageHorizontal.Visible = _items.Count > _itemsPerPage & Orientation == Orientation.Horizontal;
            btnPreviousPageVertical.Visible = _items.Count > _itemsPerPage & Orientation == Orientation.Vertical;

            // Next stays enabled while the next page would start inside Items. With 13 items and
            // six per page, page 1 gives 12 < 13 and stays enabled; page 2 gives 18 < 13 and
            // disables it.
            btnNextPageHorizontal.Enabled =
                (_currentPage + 1) * _itemsPerPage < _items.Count;
            btnNextPageVertical.Enabled =
                (_currentPage + 1) * _itemsPerPage < _items.Count;

            btnPreviousPageHorizontal.Enabled = _currentPage > 0;
            btnPreviousPageVertical.Enabled = _currentPage > 0;
        }
        /// <summary>
        /// There is no range check here: arrangeItems disables the page buttons at each end and
        /// steps back from an empty page. In single-select mode, turning the page selects the first
        /// control as a left press, which raises ItemLeftClick.
        /// </summary>
        private void showNextPage()
        {
            _currentPage++;
            arrangeItems();
            if (AllowSelection & !(AllowMultiSelect))
            {
                ItemButton_Click(_buttons[0], new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            }
        }
        /// <summary>
        /// Works like showNextPage but moves one page back, with the same auto-selection of the
        /// first control.
        /// </summary>
        private void showPreviousPage()
        {
            _currentPage--;
            arrangeItems();
            if (AllowSelection & !(AllowMultiSelect))
            {
                ItemButton_Click(_buttons[0], new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            }
        }
        private void createButtonList()
        {
            // Old controls are removed from the grid and from the list before new ones are
            // created.
            mainContainer.Controls.Clear();
            _buttons.Clear();

            // The loop order decides which cell each item lands in. Vertical mode fills each row
            // across its columns first; horizontal mode fills each column down its rows first.
            // Example with 2 rows and 3 columns in horizontal mode: items 0 and 1 fill column 0,
            // and item 2 starts column 1.
            if (Orientation == System.Windows.Forms.Orientation.Vertical)
            {
                for (int row = 0; row < RowCount; row++)
                {
                    for (int column = 0; column < ColumnCount; column++)
                    {
                        TSelectableControl b = createNewButton();
                        mainContainer.Controls.Add(b, column, row);
                        _buttons.Add(b);
                    }
                }
            }
            else
            {
                for (int column = 0; column < ColumnCount; column++)
                {
                    for (int row = 0; row < RowCount; row++)
                    {
                        TSelectableControl b = createNewButton();
                        mainContainer.Controls.Add(b, column, row);
                        _buttons.Add(b);
                    }
                }
            }
        }
        private TSelectableControl createNewButton()
        {
            TSelectableControl selectableControl = new TSelectableControl();

            selectableControl.Dock = DockStyle.Fill;
            selectableControl.BackgroundImageLayout = ImageLayout.Stretch;
            selectableControl.ForeColor = Color.Black;

            // Selection is wired to MouseDown, so it reacts on press and receives the mouse button
            // that ItemButton_Click switches on.
            selectableControl.MouseDown += ItemButton_Click;
            selectableControl.MouseDoubleClick += ItemButton_MouseDoubleClick;
            return selectableControl;
        }

        #endregion

        #region Event Handlers

        private void ucBaseGenericTouchScreenItemSelector_Load(object sender, EventArgs e)
        {
            // The flag must be set first, because RefreshControls returns early while it is false.
            _isLoaded = true;
            RefreshControls();
        }

        private void ItemButton_Click(object sender, MouseEventArgs e)
        {
            TEntity item = ((TSelectableControl)sender).Entity;

            switch (e.Button)
            {
                case MouseButtons.None:
                    break;
                case MouseButtons.Left:
                    if (AllowSelection)
                    {
                        if (AllowMultiSelect)
                        {
                            // Multi-select toggles the entity, and single-select replaces the
                            // whole selection with it. The list is changed in place without the
                            // setter, so arrangeItems is called here to repaint.
                            if (SelectedItems.Contains(item))
                            {
                                SelectedItems.Remove(item);
                            }
                            else
                            {
                                SelectedItems.Add(item);
                            }
                        }
                        else
                        {
                            SelectedItems.Clear();
                            SelectedItems.Add(item);
                        }
                        arrangeItems();
                    }

                    // ItemLeftClick is raised for every left press, whether or not selection is
                    // allowed.
                    onItemLeftClick(item);

                    break;
                case MouseButtons.Right:
                    // A right press raises ItemRightClick without changing the selection; other
                    // buttons are ignored.
                    onItemRightClick(item);
                    break;
                case MouseButtons.Middle:
                    break;
                case MouseButtons.XButton1:
                    break;
                default:
                    break;
            }
        }
        private void ItemButton_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // This handler only raises ItemDoubleClick and does not change the selection.
            TEntity item = ((TSelectableControl)sender).Entity;

            onItemDoubleClick(item);
        }

        private void btnPreviousPageVertical_Click(object sender, EventArgs e)
        {
            showPreviousPage();
        }
        private void btnPreviousPageHorizontal_Click(object sender, EventArgs e)
        {
            showPreviousPage();
        }
        private void btnNextPageHorizontal_Click(object sender, EventArgs e)
        {
            showNextPage();
        }
        private void btnNextPageVertical_Click(object sender, EventArgs e)
        {
            showNextPage();
        }

        #endregion

        #region Customized Events

        private void onItemLeftClick(TEntity item)
        {
            // Each raiser skips the event when no handler is attached.
            if (ItemLeftClick != null)
            {
                ItemLeftClick(this, new TouchScreenItemSelectorEventArgs<TEntity>(item));
            }
        }
        private void onItemRightClick(TEntity item)
        {
            if (ItemRightClick != null)
            {
                ItemRightClick(this, new TouchScreenItemSelectorEventArgs<TEntity>(item));
            }
        }
        private void onItemDoubleClick(TEntity item)
        {
            if (ItemDoubleClick != null)
            {
                ItemDoubleClick(this, new TouchScreenItemSelectorEventArgs<TEntity>(item));
            }
        }

        #endregion
    }
}
