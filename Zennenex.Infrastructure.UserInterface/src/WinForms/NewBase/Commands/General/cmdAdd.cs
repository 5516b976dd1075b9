/*
 * A generic command for entity lists that builds a new entity with its default constructor and
 * opens it in an entity form as a modal dialog. Its flags show, enable and make it visible on
 * lists only, with order 1 there and -1 on forms, and it needs no selected entity. ValidateExecute
 * returns a new validation result and checks nothing.
 */
using System;
using System.Windows.Forms;

namespace Zennenex.Infrastructure.UserInterface.WinForms.NewBase.Commands.General
{
    public class cmdAdd<TEntity> : EntityBaseCommand<TEntity>
        where TEntity : class, IEquatable<TEntity>, new()
    {
        public override string DisplayName
        {
            get { return "اضافه عمومی"; }
        }

        public override bool EnableOnForm
        {
            get { return false; }
        }

        public override bool EnableOnList
        {
            get { return true; }
        }

        public override TEntity Entity
        {
            get;
            set;
        }

        public override string Name
        {
            get { return "Add"; }
        }

        public override int OrderOnForm
        {
            get { return -1; }
        }

        public override int OrderOnList
        {
            get { return 1; }
        }

        public override bool RequireEntity
        {
            get { return false; }
        }

        public override bool ShowOnForm
        {
            get { return false; }
        }

        public override bool ShowOnList
        {
            get { return true; }
        }

        public override bool VisibleOnForm
        {
            get { return false; }
        }

        public override bool VisibleOnList
        {
            get { return true; }
        }

        public override CommandExecutionResult ExecuteInternal()
        {
            // The new() constraint on TEntity allows this parameterless creation, and the Entity
            // property is never read here, which matches RequireEntity returning false.
            var entity = new TEntity();

            var frm = new frmEntity();
            frm.LoadEntity<TEntity>(entity);
            // ShowDialog blocks until the form closes, so the result is returned only after the
            // user is done with the form.
            frm.ShowDialog();
            return new CommandExecutionResult();
        }

        public override CommandExecutionValidationResult ValidateExecute()
        {
            return new CommandExecutionValidationResult();
        }
    }
}
