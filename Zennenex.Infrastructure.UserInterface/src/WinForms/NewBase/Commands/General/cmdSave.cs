/*
 * A generic command for entity forms that is shown, enabled and visible only on forms, comes at
 * order 0 there and -1 on lists, and requires an entity. ExecuteInternal and ValidateExecute each
 * return a new result object without reading Entity or doing any other work.
 */
using System;
using System.Windows.Forms;

namespace Zennenex.Infrastructure.UserInterface.WinForms.NewBase.Commands.General
{
    public class cmdSave<TEntity> : EntityBaseCommand<TEntity>
        where TEntity : class, IEquatable<TEntity>, new()
    {
        public override string DisplayName
        {
            get { return "ذخیره"; }
        }

        public override bool EnableOnForm
        {
            get { return true; }
        }

        public override bool EnableOnList
        {
            get { return false; }
        }

        /// <summary>
        /// This is an auto-property that keeps whatever entity the caller assigns, while the other
        /// members return fixed values.
        /// </summary>
        public override TEntity Entity { get; set; }

        public override string Name
        {
            get { return "Save"; }
        }

        /// <summary>
        /// The literal 00 is simply zero, which puts this command at order 0 on the form.
        /// </summary>
        public override int OrderOnForm
        {
            get { return 00; }
        }

        public override int OrderOnList
        {
            get { return -1; }
        }

        public override bool RequireEntity
        {
            get { return true; }
        }

        public override bool ShowOnForm
        {
            get { return true; }
        }

        public override bool ShowOnList
        {
            get { return false; }
        }

        public override bool VisibleOnForm
        {
            get { return true; }
        }

        public override bool VisibleOnList
        {
            get { return false; }
        }

        public override CommandExecutionResult ExecuteInternal()
        {
            return new CommandExecutionResult();
        }

        public override CommandExecutionValidationResult ValidateExecute()
        {
            return new CommandExecutionValidationResult();
        }
    }
}
