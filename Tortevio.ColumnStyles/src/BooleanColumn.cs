using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace Tortevio.ColumnStyles
{
    /// <summary>
    /// DataGrid column style that shows boolean values as a checkbox, text or image.
    /// </summary>
    public class BooleanColumn : System.Windows.Forms.DataGridColumnStyle
    {
        #region Events

        // Create and add StateChangedEvents
        public delegate void StateChangedEventHandler(object source, StateChangedEventArgs e);
        /// <summary>
        /// Occurs after one of the buttons has been clicked
        /// </summary>
        public event StateChangedEventHandler StateChanged;
        private void OnStateChanged(System.Data.DataRow row, int rowID, object oldValue, object newValue, object customObject)
        {
            StateChangedEventArgs e = new StateChangedEventArgs(row, rowID, oldValue, newValue, customObject);
            if(StateChanged != null)
                StateChanged(this, e);
        }

        // Create and add BeforeCommitEvents
        public delegate void BeforeCommitEventHandler(object source, BeforeCommitEventArgs e);
        public event BeforeCommitEventHandler BeforeCommit;
        private void OnBeforeCommit(object source, BeforeCommitEventArgs e)
        {
            if(BeforeCommit != null)
                BeforeCommit(this, e);
        }

        // Create and add AfterCommitEvents
        public delegate void AfterCommitEventHandler(object source, AfterCommitEventArgs e);
        public event AfterCommitEventHandler AfterCommit;
        private void OnAfterCommit(object source, object currentRow, object previousValue, int position)
        {
            AfterCommitEventArgs e = new AfterCommitEventArgs(currentRow, previousValue, position);
            if (AfterCommit != null)
                AfterCommit(this, e);
        }

        // Create and add CommitFailedEvents
        public delegate void CommitFailedEventHandler(object source, CommitFailedEventArgs e);
        public event CommitFailedEventHandler CommitFailed;
        private void OnCommitFailed(object source, CommitFailedEventArgs e)
        {
            if(CommitFailed != null)
                CommitFailed(this, e);
        }

        /// <summary>
        /// Delegate and event for CellPaint.  Occurs when the cell is painted.
        /// </summary>
        public delegate void CellPaintEventHandler(object source, CellPaintEventArgs e);
        public event CellPaintEventHandler CellPaint;
        private void OnCellPaint(object source, CellPaintEventArgs e)
        {
            if (CellPaint != null) CellPaint(this, e);
        }

        /// <summary>
        /// Delegate and event for CellEdit.  Occurs when a cell is about to enter edit mode.
        /// </summary>
        public delegate void CellEditEventHandler(object source, CellEditEventArgs e);
        public event CellEditEventHandler CellEdit;
        private void OnCellEdit(object source, CellEditEventArgs e)
        {
            if (CellEdit != null) CellEdit(this, e);
        }

        #endregion

        #region General Events
        /// <summary>
        /// Constructor -- All that we really do here is enforce the licenser and create the textbox control
        /// </summary>
        public BooleanColumn()
        {
            // The licenser runs before the edit control is created, so a failure there stops
            // construction before any handlers are attached.
            Tortevio.ColumnStyles.S2.Licenser.Enforce(this);
            
            // create new textbox control
            textBox1 = new ALVIRIOLabel();

            // set it up the way we want it
            textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            textBox1.BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Window);
            textBox1.ForeColor = System.Drawing.Color.FromKnownColor(KnownColor.WindowText);
            textBox1.Visible = false;
            textBox1.TabStop = true;

            // The normal and active colours all start as the system window colours.
            activeBackColor = textBox1.BackColor;
            activeForeColor = textBox1.ForeColor;

            backColor = textBox1.BackColor;
            foreColor = textBox1.ForeColor;

            textBox1.MouseUp += new MouseEventHandler(textBox1MouseUp);
            textBox1.VisibleChanged += new EventHandler(textBox1VisibleChanged);
            textBox1.Paint += new PaintEventHandler(textBox1Paint);
            // Space and a left mouse release both advance the state through CommitState.
            textBox1.SpaceBarPressed += new ALVIRIOLabel.SpaceBarPressedEventHandler(this.OnSpaceBarPressed);
            // These column-level changes share one handler that hides the edit control and
            // repaints.
            this.ReadOnlyChanged += new EventHandler(properties_Change);
            this.NullTextChanged += new EventHandler(properties_Change);
            this.FontChanged += new EventHandler(properties_Change);
            this.MappingNameChanged += new EventHandler(properties_Change);
        }

        #region SmoothScrolling Implementation

        private void textBox1GotFocus(object sender, System.EventArgs e)
        {
            Invalidate();
        }

        private void textBox1Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Painting the edit control invalidates the column, so the cell image is redrawn onto
            // the control.
            Invalidate();
        }

        private void OnSpaceBarPressed(object sender, System.EventArgs e)
        {
            CommitState();
        }

        private void textBox1MouseUp(object sender, MouseEventArgs e)
        {
            // If the left Mousebutton was used to get us here commit the state and redraw the cell
            if (e.Button == MouseButtons.Left)
            {
                CommitState();
            }
        }

        private void textBox1Click(object sender, System.EventArgs e)
        {
            CommitState();
        }

        private void textBox1VisibleChanged(object sender, EventArgs e)
        {
            Control c = (Control)sender;
        }

        private void OnDataGridScroll(object sender, System.EventArgs e)
        {
            // Hide the text box until the scroll stops.
            textBox1.Visible = false;
            Tortevio.ColumnStyles.S2.SmoothScroller.StartScrolling();

        }
        #endregion 

        #endregion

        #region Private Variables And Methods

        // States of the cell
        private const int StateFalse = 0;
        private const int StateTrue = 1;
        private const int StateNull = 2;

        private ALVIRIOLabel textBox1;
        private System.Drawing.Color backColor;
        private System.Drawing.Color foreColor;
        private System.Drawing.Color activeBackColor;
        private System.Drawing.Color activeForeColor;
        private System.Data.DataRow currentRow;
        private int dataType = 0;
        private bool usingTableStyleColors = true;
        private object trueValue = true;
        private object falseValue = false;
        private object nullValue = System.Convert.DBNull;
        private string trueText = "True";
        private string falseText = "False";
        private bool triState = true;
        private bool _usingString = false;
        private int tbRowNum = -1;
        private int state = StateFalse;
        private int AbortState = StateFalse;
        private bool verifiedClick = false;
        private bool gettingFirstFocus = false;
        private bool disabledWhenReadOnly = true;
        private int checkBoxMargin = 2;
        private int BoolTemplateVerticalMargin = 1;
        private bool smoothScrolling = true;
        private System.Drawing.ContentAlignment _checkAlign = System.Drawing.ContentAlignment.MiddleCenter;
        private object currentObject = null;
        private System.Drawing.Image _nullImage = null;
        private System.Drawing.Image _trueImage = null;
        private System.Drawing.Image _falseImage = null;
        private bool _usingImage = false;
        private System.Windows.Forms.PictureBoxSizeMode _sizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
        private string customDataTypeName = string.Empty;
        private System.Drawing.StringTrimming stringTrimming = System.Drawing.StringTrimming.None;

        #region Publically Accessible Properties

        // ContextMenu is a property of the textbox control
        [
            Category("Boolean"),
            Description("Gets or sets the shortcut menu associated with the boolean cell")
        ]
        public ContextMenu ContextMenu
        {
            get { return textBox1.ContextMenu; }
            set { textBox1.ContextMenu = value; }
        }



        // Get or Sets if the control should wrap text.
        /// <summary>
        /// Specifies how to trim characters from a string that does not completely 
        /// fit into a layout shape.
        /// </summary>
        [
            Category("Boolean"),
            Description("Specifies how to trim characters from a string that does not completely fit into a layout shape.")
        ]
        public System.Drawing.StringTrimming StringTrimming
        {
            get
            {
                return stringTrimming;
            }
            set
            {
                stringTrimming = value;
                bcProperties_Change();
            }
        }

        // Set or Get the custom data type
        /// <summary>
        /// Gets or Sets a full or partial qualified type name when using the Custom DataType
        /// </summary>
        [
            Category("DataMapping"),
            Description("Gets or Sets a full or partial qualified type name when using the Custom DataType")
        ]
        public string CustomDataType
        {
            get
            {
                return customDataTypeName;
            }
            set
            {
                customDataTypeName = value;

                // These might need to be changed because we are using a see datatype conversion... early and late bind
                trueValue = BCHelpers(trueValue);
                falseValue = BCHelpers(falseValue);

                bcProperties_Change();
            }
        }

        // set or get whether to use an image to display the cover the default display of the control
        /// <summary>
        /// Determines whether to show an image in the cells
        /// </summary>
        [
            Category("DisplayImage"),
            Description("Determines whether to show an image in the cells")
        ]
        public bool UsingImageForDisplay
        {
            get
            {
                return _usingImage;
            }
            set
            {
                _usingImage = value;
                bcProperties_Change();
            }
        }

        // Set or Get the SizeMode for the UsingImageForDisplay mode
        /// <summary>
        /// Indicates how the Image is displayed
        /// </summary>
        [
            Category("DisplayImage"),
            Description("Indicates how the Image is displayed")
        ]
        public System.Windows.Forms.PictureBoxSizeMode SizeMode
        {
            get
            {
                return _sizeMode;
            }
            set
            {
                _sizeMode = value;
                bcProperties_Change();
            }
        }

        // set or get the false image
        /// <summary>
        /// Specifies the image to display when the cell contains a False value
        /// </summary>
        [
            Category("DisplayImage"),
            Description("Specifies the image to display when the cell contains a False value"),
            DefaultValue(null)
        ]
        public System.Drawing.Image FalseImage
        {
            set
            {
                _falseImage = value;
                bcProperties_Change();
            }
            get
            {
                return this._falseImage;
            }

        }

        // set or get the true image
        /// <summary>
        /// Specifies the image to display when the cell contains a True value
        /// </summary>
        [
            Category("DisplayImage"),
            Description("Specifies the image to display when the cell contains a True value"),
            DefaultValue(null)
        ]
        public System.Drawing.Image TrueImage
        {
            set
            {
                _trueImage = value;
                bcProperties_Change();
            }
            get
            {
                return this._trueImage;
            }

        }

        // set or get the null image
        /// <summary>
        /// Specifies the image to display when the cell contains a null reference (Nothing in Visual Basic)
        /// </summary>
        [
            Category("DisplayImage"),
            Description("Specifies the image to display when the cell contains a null reference (Nothing in Visual Basic)"),
            DefaultValue(null)
        ]
        public System.Drawing.Image NullImage
        {
            set
            {
                _nullImage = value;
                bcProperties_Change();
            }
            get
            {
                return this._nullImage;
            }

        }

        // Set or Get the alignment of the checkbox in the cell
        /// <summary>
        /// Gets or Sets the alignment of the checkbox or text in the cell
        /// </summary>
        [
            Category("Boolean"),
            Description("Gets or Sets the alignment of the checkbox or text in the cell")
        ]
        public System.Drawing.ContentAlignment TextAlign
        {
            get
            {
                return _checkAlign;
            }
            set
            {
                _checkAlign = value;
                bcProperties_Change();
            }
        }

        // For supporting three state booleans
        /// <summary>
        /// Determines if the columnstyle supports three states (true, false, null) or just two state (true, false) (see also DataColumn.AllowDBNull)
        /// </summary>
        [
            Category("DataMapping"),
            Description("Determines if the columnstyle supports three states (true, false, null) or just two state (true, false) (see also DataColumn.AllowDBNull)")
        ]
        public bool TriState
        {
            get
            {
                return triState;
            }
            set
            {
                triState = value;
                bcProperties_Change();
            }
        }

        // Data mapping opts

        // The data type can be changed to char, string or int from bool
        /// <summary>
        /// Gets and Sets the type of the underlying data
        /// </summary>
        [
            Category("DataMapping"),
            Description("Gets and Sets the type of the underlying data")
        ]
        public ULDataType DataType
        {
            get
            {
                return (ULDataType)dataType;
            }
            set
            {
                dataType = (int)value;

                // Re-converts the existing mappings so they match the new type, e.g. true turns
                // into 'T' for Char or 1 for Int; a mapping that cannot be converted becomes
                // DBNull.
                trueValue = BCHelpers(trueValue);
                falseValue = BCHelpers(falseValue);

                bcProperties_Change();                             
            }
        }


        // Specify the value that maps to the true state of the bool
        /// <summary>
        /// Gets and Sets the value that represents True in the underlying data
        /// </summary>
        [
            Category("DataMapping"),
            Description("Gets and Sets the value that represents True in the underlying data"),
            TypeConverter(typeof(StringConverter))
        ]
        public object TrueValue
        {
            get
            {
                return trueValue;
            }
            set
            {
                trueValue = BCHelpers(value);
                bcProperties_Change();
            }
        }


        // Specify the value to map to the false state of the bool
        /// <summary>
        /// Gets and Sets the value that represents False in the underlying data
        /// </summary>
        [
            Category("DataMapping"),
            Description("Gets and Sets the value that represents False in the underlying data"),
            TypeConverter(typeof(StringConverter))
        ]
        public object FalseValue
        {
            get
            {
                return falseValue;
            }
            set
            {
                falseValue = BCHelpers(value);
                bcProperties_Change();
            }
        }

        // Specify the value that maps to the unknown or null db value and the triState is enabled
        /// <summary>
        /// Gets and Sets the value that represents Null in the underlying data (type null for System.DBNull the property may appear empty)
        /// </summary>
        [
            Category("DataMapping"),
            Description("Gets and Sets the value that represents Null in the underlying data (type null for System.DBNull the property may appear empty)"),
            TypeConverter(typeof(StringConverter)),
        ]
        public object NullValue
        {
            get
            {
                return nullValue;
            }
            set
            {
                nullValue = BCHelpers(value);
                bcProperties_Change();
            }
        }

        // Set or Get the text for when the bool is true
        /// <summary>
        /// Gets and Sets the text shown in the cell that represents True in the underlying data
        /// </summary>
        [
            Category("DisplayText"),
            Description("Gets and Sets the text shown in the cell that represents True in the underlying data")
        ]
        public string TrueText
        {
            get
            {
                return trueText;
            }
            set
            {
                trueText = value;
                bcProperties_Change();
            }
        }

        // Set or Get the text for when the bool is false
        /// <summary>
        /// Gets and Sets the text shown in the cell that represents False in the underlying data
        /// </summary>
        [
            Category("DisplayText"),
            Description("Gets and Sets the text shown in the cell that represents False in the underlying data")
        ]
        public string FalseText
        {
            get
            {
                return falseText;
            }
            set
            {
                falseText = value;
                bcProperties_Change();
            }
        }

        // Set or Get the text for when the bool is Null
        /// <summary>
        /// Gets and Sets the text shown in the cell that represents null (Nothing in VB) in the underlying data
        /// </summary>
        [
            Category("DisplayText"),
            Description("Gets and Sets the text shown in the cell that represents null (Nothing in VB) in the underlying data")
        ]
        public override string NullText
        {
            get
            {
                return base.NullText;
            }
            set
            {
                base.NullText = value;
                bcProperties_Change();
            }
        }

        // Set or get whether to use text to cover the default display of the control
        /// <summary>
        /// Determines whether to show a checkbox or text in the cells
        /// </summary>
        [
            Category("DisplayText"),
            Description("Determines whether to show a checkbox or text in the cells"),
        ]
        public bool UsingTextForDisplay
        {
            get
            {
                return _usingString;
            }
            set
            {
                _usingString = value;
                bcProperties_Change();
            }
        }

        // Set or get whether or not the column is disabled when readonly
        /// <summary>
        /// Determines whether or not the text or checkbox is show disabled when the column is readonly
        /// </summary>
        [
            Category("Boolean"),
            Description("Determines whether or not the text or checkbox is show disabled when the column is readonly")
        ]
        public bool DisabledWhenReadOnly
        {
            get
            {
                return disabledWhenReadOnly;
            }
            set
            {
                disabledWhenReadOnly = value;
                bcProperties_Change();
            }
        }

        // Set or get whether or not do we do Smooth Scrolling
        /// <summary>
        /// Determines whether or not the scrolling follows standard DataGrid scrolling (false) or smoothes 
        /// out the scrolling (true default)
        /// </summary>
        [
            Category("Cell"),
            Description("Determines whether or not the scrolling follows standard DataGrid scrolling (false) or smoothes out the scrolling (true default)")
        ]
        public bool SmoothScrolling
        {
            get
            {
                return smoothScrolling;

            }
            set
            {
                // Unlike the other setters this one does not repaint, because it does not change
                // how cells look.
                smoothScrolling = value;
            }
        }

        // Set or Get the default background color
        /// <summary>
        /// The background color used to display the face of the control
        /// </summary>
        [
            Category("Boolean"),
            Description("The background color used to display the face of the control")
        ]
        public System.Drawing.Color BackColor
        {
            get
            {
                return backColor;
            }
            set
            {
                backColor = value;
                bcProperties_Change();
            }
        }

        // Set or get the default foreground color
        /// <summary>
        /// The foreground color used to display text on the control
        /// </summary>
        [
            Category("Boolean"),
            Description("The foreground color used to display text on the control")
        ]
        public System.Drawing.Color ForeColor
        {
            get
            {
                return foreColor;
            }
            set
            {
                foreColor = value;
                bcProperties_Change();
            }
        }

        // Set or get the active background color
        /// <summary>
        /// The background color when the control has the focus
        /// </summary>
        [
            Category("Boolean"),
            Description("The background color when the control has the focus")
        ]
        public System.Drawing.Color ActiveBackColor
        {
            get
            {
                return activeBackColor;
            }
            set
            {
                activeBackColor = value;
                bcProperties_Change();
            }
        }

        // Set or get the active foreground color
        /// <summary>
        /// The foreground color when the control has the focus
        /// </summary>
        [
            Category("Boolean"),
            Description("The foreground color when the control has the focus")
        ]
        public System.Drawing.Color ActiveForeColor
        {
            get
            {
                return activeForeColor;
            }
            set
            {
                activeForeColor = value;
                bcProperties_Change();
            }
        }

        // Set or Get whether the control is using the tablestyle colors or the back/active colors
        /// <summary>
        /// Determines whether the colors in the cell are the TableStyle Colors or the user settable Colors
        /// </summary>
        [
            Category("Boolean"),
            Description("Determines whether the colors in the cell are the TableStyle Colors or the user settable Colors")
        ]
        public bool UsingTableStyleColors
        {
            get
            {
                return usingTableStyleColors;
            }
            set
            {
                usingTableStyleColors = value;
                bcProperties_Change();
            }

        }

        #endregion

        // This method invalidates the datagrid in response to property changes to properties on this control
        private void bcProperties_Change()
        {
            // Only a column attached to a table style at run time is repainted; during design or
            // before attaching, the value is just stored.
            if (!this.DesignMode)
            {
                if (this.DataGridTableStyle != null && this.DataGridTableStyle.DataGrid != null)
                {
                    // Make sure that the textbox doesn't display
                    textBox1.Visible = false;

                    // Invalidate the datagrid
                    this.DataGridTableStyle.DataGrid.Invalidate();

                    // Forget the row being edited
                    tbRowNum = -1;
                }
            }
        }
        
        // This method serves as the handler for changes that affect the grid... like whether or not the column is readonly, whether or not the underlying table is readonly
        // all we do here is call the method above... new overload  but using same signature because it matches for what we logically want to do.
        private void properties_Change(object sender, System.EventArgs e)
        {
            this.bcProperties_Change();
        }

        // Helper function for dealing with the config data
        private object BCHelpers(object theValue)
        {
            object convertedValue;

            #region NullValue Handling

            try
            {
                // Null, DBNull and the text "null" all map to DBNull before any type conversion,
                // so any data type can store the empty state.
                if (theValue is System.DBNull || theValue == null || theValue.ToString() == "null")
                {
                    convertedValue = System.Convert.DBNull;
                    return convertedValue;
                }
            }
            catch
            {
                convertedValue = System.Convert.DBNull;
                return convertedValue;
            }

            #endregion

            try
            {
                // Check the data type that we want to us
                switch (dataType)
                {
                    case (int)ULDataType.Boolean:

                        // Here we check to see if we are already a bool
                        // or not and parse the input if we aren't
                        if (theValue is bool)
                            convertedValue = (bool)theValue;
                        else
                            convertedValue = bool.Parse((string)theValue);
                        break;

                    case (int)ULDataType.Char:

                        // If we are converting a boolean to a char, we make it true or false

                        if (theValue is bool)
                            theValue = theValue.ToString().Substring(0, 1);

                        convertedValue = System.Convert.ToChar(theValue);
                        break;

                    case (int)ULDataType.Integer:
                        convertedValue = System.Convert.ToInt32(theValue);
                        break;

                    case (int)ULDataType.String:
                        convertedValue = System.Convert.ToString(theValue);
                        break;

                    case (int)ULDataType.Custom:
                        string TypeNameInfo = customDataTypeName;
                        System.Type TheData;
                        // A comma splits "TypeName, AssemblyName"; without one the type is looked
                        // up by name alone with Type.GetType.
                        int TheIndex = TypeNameInfo.IndexOf(",");

                        // We use the system assembly by default but if a assembly/namespace is
                        // specified then we get the right type
                        if (TheIndex >= 0)
                        {
                            string StrType, AssemblyName;

                            StrType = TypeNameInfo;
                            AssemblyName = StrType.Substring(TheIndex + 1);
                            StrType = StrType.Substring(0, TheIndex);

                            System.Reflection.Assembly LoadedAssembly
                                = System.Reflection.Assembly.LoadWithPartialName(AssemblyName.Trim());

                            TheData = LoadedAssembly.GetType(StrType);
                        }
                        else
                            TheData = System.Type.GetType(TypeNameInfo);

                        // This makes an instance only to prove the type has a public parameterless
                        // constructor; if it does not, the outer catch returns DBNull.
                        object TestCustomObject = System.Activator.CreateInstance(TheData);

                        // A value that already has the target type's simple name is kept
                        // unchanged.
                        if (theValue.GetType().Name == TheData.Name)
                        {
                            convertedValue = theValue;
                            return convertedValue;
                        }

                        // Just tring an early bind :-)
                        try
                        {
                            // Convert.ChangeType works only for IConvertible values; everything
                            // else falls through to the constructor search.
                            convertedValue = Convert.ChangeType(theValue, TheData);
                            return convertedValue;
                        }
                        catch
                        {
                            // We failed an early bind so try a late bind
                            System.Reflection.ConstructorInfo[] CI = TheData.GetConstructors();

                            foreach (System.Reflection.ConstructorInfo Constructor in CI)
                            {
                                System.Reflection.ParameterInfo[] PI = Constructor.GetParameters();

                                // This is the case that we are dealing with a 1 param constructor
                                // and hopefully the c# friendly walkthrough of type converterattribute
                                if (PI.Length == 1)
                                {
                                    System.Type ParameterType = PI[0].ParameterType;

                                    // Step 1: If the input parm is a string assume
                                    // the string is "" or possibly a constructor for a reference type.
                                    if (ParameterType == typeof(System.String))
                                    {
                                        object PropObject = Constructor.Invoke(new object[] { theValue });

                                        // The result built by the constructor is kept only for
                                        // serializable types; for any other type the raw input is
                                        // stored as it is.
                                        if (TheData.IsSerializable)
                                        {
                                            convertedValue = PropObject;
                                            return convertedValue;
                                        }

                                        convertedValue = theValue;
                                        return convertedValue;
                                    }

                                    // Step 2: Now see if we can attempt to bind to some of the base types
                                    System.Reflection.ConstructorInfo[] CI1 = ParameterType.GetConstructors();

                                    // A parameter type with no public constructors is tried as a
                                    // base type through ChangeType; if that fails the next
                                    // constructor is tried.
                                    if (CI1.Length == 0)
                                    {
                                        try
                                        {
                                            object TempType = Convert.ChangeType(theValue, ParameterType);
                                            object PropObject = Constructor.Invoke(new object[] { TempType });

                                            if (TheData.IsSerializable)
                                            {
                                                convertedValue = PropObject;
                                                return convertedValue;
                                            }

                                            convertedValue = theValue;
                                            return convertedValue;
                                        }
                                        catch
                                        {
                                            // We failed on the last match continue until failure
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        // Step 3: We are not a base type so we still have some work to do
                                        foreach (System.Reflection.ConstructorInfo Constructor1 in CI1)
                                        {
                                            System.Reflection.ParameterInfo[] PI1 = Constructor1.GetParameters();

                                            // A single-argument constructor of the parameter type
                                            // that takes a string builds the argument from the
                                            // input; any other one converts the input to its
                                            // parameter type first.
                                            if (PI1.Length == 1)
                                            {
                                                if (PI1[0].ParameterType == typeof(System.String))
                                                {
                                                    object TempType = Constructor1.Invoke(new object[] { theValue });
                                                    object PropObject = Constructor.Invoke(new object[] { TempType });

                                                    if (TheData.IsSerializable)
                                                    {
                                                        convertedValue = PropObject;
                                                        return convertedValue;
                                                    }

                                                    convertedValue = theValue;
                                                    return convertedValue;
                                                }
                                                else
                                                {
                                                    try
                                                    {
                                                        object TempType = Convert.ChangeType(theValue, ParameterType);
                                                        object PropObject = Constructor.Invoke(new object[] { TempType });

                                                        if (TheData.IsSerializable)
                                                        {
                                                            convertedValue = PropObject;
                                                            return convertedValue;
                                                        }

                                                        convertedValue = theValue;
                                                        return convertedValue;
                                                    }
                                                    catch
                                                    {
                                                        // We failed on this match, try the next one
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Step 4: Jump to the TypeConverterAttribute
                            object[] TCAttributes = TheData.GetCustomAttributes(true);

                            foreach (System.Attribute CustomAttribute in TCAttributes)
                            {
                                // Check the attribute type
                                System.Type TheAttributeType = CustomAttribute.GetType();

                                // The attribute is found by its type name and read by reflection,
                                // so the converter is used through ConvertFromString(string) only.
                                if (TheAttributeType.Name == "TypeConverterAttribute")
                                {
                                    System.Reflection.PropertyInfo ConverterInfo =
                                        TheAttributeType.GetProperty("ConverterTypeName");

                                    // Get the converter info object
                                    object ConverterInfoObj = 
                                        ConverterInfo.GetValue(CustomAttribute, null);

                                    // convert the converter type to a real type
                                    System.Type ConverterTypeName = System.Type.GetType(ConverterInfoObj.ToString());

                                    // now we must reflect this thing, invoke it and stick in the value from the user
                                    System.Reflection.MethodInfo ConversionMethod =
                                        ConverterTypeName.GetMethod("ConvertFromString",
                                        new Type[] { typeof(System.String) });

                                    object TypeConverter = System.Activator.CreateInstance(ConverterTypeName);
                                    object ConvertedValue;

                                    ConvertedValue = ConversionMethod.Invoke(TypeConverter, 
                                        new object[] { theValue });


                                    if (TheData.IsSerializable)
                                    {
                                        convertedValue = ConvertedValue;
                                        return convertedValue;
                                    }

                                    convertedValue = theValue;
                                    return convertedValue;
                                }
                            }

                            // Step 5: Give up and return DBNull
                            convertedValue = System.Convert.DBNull;
                            return convertedValue;
                        }
                    default:
                        // An unknown data type stores the value unchanged.
                        convertedValue = theValue;
                        break;
                }
            }
            catch
            {
                // Any failed conversion maps to DBNull, so a bad TrueValue or FalseValue silently
                // becomes the null mapping.
                convertedValue = System.Convert.DBNull;
            }

            return convertedValue;
        }

        #endregion

        #region State Handling Stuff

        // This changes the state from whatever it is now to the next logical step and repaints the cell
        private void CommitState()
        {

            // Only a click that Edit has accepted for this cell advances the state; clicks that
            // arrive before Edit has bound a row are ignored apart from the repaint below.
            if (this.verifiedClick == true)
            {
                // The first accepted click of an edit tells the grid that editing has started, so
                // that the grid later calls Commit; without it the new state would never be
                // written back.
                if (gettingFirstFocus == false)
                {
                    gettingFirstFocus = true;
                    ColumnStartedEditing(this.textBox1);
                    this.textBox1.Focus();
                }

    
                //advances the state of the cell
                object detestThisCase, losingItToday;
                // Advances the cycle False -> True -> Null -> False; Null is reached only when
                // TriState is on and the bound DataColumn allows DBNull, otherwise True goes
                // straight back to False. The raised StateChanged carries the stored values for
                // the old and new state, not the state numbers.
                switch (state)
                {
                    case StateFalse:
                        detestThisCase = falseValue;
                        losingItToday = trueValue;
                        state = StateTrue;
                        break;

                    case StateTrue:
                        // Without a DataRow (the grid is bound to plain objects) there is no
                        // AllowDBNull to consult, so the cycle stays two-state even when TriState
                        // is set.
                        if (currentRow != null)
                        {
                            if (triState == true && currentRow.Table.Columns[this.MappingName].AllowDBNull)
                            {
                                detestThisCase = trueValue;
                                losingItToday = nullValue;
                                state = StateNull;
                            }
                            else
                            {
                                detestThisCase = trueValue;
                                losingItToday = falseValue;
                                state = StateFalse;
                            }
                        }
                        else
                        {
                            detestThisCase = trueValue;
                            losingItToday = falseValue;
                            state = StateFalse;
                        }
                        break;

                    case StateNull:
                        detestThisCase = nullValue;
                        losingItToday = falseValue;
                        state = StateFalse;
                        break;
                    // An unknown state number is treated as False and moves to False, so the cycle
                    // always ends in a known state.
                    default:
                        detestThisCase = falseValue;
                        losingItToday = falseValue;
                        state = StateFalse;
                        break;
                }

                // The event fires after the state has already changed; handlers cannot veto the
                // change here, only in BeforeCommit.
                OnStateChanged(currentRow, tbRowNum, detestThisCase, losingItToday, currentObject);

            }

            Invalidate();
        }

        #endregion

        #region DataColumn Overriddes

        // Called when we leave the cell; hides the textbox unless editing has started
        [
            EditorBrowsable(EditorBrowsableState.Never)
        ]
        protected override void ConcedeFocus()
        {
            // While an edit is in progress the textbox keeps its place and the click flag stays
            // set so Commit can still write the value; otherwise it is shrunk to nothing and the
            // next click needs a fresh Edit.
            if (this.gettingFirstFocus == false)
            {
                verifiedClick = false;
                this.textBox1.Bounds = new Rectangle(0, 0, 0, 0);
            }
        }

        // Get rid of the textbox
        [
            EditorBrowsable(EditorBrowsableState.Never)
        ]
        protected override void Abort(int rowNum)
        {
            // Shrinking the control to an empty rectangle hides it from painting and clicks while
            // leaving it parented to the grid.
            textBox1.Bounds = new Rectangle(0, 0, 0, 0);

            verifiedClick = false;
            gettingFirstFocus = false;
        }

        // This method is called to commit the changes, we send back the new state to the database
        // This is also called almost every time we change the position within the datagrid
        [
            EditorBrowsable(EditorBrowsableState.Never)
        ]
        protected override bool Commit(CurrencyManager source, int rowNum)
        {
            // Shrinks the control first so it never stays drawn over the cell, whichever way
            // Commit returns.
            textBox1.Bounds = new Rectangle(0, 0, 0, 0);

            // Nothing was clicked during this visit to the cell, so there is nothing to write;
            // returning true lets the grid move on without touching the data.
            if (!this.gettingFirstFocus)
            {
                verifiedClick = false;
                return true;
            }

            object detestThisCase = null;
            bool commitNow = true;

            // if we are changing the state then do all the necessary events and invalidate the cell to force a repaint
            BeforeCommitEventArgs e = null;
            CommitFailedEventArgs e2 = null;

            // Loops only while a CommitFailed handler asks for a retry; a successful write or a
            // cancel ends it after one pass.
            while (commitNow == true)
            {
                try
                {
                    // Retry Case handling
                    if (e2 != null)
                        detestThisCase = e2.ProposedValue;
                    else
                    // Try Overriding the Current State of the Control
                    switch (state)
                    {
                        case StateFalse:
                            detestThisCase = falseValue;
                            break;

                        case StateTrue:
                            detestThisCase = trueValue;
                            break;

                        case StateNull:
                            detestThisCase = nullValue;
                            break;
                        default:
                            detestThisCase = nullValue;
                            break;
                    }

                    // These locals hide the currentObject and currentRow fields; here currentRow
                    // holds the cell's stored value, not a DataRow.
                    object currentObject = source.Current;
                    object currentRow = this.GetColumnValueAtRow(source, rowNum);

                    // Pass on the proposed Value
                    e = new BeforeCommitEventArgs(currentObject, currentRow, detestThisCase, rowNum);

                    // Handlers may change ProposedValue or set Cancel; whatever ProposedValue
                    // holds afterwards is what gets stored.
                    OnBeforeCommit(this, e);

                    // COMMIT RETRY/CANCEL HANDLING
                    if (!e.Cancel)
                    {

                        // We could probably get away with a string here rather then the more complicated object return type
                        this.SetColumnValueAtRow(source, rowNum, e.ProposedValue);
                        this.OnAfterCommit(this, currentObject, currentRow, rowNum);
                    }

                    commitNow = false;
                }
                catch (Exception except)
                {
                    object currentObject = source.Current;
                    object currentRow = GetColumnValueAtRow(source, rowNum);

                    // Try to continue data entry
                    e2 = new CommitFailedEventArgs(currentObject, currentRow,
                        e.ProposedValue, except, rowNum);
                    OnCommitFailed(this, e2);
                    commitNow = e2.Retry;

                    // Graceful Exit
                    if (!e2.Retry)
                    {
                        // gettingFirstFocus is cleared on this path too, like the normal exit
                        // below.
                        state = AbortState;
                        verifiedClick = false;
                        gettingFirstFocus = false;
                        return true;
                    }
                }
            } // End While Loop


            // Both flags are cleared only after a completed attempt, so the next click on any cell
            // starts a new edit through Edit.
            verifiedClick = false;
            gettingFirstFocus = false;
            return true;
        }

        /// <summary>
        /// Prepare for editing value of cell at row and column
        /// </summary>
        /// <param name="source">The CurrencyManager for the DataGrid</param>
        /// <param name="rowNum">The position of the textbox</param>
        /// <param name="bounds">Coordinates of the textbox</param>
        /// <param name="readOnly">If the column is readonly</param>
        /// <param name="instantText">Character of the cell</param>
        /// <param name="cellIsVisible">If the cell is visible</param>
        [
            EditorBrowsable(EditorBrowsableState.Never)
        ]
        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            #region formatting and Color Management

            // Either the grid or this column being read-only stops editing before any state is
            // read.
            if (readOnly || this.ReadOnly)
                return;

            if (source.Current is DataRowView)
            {
                DataRowView SelectedRow = (DataRowView)source.Current;
                DataRow row = SelectedRow.Row;
                // A read-only DataColumn blocks editing even when the column style itself is
                // editable.
                if (row.Table.Columns[this.MappingName].ReadOnly == true)
                    return;

                if (row.HasErrors)
                {
                    DataColumn[] ColErrors = row.GetColumnsInError();
                    foreach (DataColumn column in ColErrors)
                    {
                        // Column names are matched ignoring case. The 15 pixels make room for the
                        // grid's error icon: on the left in left-to-right layout, so X moves
                        // right; in right-to-left layout only the width shrinks.
                        if (column.ColumnName.ToUpper() == this.MappingName.ToUpper())
                        {
                            if (textBox1.RightToLeft == RightToLeft.No)
                            {
                                bounds.X += 15;
                                bounds.Width -= 15;
                            }
                            else
                            {
                                bounds.Width -= 15;
                            }
                        }
                    }
                }
            }

            // Colours and the CellEdit event are handled only on the first entry into the cell;
            // later calls during the same edit keep the current look.
            if (this.verifiedClick == false)
            {
                // Implements the Tablestyle or passed in colors for the cell  BackColor & ForeColor
                System.Drawing.Color newBackColor, newForeColor;
                if (this.usingTableStyleColors == true)
                {
                    newForeColor = DataGridTableStyle.ForeColor;
                    // Odd rows use the table style's alternating back colour, so the edit control
                    // matches the row it covers (row 3 -> AlternatingBackColor, row 4 ->
                    // BackColor).
                    if (rowNum % 2 != 0)
                    {
                        newBackColor = DataGridTableStyle.AlternatingBackColor;
                    }
                    else
                        newBackColor = DataGridTableStyle.BackColor;
                }
                else
                {
                    newBackColor = this.activeBackColor;
                    newForeColor = this.activeForeColor;
                }

                object currentObject = source.Current;
                object currentRow = GetColumnValueAtRow(source, rowNum);

                CellEditEventArgs e = new CellEditEventArgs(currentObject, currentRow, rowNum,
                    false, newForeColor, newBackColor);

                // Let the user adjust the edit
                OnCellEdit(this, e);

                // A handler that marks the cell read-only gets a zero-sized but focused control,
                // which swallows the keystroke without letting the state change, because
                // verifiedClick stays false.
                if (e.ReadOnly == true)
                {
                    if (cellIsVisible == true)
                    {
                        this.textBox1.Bounds = new Rectangle(0, 0, 0, 0);
                        this.textBox1.Visible = true;
                    }

                    textBox1.Focus();

                    return;
                }
                                
                textBox1.ForeColor = e.ControlForeColor;
                textBox1.BackColor = e.ControlBackColor;
            }

            #endregion

            #region Alternate Current Proeprty
            
            // Used to provide the DataRow that we are in the right architecture
            if (source.Current is DataRowView)
            {
                DataRowView castedRow = (DataRowView)source.Current;

                // For DataRow sources the row is kept so that CommitState can read AllowDBNull;
                // any other source leaves currentRow null and the cycle becomes two-state.
                currentRow = castedRow.Row;
            }
            else
            {
                currentObject = source.Current;
                currentRow = null;
            }

            #endregion

            // If the verifiedClick flag is set to false and if the current column is visible then reset the state 
            // and redraw the cell
            if (this.verifiedClick == false)
            {
                if (cellIsVisible == true)
                {
                    // set its size to our text box
                    
                    Rectangle textBri = bounds;

                    textBox1.Bounds = textBri;

                    textBox1.Visible = true;
                    // set up the text of the textbox
                    textBox1.Text = "";

                    // get the value object
                    object theValue = GetColumnValueAtRow(source, rowNum);

                    tbRowNum = rowNum;

                    // Defaults to False when the stored value matches none of the mapped values.
                    // The three checks compare ToString results in order Null, False, True, so a
                    // later match wins when two mapped values share the same text.
                    state = StateFalse;

                    // Based off the value bind it onto our state machine
                    if ((theValue.ToString()) == nullValue.ToString())
                        state = StateNull;
                        
                    if ((theValue.ToString()) == falseValue.ToString())
                        state = StateFalse;
                        
                    if ((theValue.ToString()) == trueValue.ToString())
                        state = StateTrue;

                    // Remembered so that a commit that fails for good can put the cell back to the
                    // value it was opened with.
                    this.AbortState = state;

                    // Verify the click was made to avoid rowheaders going into edit mode
                    verifiedClick = true;

                    // set focus to the textbox, there called only in the column is visible
                    textBox1.Focus();
                }
                else
                {
                    textBox1.Visible = false;
                }
            }
        }

        // Get the minimum height
        [
            EditorBrowsable(EditorBrowsableState.Never)
        ]
        protected override int GetMinimumHeight()
        {
            // Font height plus the one-pixel vertical margin plus three pixels of border and
            // padding; with a 13-pixel font this gives 17.
            return FontHeight + BoolTemplateVerticalMargin + 3;
        }

        // This method returns the height that the column cell would ideally wishing it could
        // baseh off of the height of the font plus 1 pixel for the border and 2 pixels for the margin.
        [
            EditorBrowsable(EditorBrowsableState.Never)
        ]
        protected override int GetPreferredHeight(Graphics g, object value)
        {
            return FontHeight + BoolTemplateVerticalMargin + 3;
        }

        [
            EditorBrowsable(EditorBrowsableState.Never)
        ]
        protected override Size GetPreferredSize(Graphics g, object value)
        {
            // 15 pixels wide fits the 13-pixel checkbox plus its margin; this size is also used
            // for images and on any measuring error.
            Size preferredSize = new Size(15, GetMinimumHeight());

            // Use the display texts to calculate the preferred size.
            try
            {
                if (this._usingString == true)
                {
                    string longestText = string.Empty;
                    longestText = trueText;

                    // The longest of the true, false and null texts decides the width, so the
                    // column never clips any of the three.
                    longestText = longestText.Length < falseText.Length ? falseText : longestText;
                    longestText = longestText.Length < NullText.Length ? NullText : longestText;

                    preferredSize = Size.Ceiling(g.MeasureString(longestText, DataGridTableStyle.DataGrid.Font));
                    // Adds the margin on both sides and one more pixel when solid grid lines take
                    // up a column of pixels; e.g. text 40 wide gives 40 + 4 + 1 = 45.
                    preferredSize.Width += (checkBoxMargin * 2 + (DataGridTableStyle.GridLineStyle == DataGridLineStyle.Solid ? 1 : 0));
                    preferredSize.Height += BoolTemplateVerticalMargin * 2;
                }

                return preferredSize;
            }
            catch
            {
                return new Size(15, GetMinimumHeight());
            }

        }

        [
            EditorBrowsable(EditorBrowsableState.Never)
        ]
        protected override void SetDataGridInColumn(DataGrid value)
        {
            if (value != null)
            {
                // The grid has to be handed to the edit control before the event handlers and
                // sizes below rely on it.
                this.textBox1.SetDataGrid(value);
                if (!this.DesignMode && DataGridTableStyle != null)
                {
                    // A change to the table style's read-only flag must hide the edit control and
                    // repaint, the same as the column's own property changes.
                    this.DataGridTableStyle.ReadOnlyChanged += new EventHandler(properties_Change);
                    this.textBox1.Height = this.DataGridTableStyle.PreferredRowHeight;
                }
            }
        }

        // Paint the cell
        [
            EditorBrowsable(EditorBrowsableState.Never)
        ]
        protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds,
            CurrencyManager source, int rowNum)
        {
         
            Paint(g, bounds, source, rowNum, false);
        }

        [
            EditorBrowsable(EditorBrowsableState.Never)
        ]
        protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds,
            CurrencyManager source, int rowNum, bool alignToRight)
        {
            // These colours are only a starting point; the seven-argument Paint replaces them
            // depending on edit, selection and style settings.
            System.Drawing.Brush backBrush = new SolidBrush(BackColor);
            System.Drawing.Brush foreBrush = new SolidBrush(ForeColor);

            Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
        }

        [
            EditorBrowsable(EditorBrowsableState.Never)
        ]
        protected override void Paint(System.Drawing.Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, System.Drawing.Brush backBrush, System.Drawing.Brush foreBrush, bool alignToRight)
        {
            System.Drawing.Color cellBackColor = ((SolidBrush)backBrush).Color;
            System.Drawing.Color cellForeColor = ((SolidBrush)foreBrush).Color;
            System.Drawing.Color saveColor = ((SolidBrush)backBrush).Color;

            // The cell counts as selected only when both brushes match the table style's selection
            // colours, since Paint receives no selection flag.
            bool selected = (saveColor == DataGridTableStyle.SelectionBackColor &&
                cellForeColor == DataGridTableStyle.SelectionForeColor);

            System.Drawing.Point hitTestPoint = new Point(bounds.X, bounds.Y);
            DataGrid.HitTestInfo hittest = DataGridTableStyle.DataGrid.HitTest(hitTestPoint);
            // Cells painted under the parent rows caption keep the grid's colours, not the
            // column's own ones.
            bool onCaption = (hittest.Type == DataGrid.HitTestType.ParentRows);

            int buttonState = StateNull;
            bool isCurrentCellReadOnly = false;
            bool allowNulls = true;
            DataRow currentRow = null;

            // We are using DisabledWhenReadOnly to determine if
            // a user has actually disabled the whole grid
            // This has some effect when we get into Paint mode that we don't want to enable the checkbox.
            if (disabledWhenReadOnly == true)
            {
                // Read-only is worked out only for the disabled look; with DisabledWhenReadOnly
                // off the checkbox or text is always drawn enabled.
                isCurrentCellReadOnly = DataGridTableStyle.ReadOnly || this.ReadOnly ||
                    DataGridTableStyle.DataGrid.ReadOnly;

                if (isCurrentCellReadOnly == false)
                    if (source.Current is DataRowView)
                    {
                        DataRowView theRow = (DataRowView)source.Current;
                        currentRow = theRow.Row;
                        // currentRow is set only on this path, so AllowDBNull below is read only
                        // when DisabledWhenReadOnly is on and the grid is editable; otherwise
                        // nulls are assumed allowed.
                        isCurrentCellReadOnly = currentRow.Table.Columns[this.MappingName].ReadOnly;
                    }
            }

            // This code is important for making the associated dataerror icons paint in the
            // correct location on the associated datagrid column control

            // Adjust the bounds of the control
            if (!alignToRight && source.Current is DataRowView)
            {
                // Uses the painted row from the list, not the current one, because every row is
                // painted but only one is current.
                DataRowView dRowView = (DataRowView)source.List[rowNum];
                DataRow dRow = dRowView.Row;

                if (dRow.HasErrors == true)
                {
                    // GetColumnErrors
                    DataColumn[] ColErrors = dRow.GetColumnsInError();

                    foreach (DataColumn column in ColErrors)
                    {
                        if (column.ColumnName.ToUpper() == this.MappingName.ToUpper())
                            bounds.Width -= ((15));
                    }
                }
            }


            if (currentRow != null)
                allowNulls = currentRow.Table.Columns[this.MappingName].AllowDBNull;

            bool isEditing = false;

            System.Drawing.Rectangle boundBox = bounds;

            int marginWidth = DataGridTableStyle.RowHeaderWidth;

            // Correct for our odd placement of our boundbox on visible tables with scrolling.
            if (DataGridTableStyle.RowHeadersVisible)
            {
                // Usually we just wanna align to the other edge
                if (alignToRight)
                {
                    // Keeps right-aligned cells from drawing past the grid edge minus the row
                    // header width, with a two-pixel gap.
                    if (boundBox.X + boundBox.Width > this.DataGridTableStyle.DataGrid.Width - marginWidth)
                        boundBox.Width = this.DataGridTableStyle.DataGrid.Width - marginWidth - boundBox.X - 2;
                }
                else    // Otherwise we want it against the inside of the header
                {
                    // Keeps left-aligned cells from drawing under the row headers; the X is moved
                    // but the width is left unchanged.
                    if (boundBox.X < marginWidth)
                        boundBox.X = marginWidth + 2;
                }
            }

            // While we are in the edit mode we want to root from the replicated field; else from the database
            if (this.verifiedClick && (tbRowNum == rowNum))
            {
                isEditing = true;
                buttonState = state;

                // Drawing now targets the edit control, so the origin moves to its top-left
                // corner.
                g = this.textBox1.CreateGraphics();
                
                // Set our private area back to a normal Rectange
                bounds.X = 0;
                bounds.Y = 0;

                // Set the colors of the cell
                if (!selected)
                {
                    cellBackColor = this.textBox1.BackColor;
                    saveColor = this.textBox1.BackColor;
                    cellForeColor = this.textBox1.ForeColor;
                }

                boundBox = bounds;
            }
            else
            {
                if (!onCaption && !selected && !this.usingTableStyleColors)
                {
                    cellBackColor = backColor;
                    saveColor = backColor;
                    cellForeColor = foreColor;
                }

                // Otherwise we used the value stored in the dataset and paint it
                object theValue = GetColumnValueAtRow(source, rowNum);
                // A DBNull value is swapped for the mapped null value so that the text comparisons
                // below can match it.
                if (theValue is DBNull)
                    theValue = nullValue;

                if ((theValue.ToString()) == falseValue.ToString())
                    buttonState = StateFalse;

                if ((theValue.ToString()) == trueValue.ToString())
                    buttonState = StateTrue;

                // A stored null shows as Null only when TriState is on and the column allows
                // DBNull; otherwise it shows as False. This check runs last, so it overrides a
                // True or False match with the same text.
                if ((theValue.ToString()) == NullValue.ToString())
                    if (triState == true && allowNulls == true)
                        buttonState = StateNull;
                    else
                        buttonState = StateFalse;
            }

            // Clip our painting area
            g.SetClip(boundBox);

            #region Observable Objects
            
            object locCurObj = source.List[rowNum];
            object locCurRow = GetColumnValueAtRow(source, rowNum);

            // we can't modify backbrush, forebrush so we gots to temp copy them
            CellPaintEventArgs paintArgs = new CellPaintEventArgs(locCurObj,
               locCurRow, rowNum, cellBackColor,
               cellForeColor, saveColor, selected, onCaption);


            // Handlers may override the colours; only the cell back colour and the control fore
            // colour from the event are used below.
            OnCellPaint(this, paintArgs);

            // Use the colors from the event
            backBrush = new SolidBrush(paintArgs.CellBackColor);
            foreBrush = new SolidBrush(paintArgs.ControlForeColor);

            #endregion

            #region Paint our the canvas string, bool


            // Paint out the normal cell back color
            g.FillRectangle(backBrush, bounds);

            Rectangle colorblast = bounds;

            // Create the string format objec we will use to paint our text
            System.Drawing.StringFormat stringFormat = Tortevio.ColumnStyles.S2.StringFormatter.CreateStringFormat(alignToRight, 
                this._checkAlign, false, stringTrimming);

            // Modify border to make it look pretty
            Rectangle innerRect = colorblast;
            // Shrinks the text and checkbox area by one pixel on the left and two at top and
            // bottom so it clears the grid lines.
            innerRect.X += 1;
            innerRect.Y += 2;
            innerRect.Height -= 4;

            ButtonState drawState = ButtonState.Normal;

            switch (buttonState)
            {
                case StateFalse:
                    drawState = ButtonState.Normal;
                    break;
                case StateTrue:
                    drawState = ButtonState.Checked;
                    break;
                // The Null state and any unknown state draw as an inactive (greyed) checkbox.
                default:
                    drawState = ButtonState.Inactive;
                    break;
            }

            if (_usingImage == true)
            {
                System.Drawing.Image paintIMG;
                switch (buttonState)
                {
                    case StateFalse:
                        paintIMG = this._falseImage;
                        break;
                    case StateTrue:
                        paintIMG = this._trueImage;
                        break;
                    case StateNull:
                        paintIMG = this._nullImage;
                        break;
                    default:
                        paintIMG = this._nullImage;
                        break;
                }

                // Paint the Image on the Canvas
                if (paintIMG != null)
                {
                    switch (_sizeMode)
                    {
                        case PictureBoxSizeMode.Normal:
                            g.DrawImage(paintIMG, colorblast.X, colorblast.Y);
                            break;
                        case PictureBoxSizeMode.CenterImage:

                            // Integer halves are taken before the float conversion, so a 20-pixel
                            // cell with a 16-pixel image starts at X + 10 - 8 = X + 2.
                            float x = colorblast.X + colorblast.Width / 2 - paintIMG.Width / 2;
                            float y = colorblast.Y + colorblast.Height / 2 - paintIMG.Height / 2;

                            g.DrawImage(paintIMG, x, y);
                            break;
                        case PictureBoxSizeMode.StretchImage:
                            g.DrawImage(paintIMG, colorblast);
                            break;
                        default:
                            g.DrawImage(paintIMG, colorblast.X, colorblast.Y);
                            break;
                    }
                }
            }
            else
                // Paint the strings
                if (this._usingString == true)
                {
                    string normString;
                    switch (buttonState)
                    {
                        case StateFalse:
                            normString = falseText;
                            break;
                        case StateTrue:
                            normString = trueText;
                            break;
                        case StateNull:
                            normString = this.NullText;
                            break;
                        default:
                            normString = "Error";
                            break;
                    }
                    
                    Tortevio.ColumnStyles.S2.ThemePainter.DrawString(g, normString, DataGridTableStyle.DataGrid.Font,
                        foreBrush, innerRect, stringFormat, isCurrentCellReadOnly);
                }
                else
                {
                    // 13 is the standard checkbox size; the many "- 7" offsets below are about
                    // half of it, so the box sits centred on the middle.
                    int checkBoxSize = 13;
                    Rectangle checkBoxLocation = innerRect;

                    System.Drawing.ContentAlignment checkAlign = this._checkAlign;

                    // This isn't a perfect use of the keyword, but equally functional to having
                    // 9 large if... elseif statements to check the state, using a switch is full
                    // of goodness
                    if (alignToRight)
                        switch (checkAlign)
                        {
                            case ContentAlignment.TopLeft:
                                checkAlign = ContentAlignment.TopRight;
                                break;
                            case ContentAlignment.MiddleLeft:
                                checkAlign = ContentAlignment.MiddleRight;
                                break;
                            case ContentAlignment.BottomLeft:
                                checkAlign = ContentAlignment.BottomRight;
                                break;
                            case ContentAlignment.TopRight:
                                checkAlign = ContentAlignment.TopLeft;
                                break;
                            case ContentAlignment.MiddleRight:
                                checkAlign = ContentAlignment.MiddleLeft;
                                break;
                            case ContentAlignment.BottomRight:
                                checkAlign = ContentAlignment.BottomLeft;
                                break;
                            default:
                                break;
                        }

                    // Set the xy coordinates of the checkbox to the appropriate position
                    switch (checkAlign)
                    {
                        case ContentAlignment.TopLeft:
                            break;
                        case ContentAlignment.TopCenter:
                            // Centres the 13-pixel box; for an inner width of 40 the box starts at
                            // X + 20 - 7 = X + 13.
                            checkBoxLocation.X += checkBoxLocation.Width / 2 - 7;
                            break;
                        case ContentAlignment.TopRight:
                            // The right alignments keep the checkbox margin on both sides: for
                            // width 40 the box starts at X + 40 - 13 - 4 = X + 23.
                            checkBoxLocation.X += checkBoxLocation.Width - checkBoxSize - checkBoxMargin * 2;
                            break;
                        case ContentAlignment.MiddleLeft:
                            checkBoxLocation.Y += checkBoxLocation.Height / 2 - 7;
                            break;
                        case ContentAlignment.MiddleCenter:
                            checkBoxLocation.X += checkBoxLocation.Width / 2 - 7;
                            checkBoxLocation.Y += checkBoxLocation.Height / 2 - 7;
                            break;
                        case ContentAlignment.MiddleRight:
                            checkBoxLocation.X += checkBoxLocation.Width - checkBoxSize - checkBoxMargin * 2;
                            checkBoxLocation.Y += checkBoxLocation.Height / 2 - 7;
                            break;
                        case ContentAlignment.BottomLeft:
                            // The bottom alignments keep two vertical margins clear of the lower
                            // grid line.
                            checkBoxLocation.Y += checkBoxLocation.Height - checkBoxSize - BoolTemplateVerticalMargin * 2;
                            break;
                        case ContentAlignment.BottomCenter:
                            checkBoxLocation.X += checkBoxLocation.Width / 2 - 7;
                            checkBoxLocation.Y += checkBoxLocation.Height - checkBoxSize - BoolTemplateVerticalMargin * 2;
                            break;
                        case ContentAlignment.BottomRight:
                            checkBoxLocation.X += checkBoxLocation.Width - checkBoxSize - checkBoxMargin * 2;
                            checkBoxLocation.Y += checkBoxLocation.Height - checkBoxSize - BoolTemplateVerticalMargin * 2;
                            break;
                        default:
                            break;
                    }

                    // Set the height & width of the checkbox to the configuration property height/width
                    checkBoxLocation.Height = checkBoxSize;
                    checkBoxLocation.Width = checkBoxSize;

                    // Paint the control on the document with our updated options
                    Tortevio.ColumnStyles.S2.ThemePainter.DrawCheckBox(g, checkBoxLocation, drawState, isCurrentCellReadOnly, isEditing);
                }

            // Clears the clip so later drawing on the shared Graphics is not limited to this cell.
            g.ResetClip();

            #endregion
        }
        #endregion
    }
}
