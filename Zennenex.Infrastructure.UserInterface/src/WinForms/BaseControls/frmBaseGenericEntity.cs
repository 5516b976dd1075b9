using System;

namespace Zennenex.Infrastructure.UserInterface.WinForms.BaseControls
{
    /// <summary>
    /// Dialog that adds or edits one TEntity through an IEntityFormHandler; TService is the
    /// service the derived form saves with
    /// </summary>
    public class frmBaseGenericEntity<TEntity, TService> : frmBaseDialog, IDialogFormHandler
        where TEntity : class
    {
        private IEntityFormHandler _handler;

        public TEntity Entity { get; set; }

        /// <summary>
        /// True when an existing entity is edited, false when a new one is added
        /// </summary>
        public bool IsEditting { get; set; }

        protected void setHandler(IEntityFormHandler handler)
        {
            _handler = handler;
            base.setHandler(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            if (_handler != null && !_handler.AllowResize)
                FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            base.OnLoad(e);
            if (_handler != null && _handler.FirstFocusedControl != null)
                ActiveControl = _handler.FirstFocusedControl;
        }

        #region IDialogFormHandler Members

        void IDialogFormHandler.LoadInitialData()
        {
            _handler.LoadInitialData();
        }

        void IDialogFormHandler.ShowData()
        {
            _handler.ShowData();
        }

        void IDialogFormHandler.SetControlsState()
        {
            _handler.SetControlsState();
        }

        bool IDialogFormHandler.SaveData()
        {
            _handler.SaveData();
            _handler.PostSave();
            return true;
        }

        ValidationResult IDialogFormHandler.ValidateInput()
        {
            return _handler.ValidateInput();
        }

        #endregion
    }
}
