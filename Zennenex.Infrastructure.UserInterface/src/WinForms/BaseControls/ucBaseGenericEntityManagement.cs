/*
 * Builds a management control in code: a read-only list docked to fill, with three buttons in a
 * panel beneath it. Each button is routed to Add, Edit or Delete, and a double-click on a list
 * item is also routed to Edit. Initialize must be called to fill the list. Initialize and each
 * action check the optional handler's permissions, and a saved form or a confirmed delete reloads
 * the list by calling Initialize again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;

namespace Zennenex.Infrastructure.UserInterface.WinForms.BaseControls
{
    /// <summary>
    /// List of TEntity with add, edit and delete: TList shows the items, TForm adds or edits one,
    /// TService loads and deletes them. The handler, when set, gives the view and edit permissions.
    /// </summary>
    public class ucBaseGenericEntityManagement<TEntity, TService, TList, TForm> : ucBaseUserControl, IGenericEntityManagement
        where TEntity : class, IEquatable<TEntity>, new()
        where TList : ucBaseGenericEntityList<TEntity>, new()
        where TForm : frmBaseGenericEntity<TEntity, TService>, new()
    {
        /// <summary>
        /// Optional; while it is null, viewing and editing are both allowed.
        /// </summary>
        private IEntityManagementControlHandler _handler;

        protected TList List;
        protected Button btnAdd;
        protected Button btnEdit;
        protected Button btnDelete;

        public bool IsEditting { get; set; }

        public ucBaseGenericEntityManagement()
        {
            List = new TList { Dock = DockStyle.Fill, ReadOnly = true };
            var pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40 };
            btnAdd = new Button { Text = "اضافه", Name = "btnAdd" };
            btnEdit = new Button { Text = "ویرایش", Name = "btnEdit" };
            btnDelete = new Button { Text = "حذف", Name = "btnDelete" };
            btnAdd.Click += (s, e) => Add();
            btnEdit.Click += (s, e) => Edit();
            btnDelete.Click += (s, e) => Delete();
            List.ItemDoubleClicked += (s, e) => Edit();
            pnlButtons.Controls.AddRange(new Control[] { btnAdd, btnEdit, btnDelete });
            Controls.Add(List);
            Controls.Add(pnlButtons);
        }

        protected void setHandler(IEntityManagementControlHandler handler)
        {
            _handler = handler;
        }

        protected TService Service
        {
            // Looked up through Controller again on every access rather than stored.
            get { return Controller.GetService<TService>(); }
        }

        /// <summary>
        /// Loads the items shown in the list; by default every entity of the service
        /// </summary>
        protected virtual List<TEntity> getData()
        {
            // Requires TService to implement IEntityService<TEntity>; otherwise the cast throws.
            // Subclasses can override this to narrow the list.
            return ((IEntityService<TEntity>)Service).GetAll();
        }

        private bool canEdit
        {
            // Editing needs both HasEditPermission and UserCanEditItems; with no handler it is
            // always allowed.
            get { return _handler == null || (_handler.HasEditPermission && _handler.UserCanEditItems); }
        }

        public void Initialize()
        {
            bool canView = _handler == null || _handler.HasViewPermission;
            // Without view permission the list gets an empty collection, and canView also disables
            // all three buttons below.
            List.Items = new ObservableCollection<TEntity>(canView ? getData() : new List<TEntity>());
            btnAdd.Enabled = btnEdit.Enabled = btnDelete.Enabled = canView && canEdit;
        }

        public void Add()
        {
            if (!canEdit)
                return;
            // Opens the form on a new TEntity from the parameterless constructor, with isEditting
            // false.
            showForm(new TEntity(), false);
        }

        public void Edit()
        {
            if (!canEdit || List.SelectedItem == null)
                return;
            // Passes the selected instance itself to the form with isEditting true; nothing
            // happens when no row is selected.
            showForm(List.SelectedItem, true);
        }

        public void Delete()
        {
            TEntity entity = List.SelectedItem;
            if (!canEdit || entity == null)
                return;
            // Any answer other than Yes leaves the entity untouched.
            if (MessageBox.Show("آیا از حذف اطمینان دارید؟", "Zennenex POS", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            ((IEntityService<TEntity>)Service).Delete(entity);
            // Reloads the list so the deleted entity disappears.
            Initialize();
        }

        private void showForm(TEntity entity, bool isEditting)
        {
            // The form is disposed when the dialog closes. The list reloads only on
            // DialogResult.OK, so a cancelled dialog leaves the list unchanged.
            using (var frm = new TForm { Entity = entity, IsEditting = isEditting })
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                    Initialize();
            }
        }
    }
}
