/*
 * Carries the state of one cell: the row object, the cell value and an integer position, all fixed
 * when the object is built, plus a read-only flag and two control colors. The flag and the colors
 * can be overwritten later through their setters.
 */
using System.Drawing;


namespace Tortevio.ColumnStyles
{	
    public class CellEditEventArgs
    {

        // Member fields
        private Color controlBackColor;
        private Color controlForeColor;
        private object currentRow;
        private object currentValue;
        private int position;
        private bool readOnly;

        /// <summary>
        /// This shorter form leaves controlForeColor and controlBackColor at the default Color
        /// value, so ControlForeColor and ControlBackColor return that default until a setter
        /// assigns a color.
        /// </summary>
        public CellEditEventArgs(object currentRow, object currentValue, int position, bool readOnly)
        {
            this.currentRow = currentRow;
            this.currentValue = currentValue;
            this.position = position;
            this.readOnly = readOnly;
        }

        /// <summary>
        /// Stores the same four values as the shorter constructor plus both colors. The arguments
        /// come fore color first, then back color, the reverse of the order of the ControlBackColor
        /// and ControlForeColor properties below.
        /// </summary>
        public CellEditEventArgs(object currentRow, object currentValue, int position, bool readOnly, Color controlForeColor, Color controlBackColor)
        {
            this.currentRow = currentRow;
            this.currentValue = currentValue;
            this.position = position;
            this.readOnly = readOnly;
            this.controlForeColor = controlForeColor;
            this.controlBackColor = controlBackColor;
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

        /// <summary>
        /// CurrentRow, CurrentValue and Position have no setters, so they keep the values passed to
        /// the constructor for the life of the object.
        /// </summary>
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
        /// Unlike the three properties above it, ReadOnly has a setter, so whoever holds this
        /// object can change the flag after construction.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return this.readOnly;
            }
            set
            {
                this.readOnly = value;
            }
        }
    }

}
