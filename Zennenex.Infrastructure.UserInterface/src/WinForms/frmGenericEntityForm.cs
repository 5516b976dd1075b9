using System;
using System.Windows.Forms;

namespace Zennenex.Infrastructure.UserInterface.WinForms
{
    /// <summary>
    /// Generic form to show entities of type T on screen in a form view.
    /// Each entity is required to overwrite shared methods to present their own implementation on form.
    /// </summary>
    /// <typeparam name="TEntity">Type of the entity this form will display</typeparam>
    public abstract partial class frmGenericEntityForm<TEntity> : Form
    {
        /// <summary>
        /// Reference to entity this form will display
        /// </summary>
        protected TEntity _entity;

        /// <summary>
        /// Gets/Sets the entity this form currently holds
        /// </summary>
        public virtual TEntity Entity
        {
            get
            {
                return _entity;
            }
            set
            {
                _entity = value;
                // Every assignment redraws the form at once. ShowData must therefore cope with any
                // value set here, including null for reference types.
                ShowData();
            }
        }

        /// <summary>
        /// Should be overridden to specify whether the form should be closed after saving or not
        /// </summary>
        protected abstract bool CloseAfterSave
        {
            get;
        }

        /// <summary>
        /// Creates a form to show an entity
        /// </summary>
        public frmGenericEntityForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Should Present information on the screen using Entity data member
        /// </summary>
        protected abstract void ShowData();

        /// <summary>
        /// Should return whether the entered form data if valid or not
        /// </summary>
        protected abstract ValidationResult ValidateInput();

        /// <summary>
        /// Should save the entity
        /// </summary>
        protected abstract void SaveData();

        /// <summary>
        /// Saves the entity on the form
        /// </summary>
        /// <returns>Whether the entity has been successfully saved or not</returns>
        protected virtual bool AcceptInput()
        {
            // Validation always runs before SaveData. On failure nothing is saved, the form stays
            // open, and ValidationError is shown as the message text.
            ValidationResult validationResult = this.ValidateInput();

            //if input is valid save data
            if (validationResult.IsValid)
            {
                SaveData();

                // Setting DialogResult closes a modal form. When CloseAfterSave is false, the form
                // stays open after saving so the user can keep working with it.
                if (CloseAfterSave)
                    this.DialogResult = DialogResult.OK;

                return true;
            }
            else
            {
                MessageBox.Show(validationResult.ValidationError, "Zennenex POS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Cancels the entity on the form in order to enable further interactions with the form
        /// </summary>
        protected virtual void RejectInput()
        {
            // Closes a modal form with Cancel; btnCancel also carries DialogResult.Cancel from the
            // designer.
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The result is ignored; a failed save only leaves the form open with the message
            // shown.
            AcceptInput();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            RejectInput();
        }
    }
}
