/*
 * Holds per-cell data in four plain classes for painting and for the before, after and failed
 * stages of a commit, and each class carries the same trio of current row, integer position and a
 * value. CellPaintEventArgs adds three colors and selection and parent-row flags.
 * BeforeCommitEventArgs pairs the current value with a proposed one and a Cancel flag.
 * AfterCommitEventArgs keeps a previous value instead of a current one. CommitFailedEventArgs adds
 * an Exception and a Retry flag. Constructors store their arguments as given, and only the colors,
 * the proposed values and the Cancel and Retry flags have setters.
 */
using System;
using System.Drawing;

namespace Tortevio.ColumnStyles
{
    public class CellPaintEventArgs
    {
        private Color cellBackColor;
        private Color controlBackColor;
        private Color controlForeColor;
        private object currentRow;
        private object currentValue;
        private bool isParentRow;
        private bool isSelected;
        private int position;

        /// <summary>
        /// This is the full form. The seven-argument overload below does the same work but fixes
        /// isParentRow to false.
        /// </summary>
        public CellPaintEventArgs(object currentRow, object currentValue, int position, Color cellBackColor, Color controlForeColor, Color controlBackColor, bool isSelected, bool isParentRow)
        {
            this.currentRow = currentRow;
            this.currentValue = currentValue;
            this.position = position;
            this.cellBackColor = cellBackColor;
            this.controlForeColor = controlForeColor;
            this.controlBackColor = controlBackColor;
            this.isSelected = isSelected;
            this.isParentRow = isParentRow;
        }

        /// <summary>
        /// Leaves IsParentRow false, so a caller that passes no parent-row flag always gets the
        /// ordinary-row case.
        /// </summary>
        public CellPaintEventArgs(object currentRow, object currentValue, int position, Color cellBackColor, Color controlForeColor, Color controlBackColor, bool isSelected)
        {
            this.currentRow = currentRow;
            this.currentValue = currentValue;
            this.position = position;
            this.cellBackColor = cellBackColor;
            this.controlForeColor = controlForeColor;
            this.controlBackColor = controlBackColor;
            this.isSelected = isSelected;
            this.isParentRow = false;
        }

        /// <summary>
        /// The three color properties are the only settable members of CellPaintEventArgs. The row,
        /// the value, the position and both flags stay as the constructor received them.
        /// </summary>
        public Color CellBackColor
        {
            get
            {
                return this.cellBackColor;
            }
            set
            {
                this.cellBackColor = value;
            }
        }

        public Color ControlBackColor
        {
            get
            {
                return this.controlBackColor;
            }
            set
            {
                this.controlBackColor = value;
            }
        }

        public Color ControlForeColor
        {
            get
            {
                return this.controlForeColor;
            }
            set
            {
                this.controlForeColor = value;
            }
        }

        public object CurrentRow
        {
            get
            {
                return this.currentRow;
            }
        }

        public object CurrentValue
        {
            get
            {
                return this.currentValue;
            }
        }

        /// <summary>
        /// IsParentRow is read-only and can only be true when the eight-argument constructor was
        /// used with isParentRow set to true.
        /// </summary>
        public bool IsParentRow
        {
            get
            {
                return this.isParentRow;
            }
        }

        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
        }

        public int Position
        {
            get
            {
                return this.position;
            }
        }
    }

    /// <summary>
    /// Carries both the value now in the cell and the value offered to replace it, so a receiver
    /// can compare the two before deciding on Cancel.
    /// </summary>
    public class BeforeCommitEventArgs
    {
        private bool cancel;
        private object currentRow;
        private object currentValue;
        private int position;
        private object proposedValue;

        public BeforeCommitEventArgs(object currentRow, object currentValue, object proposedValue, int position)
        {
            // Cancel starts false and changes only if a receiver assigns it through the setter.
            this.cancel = false;
            this.currentRow = currentRow;
            this.currentValue = currentValue;
            this.proposedValue = proposedValue;
            this.position = position;
        }

        public bool Cancel
        {
            get
            {
                return this.cancel;
            }
            set
            {
                this.cancel = value;
            }
        }

        public object CurrentRow
        {
            get
            {
                return this.currentRow;
            }
        }

        public object CurrentValue
        {
            get
            {
                return this.currentValue;
            }
        }

        public int Position
        {
            get
            {
                return this.position;
            }
        }

        /// <summary>
        /// ProposedValue has a setter, so a receiver may swap in a different proposed value, while
        /// CurrentValue stays as given.
        /// </summary>
        public object ProposedValue
        {
            get
            {
                return this.proposedValue;
            }
            set
            {
                this.proposedValue = value;
            }
        }
    }

    /// <summary>
    /// Keeps only the row, the position and previousValue; none of its properties have setters, so
    /// all three are fixed at construction.
    /// </summary>
    public class AfterCommitEventArgs
    {
        private object currentRow;
        private int position;
        private object previousValue;

        public AfterCommitEventArgs(object currentRow, object previousValue, int position)
        {
            this.currentRow = currentRow;
            this.previousValue = previousValue;
            this.position = position;
        }

        public object CurrentRow
        {
            get
            {
                return this.currentRow;
            }
        }

        public int Position
        {
            get
            {
                return this.position;
            }
        }

        public object PreviousValue
        {
            get
            {
                return this.previousValue;
            }
        }
    }

    /// <summary>
    /// Combines the data of BeforeCommitEventArgs with the Exception passed in, replacing the
    /// Cancel flag with a Retry flag.
    /// </summary>
    public class CommitFailedEventArgs
    {
        private object currentRow;
        private object currentValue;
        private Exception exception;
        private int position;
        private object proposedValue;
        private bool retry;

        public CommitFailedEventArgs(object currentRow, object currentValue, object proposedValue, Exception exception, int position)
        {
            // Retry starts false. It and ProposedValue are the only writable members, so a
            // receiver can set a different proposed value and raise the flag on the same object.
            this.retry = false;
            this.currentRow = currentRow;
            this.currentValue = currentValue;
            this.proposedValue = proposedValue;
            this.exception = exception;
            this.position = position;
        }

        public object CurrentRow
        {
            get
            {
                return this.currentRow;
            }
        }

        public object CurrentValue
        {
            get
            {
                return this.currentValue;
            }
        }

        /// <summary>
        /// Returns the exception exactly as passed to the constructor, including null if the caller
        /// passed null. It has no setter.
        /// </summary>
        public Exception Exception
        {
            get
            {
                return this.exception;
            }
        }

        public int Position
        {
            get
            {
                return this.position;
            }
        }

        public object ProposedValue
        {
            get
            {
                return this.proposedValue;
            }
            set
            {
                this.proposedValue = value;
            }
        }

        /// <summary>
        /// Retry holds whatever a receiver last assigned; if no receiver assigns it, it stays false
        /// from construction.
        /// </summary>
        public bool Retry
        {
            get
            {
                return this.retry;
            }
            set
            {
                this.retry = value;
            }
        }
    }
}
