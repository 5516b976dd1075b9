using System;
using System.Windows.Forms;

namespace Zennenex.Infrastructure.UserInterface.WinForms.BaseControls
{
    /// <summary>
    /// Window holding the add/edit/delete list of TEntity (ucBaseGenericEntityManagement); it loads
    /// the list when shown.
    /// </summary>
    public class frmBaseGenericEntityList<TEntity, TService, TList, TForm> : Form
        where TEntity : class, IEquatable<TEntity>, new()
        where TList : ucBaseGenericEntityList<TEntity>, new()
        where TForm : frmBaseGenericEntity<TEntity, TService>, new()
    {
        /// <summary>
        /// Fills the form. Its list stays empty until OnLoad calls Initialize.
        /// </summary>
        protected ucBaseGenericEntityManagement<TEntity, TService, TList, TForm> Management;

        public frmBaseGenericEntityList()
        {
            Management = new ucBaseGenericEntityManagement<TEntity, TService, TList, TForm> { Dock = DockStyle.Fill };
            Controls.Add(Management);
            RightToLeft = RightToLeft.Yes;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Runs after the base load, so the service is first queried when the form is shown,
            // not when it is constructed.
            base.OnLoad(e);
            Management.Initialize();
        }
    }
}
