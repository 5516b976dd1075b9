using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Zennenex.Infrastructure.UserInterface.WinForms.BaseControls
{
    /// <summary>
    /// Combo box of TEntity items; the handler gives the items, their text and their key
    /// </summary>
    public class ucBaseGenericComboBoxItemSelector<TEntity> : ucBaseUserControl
        where TEntity : class
    {
        private IComboBoxItemSelectorHandler<TEntity> _handler;
        protected ComboBox cmbItems;

        public ucBaseGenericComboBoxItemSelector()
        {
            // DropDownList blocks typed text, so SelectedItem is null or one of the loaded pairs.
            cmbItems = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
            Controls.Add(cmbItems);
            Height = cmbItems.Height;
        }

        protected void setHandler(IComboBoxItemSelectorHandler<TEntity> handler)
        {
            _handler = handler;
        }

        /// <summary>
        /// Fills the combo box with the handler's items
        /// </summary>
        public void LoadItems()
        {
            // Needs a handler. OnLoad calls this only when one is set.
            var items = _handler.GetItems().ToList();
            cmbItems.DisplayMember = "Value";
            // Each entry pairs the entity with its text. DisplayMember shows Value, and
            // SelectedItem reads back Key.
            cmbItems.DataSource = items.Select(i => new KeyValuePair<TEntity, String>(i, _handler.DisplaySelector(i))).ToList();
        }

        public TEntity SelectedItem
        {
            get { return cmbItems.SelectedItem == null ? null : ((KeyValuePair<TEntity, String>)cmbItems.SelectedItem).Key; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Not loaded at design time.
            if (_handler != null && !DesignMode)
                LoadItems();
        }
    }
}
