/*
 * Shows items as a paged grid of buttons for touch input. One page holds RowCount times
 * ColumnCount buttons. arrangeItems fills them from the current page of Items, takes button text
 * from the handler's DisplaySelector, keeps each item in the button's Tag and paints selected
 * ones. Nothing is laid out until the Load event sets _isLoaded and calls RefreshControls, which
 * rebuilds the grid and returns to page zero; setters before that only store values. Left presses
 * update SelectedItems when AllowSelection is on and raise ItemLeftClick; right presses raise
 * ItemRightClick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Zennenex.Infrastructure.UserInterface.WinForms.BaseControls
{
    public partial class ucBaseGenericSimpleTouchScreenItemSelector<TEntity> : ucBaseUserControl where TEntity : class
    {
        /// <summary>
        /// When null, arrangeItems hides every item button and all page arrows.
        /// </summary>
        private List<TEntity> _items;
        /// <summary>
        /// Kept non-null: the setter replaces a null value with an empty list.
        /// </summary>
        private List<TEntity> _selectedItems;
        /// <summary>
        /// Grid size; once the control is loaded, both this and the column count must be at least 1
        /// or RefreshControls throws.
        /// </summary>
        private int _rowCount = 1;
        private int _columnCount = 1;

        private ISimpleTouchScreenItemSelectorHandler<TEntity> _handler;
        /// <summary>
        /// Zero-based page index; the item on button i is Items[_currentPage * _itemsPerPage + i].
        /// </summary>
        private int _currentPage;
        /// <summary>
        /// Both grid setters keep this equal to RowCount * ColumnCount; for example, 2 rows by 3
        /// columns gives 6 items per page.
        /// </summary>
        private int _itemsPerPage = 1;
        /// <summary>
        /// One button per grid cell, stored in the order createButtonList adds them; index i shows
        /// the i-th item of the current page.
        /// </summary>
        private List<Button> _buttons;
        /// <summary>
        /// Set by the Load handler. Until then, RefreshControls returns at once and the Items and
        /// SelectedItems setters skip drawing.
        /// </summary>
        private Boolean _isLoaded = false;

        public event EventHandler<TouchScreenItemSelectorEventArgs<TEntity>> ItemLeftClick;

        public event EventHandler<TouchScreenItemSelectorEventArgs<TEntity>> ItemRightClick;

        /// <summary>
        /// When false, left presses only raise ItemLeftClick and arrangeItems leaves button colours
        /// as they are.
        /// </summary>
        public Boolean AllowSelection { get; set; }
        /// <summary>
        /// With selection on, a left press toggles the item in and out of the selection instead of
        /// replacing it.
        /// </summary>
        public Boolean AllowMultiSelect { get; set; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<TEntity> Items
        {
            get { return _items; }
            set
            {
                _items = value;

                // New items always start on the first page with an empty selection.
                _currentPage = 0;

                SelectedItems = new List<TEntity>();

                // Before Load this only stores the list; the first draw happens in
                // RefreshControls.
                if (_isLoaded)
                    arrangeItems();
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<TEntity> SelectedItems
        {
            get
            {
                return _selectedItems;
            }
            set
            {
                // Null becomes an empty list, so other members can call Contains, Add and Clear
                // without checks.
                if (value == null)
                {
                    _selectedItems = new List<TEntity>();
                }
                else
                {
                    // The caller's list is stored by reference, so later changes through either
                    // reference change the selection.
                    _selectedItems = value;
                }

                if (_isLoaded)
                    arrangeItems();
            }
        }

        public int RowCount
        {
            get { return _rowCount; }
            set
            {
                _rowCount = value;
                // Recomputed from the new row count; RefreshControls then rebuilds the grid, or
                // does nothing before Load.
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
        /// Horizontal uses the side arrows and fills buttons column by column; vertical uses the
        /// top and bottom arrows and fills row by row. Setting it does not relayout by itself;
        /// RefreshControls has to run afterwards.
        /// </summary>
        public Orientation Orientation { get; set; }

        /// <summary>
        /// Shown as the group box caption.
        /// </summary>
        public String Title
        {
            get
            {
                return grpContainer.Text;
            }
            set
            {
                grpContainer.Text = value;
            }
        }

        public ucBaseGenericSimpleTouchScreenItemSelector()
        {
            InitializeComponent();
            // The default handler uses each item's ToString() as button text; SetHandler can
            // replace it.
            SetHandler(new GeneralTouchScreenItemSelectorHandler<TEntity>(e =>
            {
                return e.ToString();
            }));
            Orientation = Orientation.Horizontal;
            btnNextPageHorizontal.BackgroundImage = Zennenex.Infrastructure.UserInterface.WinForms.Properties.Resources.buttonBackground_;
            btnNextPageVertical.BackgroundImage = Zennenex.Infrastructure.UserInterface.WinForms.Properties.Resources.buttonBackground_;
            btnPreviousPageHorizontal.BackgroundImage = Zennenex.Infrastructure.UserInterface.WinForms.Properties.Resources.buttonBackground_;
            btnPreviousPageVertical.BackgroundImage = Zennenex.Infrastructure.UserInterface.WinForms.Properties.Resources.buttonBackground_;

            // Empty until RefreshControls calls createButtonList on Load.
            _buttons = new List<Button>();

            // Goes through the setter; since the control is not loaded yet, this only stores an
            // empty list.
            SelectedItems = new List<TEntity>();
        }

        public void RefreshControls()
        {
            // Before Load the layout is not built, so property setters that call this have no
            // effect.
            if (!_isLoaded)
                return;

            if(RowCount<1)
                throw new Exception("Invalid Property: RowCount must be greater than 0.");
            if (ColumnCount < 1)
                throw new Exception("Invalid Property: ColumnCount must be greater than 0.");

            // Horizontal collapses the top and bottom rows to zero height and gives the side
            // columns 45 pixels for the arrows; vertical does the reverse.
            if (Orientation == System.Windows.Forms.Orientation.Horizontal)
            {
                tblContainer.RowStyles[0].Height = 0.0f;
                tblContainer.RowStyles[2].Height = 0.0f;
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
                tblContainer.ColumnStyles[0].Width = 0.0f;
                tblContainer.ColumnStyles[2].Width = 0.0f;

                btnNextPageVertical.Visible = true;
                btnNextPageHorizontal.Visible = false;

                btnPreviousPageVertical.Visible = true;
                btnPreviousPageHorizontal.Visible = false;
            }

            // Rebuilds equal percentage rows and columns; for example, RowCount 4 gives four rows
            // of 25 percent each.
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

            // Recreates the buttons for the new grid and returns to the first page before drawing.
            createButtonList();
            _currentPage = 0;
            arrangeItems();
        }

        /// <summary>
        /// Simulates a left press on a button, so index is a position on the current page, not in
        /// Items. With no items it clears the selection and throws NoItemToSelectException.
        /// </summary>
        public void SelectIndex(Int32 index)
        {
            if (Items.Count == 0)
            {
                SelectedItems.Clear();
                throw new NoItemToSelectException();
            }

            ItemButton_Click(_buttons[index], new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }

        /// <summary>
        /// Replaces the selection with the single item when Items contains it and returns true,
        /// raising ItemLeftClick only if raiseEvent is set. A null or absent item clears the
        /// selection and returns false. The page is not changed.
        /// </summary>
        public Boolean SelectItem(TEntity item, Boolean raiseEvent)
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
                    onItemLeftClick(item);

                return true;
            }

            SelectedItems = new List<TEntity>();
            return false;
        }

        /// <summary>
        /// Takes effect on the next arrangeItems call, which throws if no handler is set.
        /// </summary>
        public void SetHandler(ISimpleTouchScreenItemSelectorHandler<TEntity> handler)
        {
            _handler = handler;
        }

        private void arrangeItems()
        {
            if (_handler == null)
                throw new Exception("The handler is not specified for this selector. Use setHandler method to set the handler.");

            // With no item source, every button is hidden, including the page arrows.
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

            // For example, page 2 with 6 per page shows items 12 to 17. Buttons past the end of
            // Items get empty text and are hidden.
            for (int i = 0; i < _itemsPerPage; i++)
            {
                int itemIndex = _currentPage * _itemsPerPage + i;

                _buttons[i].Text = itemIndex < _items.Count ? _handler.DisplaySelector(_items[itemIndex]) : "";
                // Tag is set only for buttons that have an item; ItemButton_Click reads the item
                // back from it.
                if (itemIndex < _items.Count)
                    _buttons[i].Tag = _items[itemIndex];

                _buttons[i].Visible = itemIndex < _items.Count;

                // Selected items get the selected background and white text, and the others get
                // the normal background and black text.
                if (_buttons[i].Visible && AllowSelection)
                {
                    if (SelectedItems.Contains(_items[itemIndex]))
                    {
                        _buttons[i].BackgroundImage = Zennenex.Infrastructure.UserInterface.WinForms.Properties.Resources.buttonBackgroundSelected_;
                        _buttons[i].ForeColor = System.Drawing.Color.White;
                    }
                    else
                    {
                        _buttons[i].BackgroundImage = Zennenex.Infrastructure.UserInterface.WinForms.Properties.Resources.buttonBackground_;
                        _buttons[i].ForeColor = System.Drawing.Color.Black;
                    }
                }
            }

            // Overrides the arrow visibility set by RefreshControls: arrows appear only when items
            // do not fit on one page, and only the pair matching the orientation.
            btnNextPageHorizontal.Visible = _items.Count > _itemsPerPage & Orientation == Orientation.Horizontal;
            btnNextPageVertical.Visible = _items.Count > _itemsPerPage & Orientation == Orientation.Vertical;

            btnPreviousPageHorizontal.Visible = _items.Count > _itemsPerPage & Orientation == Orientation.Horizontal;
            btnPreviousPageVertical.Visible = _items.Count > _itemsPerPage & Orientation == Orientation.Vertical;

            // For example, with 7 items and 6 per page, page 0 gives 6 < 7 so Next is enabled;
            // page 1 gives 12 < 7 so Next is disabled.
            btnNextPageHorizontal.Enabled = (_currentPage + 1) * _itemsPerPage < _items.Count;
            btnNextPageVertical.Enabled = (_currentPage + 1) * _itemsPerPage < _items.Count;

            btnPreviousPageHorizontal.Enabled = _currentPage > 0;
            btnPreviousPageVertical.Enabled = _currentPage > 0;
        }

        private void showNextPage()
        {
            _currentPage++;
            arrangeItems();

            // In single-select mode, turning the page also selects the first button of the new
            // page and raises ItemLeftClick for it.
            if (AllowSelection && !AllowMultiSelect)
                ItemButton_Click(_buttons[0], new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }

        private void showPreviousPage()
        {
            _currentPage--;
            arrangeItems();

            if (AllowSelection && !AllowMultiSelect)
                ItemButton_Click(_buttons[0], new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }

        /// <summary>
        /// Adds buttons in the order arrangeItems fills them. For a 2 by 2 grid, horizontal gives
        /// column 0 row 0, column 0 row 1, column 1 row 0, column 1 row 1, while vertical goes row
        /// by row.
        /// </summary>
        private void createButtonList()
        {
            mainContainer.Controls.Clear();
            _buttons.Clear();

            if (Orientation == Orientation.Vertical)
            {
                for (int rowIndex = 0; rowIndex < RowCount; rowIndex++)
                {
                    for (int colIndex = 0; colIndex < ColumnCount; colIndex++)
                    {
                        Button button = createNewButton();
                        mainContainer.Controls.Add(button, colIndex, rowIndex);
                        _buttons.Add(button);
                    }
                }
            }
            else
            {
                for (int colIndex = 0; colIndex < ColumnCount; colIndex++)
                {
                    for (int rowIndex = 0; rowIndex < RowCount; rowIndex++)
                    {
                        Button button = createNewButton();
                        mainContainer.Controls.Add(button, colIndex, rowIndex);
                        _buttons.Add(button);
                    }
                }
            }
        }

        private Button createNewButton()
        {
            Button button = new Button()
            {
                Dock = DockStyle.Fill,
                BackgroundImage = UserInterface.WinForms.Properties.Resources.buttonBackground_,
                BackgroundImageLayout = ImageLayout.Stretch,
                UseVisualStyleBackColor = false,
                FlatStyle = FlatStyle.Flat,
                ForeColor = System.Drawing.Color.Black
            };
            // MouseDown fires for every mouse button, so ItemButton_Click can tell left presses
            // from right presses.
            button.MouseDown += new MouseEventHandler(ItemButton_Click);
            return button;
        }

        private void ucBaseGenericTouchScreenItemSelector_Load(object sender, EventArgs e)
        {
            // Must be set before RefreshControls, which returns early while it is false.
            _isLoaded = true;

            RefreshControls();
        }

        private void ItemButton_Click(object sender, MouseEventArgs e)
        {
            // The item stored in Tag by arrangeItems.
            TEntity item = (TEntity)(sender as Button).Tag;

            switch (e.Button)
            {
                case MouseButtons.None:
                case MouseButtons.Middle:
                case MouseButtons.XButton1:
                    break;
                case MouseButtons.Left:
                    // Without AllowSelection the selection is untouched, but ItemLeftClick is
                    // still raised below.
                    if (AllowSelection)
                    {
                        if (AllowMultiSelect)
                        {
                            if (SelectedItems.Contains(item))
                                SelectedItems.Remove(item);
                            else
                                SelectedItems.Add(item);
                        }
                        else
                        {
                            // Single-select replaces the whole selection with the pressed item.
                            SelectedItems.Clear();
                            SelectedItems.Add(item);
                        }

                        // Redraws so the selection colours match the new selection.
                        arrangeItems();
                    }

                    onItemLeftClick(item);
                    break;
                case MouseButtons.Right:
                    onItemRightClick(item);
                    break;
                default:
                    break;
            }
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

        private void onItemLeftClick(TEntity item)
        {
            // Raised only when there is at least one subscriber.
            if (ItemLeftClick != null)
                ItemLeftClick(this, new TouchScreenItemSelectorEventArgs<TEntity>(item));
        }

        private void onItemRightClick(TEntity item)
        {
            if (ItemRightClick != null)
                ItemRightClick(this, new TouchScreenItemSelectorEventArgs<TEntity>(item));
        }
    }
}
