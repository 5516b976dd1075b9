/*
 * Provides a DataGrid column style that uses one ALVIRIOMemoTextBox for every row. Paint draws
 * each cell itself from the bound value formatted with Format, and when AlwaysVisible is set it
 * imitates a text box with an edit-box frame and, for multiline cells, a mock scroll bar. Edit
 * moves the real text box over the current cell and fills it with the value formatted with
 * EditFormat. The first key press or text change sets inEditOnTextChange and calls
 * ColumnStartedEditing. Commit then writes the text back through the BeforeCommit, CommitFailed
 * and AfterCommit events, while Abort and ConcedeFocus collapse the box to empty bounds. Most
 * property setters call the private Invalidate, which repaints the grid and hides the text box.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Tortevio.ColumnStyles.S2;

namespace Tortevio.ColumnStyles
{
  /// <summary>
  ///   A TextBoxColumn for use in a DataGridTableStyle
  /// </summary>
  public class TextBoxColumn : DataGridColumnStyle
  {
    /// <summary>
    ///   Constructor
    /// </summary>
    public TextBoxColumn()
      : base()
    {
      Licenser.Enforce(this);
      // This single text box serves every row. It starts hidden and borderless, so outside the
      // current cell the user sees only what Paint draws.
      MyTextBox = new ALVIRIOMemoTextBox();
      MyTextBox.BorderStyle = BorderStyle.None;
      MyTextBox.BackColor = Color.FromKnownColor(KnownColor.Window);
      MyTextBox.ForeColor = Color.FromKnownColor(KnownColor.WindowText);
      MyTextBox.Visible = false;
      MyTextBox.TabStop = true;

      // Both colour pairs start as the text box's system window colours, so until they are set,
      // the edited cell and the painted cells match when UsingTableStyleColors is false.
      defaultBackColor = MyTextBox.BackColor;
      defaultForeColor = MyTextBox.ForeColor;
      activeBackColor = MyTextBox.BackColor;
      activeForeColor = MyTextBox.ForeColor;

      // Text changes and key presses are how the column learns that an edit has begun.
      // Double-click and key press are also re-raised through this column's own DoubleClick and
      // KeyPress events.
      MyTextBox.VisibleChanged += new EventHandler(TextBoxVisibleChanged);
      MyTextBox.TextChanged += new EventHandler(TextBoxTextChanged);
      MyTextBox.DoubleClick += new EventHandler(TextBoxDoubleClick);
      MyTextBox.KeyPress += new KeyPressEventHandler(TextBoxKeyPress);

      // A change to any of these base properties only needs a repaint, so they all share the
      // handler that calls Invalidate.
      ReadOnlyChanged += new EventHandler(OnDataGridPropertyChanged);
      NullTextChanged += new EventHandler(OnDataGridPropertyChanged);
      FontChanged += new EventHandler(OnDataGridPropertyChanged);
      MappingNameChanged += new EventHandler(OnDataGridPropertyChanged);
    }

    /// <summary>
    ///   The shortcut menu to associate with the underlying textbox
    /// </summary>
    [Browsable(true)]
    [Category("TextBox")]
    [Description("Gets or sets the shortcut menu associated with the TextBox control")]
    public ContextMenu ContextMenu
    {
      // The menu belongs to the text box itself, so it only applies while that box is shown over
      // the current cell.
      get { return MyTextBox.ContextMenu; }
      set { MyTextBox.ContextMenu = value; }
    }

    /// <summary>
    ///   Determine how characters are trimmed from a string that does not completely fit into a layout shape.
    /// </summary>
    [Browsable(true)]
    [Description("Specifies how to trim characters from a string that does not completely fit into a layout shape.")]
    [Category("TextBox")]
    public StringTrimming StringTrimming
    {
      get { return myStringTrimming; }
      set
      {
        // Only the painted text uses this, through StringFormatter.CreateStringFormat in Paint;
        // the text box being edited is not affected.
        myStringTrimming = value;
        Invalidate();
      }
    }

    /// <summary>
    ///   Determine whether the control is shown in the parent row section of the datagrid, only applies if AlwaysVisible=true
    /// </summary>
    [Browsable(true)]
    [Category("TextBox")]
    [Description("Determine whether the control is shown in the parent row section of the datagrid, only applies if AlwaysVisible=true")]
    public bool VisibleInParentRow
    {
      get { return _VisibleInParentRow; }
      set
      {
        // Paint reads this and suppresses the drawn box for cells whose top-left point hit-tests
        // as the grid's parent-rows band.
        _VisibleInParentRow = value;
        Invalidate();
      }
    }

    /// <summary>
    ///   Determines whether the textbox is drawn in every cell or only shown in the current cell, default=true
    /// </summary>
    [Browsable(true)]
    [Category("TextBox")]
    [Description("Determine whether the control is always visible, or only visible when the cell is the current cell")]
    public bool AlwaysVisible
    {
      get { return _AlwaysVisible; }
      set
      {
        // When false, Paint draws only the cell background and text, and the frame appears only
        // through the real text box during Edit.
        _AlwaysVisible = value;
        Invalidate();
      }
    }

    /// <summary>
    ///   The alignment of text in the textbox
    /// </summary>
    [Browsable(true)]
    [Category("TextBox")]
    [Description("Determines how text is aligned in the cell")]
    public HorizontalAlignment TextAlign
    {
      get { return MyTextBox.TextAlign; }
      set
      {
        // The value is stored on the text box, and Paint maps it to a top-aligned
        // ContentAlignment, so painted and edited text line up the same way.
        MyTextBox.TextAlign = value;
        Invalidate();
      }
    }

    /// <summary>
    ///   Shows the TextBox as disabled when readonly, default=true
    /// </summary>
    [Browsable(true)]
    [Category("TextBox")]
    [Description("Determines whether or not the textbox is show disabled when the column is readonly")]
    public bool DisabledWhenReadOnly
    {
      get { return disabledWhenreadOnly; }
      set
      {
        // When true, Edit returns early for read-only cells so no text box appears, and Paint
        // passes the disabled flag to the ThemePainter drawing calls.
        disabledWhenreadOnly = value;
        Invalidate();
      }
    }

    #region MyMethodsHack
    /// <summary>
    ///   Smooths the scrolling of DataGrids, default=true
    /// </summary>
    [Browsable(true)]
    [Category("Cell")]
    [Description("Determines whether or not the scrolling follows standard DataGrid scrolling (false) or smoothes out the scrolling (true default)")]
    public bool SmoothScrolling
    {
      get { return smoothScrolling; }
      set { smoothScrolling = value; }
    }
    #endregion

    /// <summary>
    ///   Should the whole cell be filled with the selected BackColor color
    /// </summary>
    [Browsable(true)]
    [Category("Cell")]
    [Description("Determines whether to fill the entire cell with the selected BackColor color")]
    public bool FillCellWithBackColor
    {
      get { return fillCell; }
      set
      {
        // Paint uses this only when UsingTableStyleColors is false and the grid's selection
        // colours are not in use. In that case the whole cell is filled with BackColor instead of
        // the colour the grid passed in.
        fillCell = value;
        Invalidate();
      }
    }

    /// <summary>
    ///   Exposed the BackColor of the underlying textbox
    /// </summary>
    [Browsable(true)]
    [Category("TextBox")]
    [Description("The background color used to display the face of the control")]
    public Color BackColor
    {
      // This returns the stored default colour, not the text box's current BackColor, which Edit
      // overwrites with the active or table-style colour.
      get { return defaultBackColor; }
      set
      {
        // A transparent colour throws before the field changes, so the previous colour stays in
        // force; the other three colour setters follow the same rule.
        if (S2.ThemePainter.IsColorTransparent(value))
        {
          throw new Exception("Tortevio.ColumnStyles.TextBoxColumn does not support transparent BackColor");
        }
        defaultBackColor = value;
        Invalidate();
      }
    }

    /// <summary>
    ///   Exposed the ForeColor of the underlying textbox
    /// </summary>
    [Browsable(true)]
    [Category("TextBox")]
    [Description("The foreground color used to display text on the control")]
    public Color ForeColor
    {
      get { return defaultForeColor; }
      set
      {
        if (S2.ThemePainter.IsColorTransparent(value))
        {
          throw new Exception("Tortevio.ColumnStyles.TextBoxColumn does not support transparent ForeColor");
        }
        defaultForeColor = value;
        Invalidate();
      }
    }

    /// <summary>
    ///   Exposed the BackColor of the underlying textbox when the control has focus
    /// </summary>
    [Browsable(true)]
    [Category("TextBox")]
    [Description("The background color when the control has the focus")]
    public Color ActiveBackColor
    {
      // Only Edit reads this, and only when UsingTableStyleColors is false, to colour the text
      // box; Paint never uses the active pair.
      get { return activeBackColor; }
      set
      {
        if (S2.ThemePainter.IsColorTransparent(value))
        {
          throw new Exception("Tortevio.ColumnStyles.TextBoxColumn does not support transparent ActiveBackColor");
        }
        activeBackColor = value;
        Invalidate();
      }
    }

    /// <summary>
    ///   Exposed the ForeColor of the underlying textbox when the control has focus
    /// </summary>
    [Browsable(true)]
    [Category("TextBox")]
    [Description("The foreground color when the control has the focus")]
    public Color ActiveForeColor
    {
      get { return activeForeColor; }
      set
      {
        if (S2.ThemePainter.IsColorTransparent(value))
        {
          throw new Exception("Tortevio.ColumnStyles.TextBoxColumn does not support transparent ActiveForeColor");
        }
        activeForeColor = value;
        Invalidate();
      }
    }

    /// <summary>
    ///   Determines whether to use the TablesStyle Colors (true) or the above BackColor & ForeColor values (false)
    /// </summary>
    [Browsable(true)]
    [Category("TextBox")]
    [Description("Determines whether the colors in the cell are the TableStyle Colors or the user settable Colors")]
    public bool UsingTableStyleColors
    {
      get { return usingTableStyleColors; }
      set
      {
        // When true, both Edit and Paint take ForeColor from the table style and choose the back
        // colour by row parity. For example, row 3 gets AlternatingBackColor and row 4 gets
        // BackColor.
        usingTableStyleColors = value;
        Invalidate();
      }
    }

    /// <summary>
    ///   Sets whether the border of the underlying textbox are visible
    /// </summary>
    [Browsable(true)]
    [Category("TextBox")]
    [Description("Determines whether the textbox in the cell has a border or not")]
    public bool ShowBorder
    {
      get { return showBorder; }
      set
      {
        showBorder = value;
        // Fixed3D on the real box matches the frame that Paint draws through
        // ThemePainter.DrawEditBox when showBorder is set.
        MyTextBox.BorderStyle = (value == true) ? BorderStyle.Fixed3D : BorderStyle.None;
        Invalidate();
      }
    }

    /// <summary>
    ///   If true the text inside the box is selected when the user enters the cell, default= true
    /// </summary>
    [Browsable(true)]
    [Category("TextBox")]
    [Description("Determines whether the text is selected when the cell is entered")]
    public bool AutoSelect
    {
      // Edit reads this and selects all text right after loading the cell value.
      get { return autoSelect; }
      set { autoSelect = value; }
    }

    /// <summary>
    ///   Exposes the Multiline property of the underlying textbox
    ///   <p />
    ///   In addition to setting the textbox Multiline property (controlling whether the text can span more than one line)
    ///   this automatically sets AcceptsReturn, WordWrap and vertical scroll bars.
    /// </summary>
    [Browsable(true)]
    [Category("TextBox")]
    [Description(
      "In addition to setting the textbox Multiline property (controlling whether the text can span more than one line) this automatically sets AcceptsReturn and WordWrap. AcceptsTab is always false and cannot be changed."
      )]
    public bool Multiline
    {
      get { return isMultiline; }
      set
      {
        // Paint checks isMultiline for text wrapping and box height, while MyTextBox.Multiline
        // controls the drawn scroll strip and the extra 17 pixels in GetPreferredSize. Setting
        // both here keeps them in step.
        isMultiline = value;
        MyTextBox.WordWrap = value;
        MyTextBox.Multiline = value;
        MyTextBox.AcceptsReturn = value;
        MyTextBox.ScrollBars = value ? ScrollBars.Vertical : ScrollBars.None;
        Invalidate();
      }
    }

    /// <summary>
    ///   Exposes the MaxLength property of the underlying textbox, the maximum number of characters that can be entered into
    ///   the textbox
    /// </summary>
    [Browsable(true)]
    [Category("TextBox")]
    [Description("Specifies the maximum number of characters that can be entered into the textbox")]
    public int MaxLength
    {
      // This limits only typing in the text box; values painted from the data source are drawn in
      // full.
      get { return MyTextBox.MaxLength; }
      set { MyTextBox.MaxLength = value; }
    }

    /// <summary>
    ///   The format of the text displayed when the cell is not being edited
    /// </summary>
    [Browsable(true)]
    [Category("Misc")]
    [Description("The format for when the box has the edit focus")]
    public string Format
    {
      get { return format; }
      set
      {
        // Paint passes this to StringFormatter.Formatted for every value that is not DBNull; the
        // field defaults to "F2".
        format = value;
        Invalidate();
      }
    }

    /// <summary>
    ///   The format of the text shown in the textbox while the cell is being edited
    /// </summary>
    [Browsable(true)]
    [Category("Misc")]
    [Description("The format for when the textbox has the edit focus")]
    public string EditFormat
    {
      get { return editFormatted; }
      set
      {
        // This is applied once in Edit, when the value is loaded into the text box. Commit hands
        // the box's raw string to SetColumnValueAtRow.
        editFormatted = value;
        Invalidate();
      }
    }

    /// <summary>
    ///   Determines whether the textbox is inset slightly with a margin.
    ///   <p />
    ///   if true there is 2 pixels horizonal margin and a 1 pixel vertical margin
    /// </summary>
    [Browsable(true)]
    [Description("Shows a small margin round the control when true, when false the control fills the entire cell")]
    [Category("Cell")]
    public bool ShowCellMargins
    {
      get { return showCellMargins; }
      set
      {
        // Edit and Paint both inset by horizontalMarging on each side and verticalMarging at top
        // and bottom. For example, a 100x20 cell becomes 96x18, moved by (+2,+1).
        showCellMargins = value;
        Invalidate();
      }
    }

    /// <summary>
    /// This re-raises the text box's double-click as this column's DoubleClick, with the column as
    /// sender.
    /// </summary>
    private void TextBoxDoubleClick(object sender, System.EventArgs e)
    {
      OnDoubleClick(e);
    }

    /// <summary>
    /// The first key press of an edit session (inEdit set by Edit, inEditOnTextChange still false)
    /// marks the cell as changed and tells the grid through ColumnStartedEditing, so Commit will
    /// write the value later. Any later key press only forwards the event.
    /// </summary>
    private void TextBoxKeyPress(object sender, KeyPressEventArgs e)
    {
      if (inEdit && !inEditOnTextChange)
      {
        inEditOnTextChange = true;
        ColumnStartedEditing(MyTextBox);
        MyTextBox.Focus();
      }
      OnKeyPress(e);
    }

    private void TextBoxVisibleChanged(object sender, System.EventArgs e)
    {
      Control theSender = (Control)sender;
      bool vis = theSender.Visible;
    }

    /// <summary>
    /// This hides the text box so it cannot stay over rows that are moving, then calls
    /// SmoothScroller.StartScrolling.
    /// </summary>
    private void OnDataGridScroll(object sender, EventArgs e)
    {
      MyTextBox.Visible = false;
      SmoothScroller.StartScrolling();
    }

    /// <summary>
    /// This applies the same first-change check as TextBoxKeyPress and covers changes that arrive
    /// without a key press. Setting Text inside Edit does not trigger it, because Edit loads the
    /// text while inEdit is still false.
    /// </summary>
    private void TextBoxTextChanged(object sender, EventArgs e)
    {
      if (inEdit && !inEditOnTextChange)
      {
        inEditOnTextChange = true;
        ColumnStartedEditing(MyTextBox);
        MyTextBox.Focus();
      }
    }

    /// <summary>
    /// Once the text has changed, the box stays in place so the pending value survives until Commit
    /// or Abort. An untouched edit is simply ended and the box collapsed to empty bounds.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override void ConcedeFocus()
    {
      if (!inEditOnTextChange)
      {
        inEdit = false;
        MyTextBox.Bounds = Rectangle.Empty;
      }
    }

    /// <summary>
    /// Clearing both flags discards the edit. The text box keeps its text until the next Edit
    /// reloads it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override void Abort(int rowNum)
    {
      MyTextBox.Bounds = Rectangle.Empty;
      inEdit = false;
      inEditOnTextChange = false;
    }

    /// <summary>
    /// Every path returns true, so the grid treats the cell as committed even when CommitFailed
    /// declines a retry.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override bool Commit(CurrencyManager source, int rowNum)
    {
      // The box is collapsed first, whatever the outcome of the commit.
      MyTextBox.Bounds = Rectangle.Empty;
      if (!inEditOnTextChange)
      {
        inEdit = false; // we don't need to commit if it was never edited
        return true;
      }

      object newValue = null;
      bool loop = true;
      BeforeCommitEventArgs beforeArgs = null;
      CommitFailedEventArgs failedArgs = null;

      // Only the text box's text is committed. oldValue, captured in Edit, is what the box reverts
      // to if a failure is not retried.
      newValue = MyTextBox.Text;


      // Each pass raises BeforeCommit and writes the value. If the write throws, CommitFailed is
      // raised, and when the handler sets Retry, the next pass uses the handler's ProposedValue
      // instead of the text. For example, a handler could replace "abc" with "0" and retry.
      while (loop)
      {
        try
        {
          if (failedArgs != null)
          {
            newValue = failedArgs.ProposedValue;
          }
          // Text equal to NullText is stored as DBNull rather than as that literal string.
          if (NullText.Equals(newValue))
          {
            newValue = System.Convert.DBNull;
          }
          object cellCurrentRow = source.Current;
          object cellCurrentValue = GetColumnValueAtRow(source, rowNum);
          beforeArgs = new BeforeCommitEventArgs(cellCurrentRow, cellCurrentValue, newValue, rowNum);

          // A BeforeCommit handler can cancel, which skips the write and AfterCommit but still
          // ends the loop. It can also replace ProposedValue, which is the value actually written.
          OnBeforeCommit(this, beforeArgs);
          if (!beforeArgs.Cancel)
          {
            SetColumnValueAtRow(source, rowNum, beforeArgs.ProposedValue);

            // AfterCommit receives the value read before the write, so handlers see what the cell
            // held previously.
            OnAfterCommit(this, cellCurrentRow, cellCurrentValue, rowNum);
          }
          loop = false;
        }

        catch (Exception ex)
        {
          object cellCurrentRow = source.Current;
          object cellCurrentValue = GetColumnValueAtRow(source, rowNum);

          failedArgs = new CommitFailedEventArgs(cellCurrentRow,
                                                 cellCurrentValue,
                                                 beforeArgs.ProposedValue,
                                                 ex,
                                                 rowNum);

          OnCommitFailed(this, failedArgs);
          // When Retry is false, the text is restored to oldValue and the edit ends without
          // rethrowing the exception.
          loop = failedArgs.Retry;

          if (!failedArgs.Retry)
          {
            MyTextBox.Text = oldValue;
            inEdit = false;
            inEditOnTextChange = false;
            return true;
          }
        }
      }
      inEdit = false;
      inEditOnTextChange = false;
      return true;
    }

    /// <summary>
    /// Edit positions the text box over the cell and loads it. When inEdit is already true, the
    /// colour and loading blocks are skipped, so text already typed is kept.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override void Edit(CurrencyManager source,
                                 int rowNum,
                                 Rectangle bounds,
                                 bool readOnly,
                                 string instantText,
                                 bool cellIsVisible)
    {
      // ReadOnly is reset on each call because the single text box carries state over from the
      // previous cell.
      MyTextBox.ReadOnly = false;

      // A read-only cell with DisabledWhenReadOnly set gets no text box at all; otherwise the box
      // is shown but cannot be edited.
      if (readOnly || ReadOnly)
      {
        if (disabledWhenreadOnly)
        {
          return;
        }

        MyTextBox.ReadOnly = true;
      }

      // For DataTable-backed sources the DataColumn's own ReadOnly flag is also honoured. If this
      // row has an error in this column, the box gives up 15 pixels of width: on the left in
      // left-to-right layout (X moves right), and on the right otherwise.
      if (source.Current is DataRowView)
      {
        DataRowView rowView = (DataRowView)source.Current;
        DataRow row = rowView.Row;
        DataColumnCollection columns = row.Table.Columns;
        if (columns[MappingName].ReadOnly)
        {
          if (disabledWhenreadOnly)
          {
            return;
          }

          MyTextBox.ReadOnly = true;
        }
        if (row.HasErrors)
        {
          DataColumn[] cols = row.GetColumnsInError();
          foreach (var col in cols)
          {
            // Column names are compared case-insensitively by upper-casing both.
            if (col.ColumnName.ToUpper() == MappingName.ToUpper())
            {
              if (MyTextBox.RightToLeft == RightToLeft.No)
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

      // Colours and the CellEdit event are set up only when a new edit starts.
      if (!inEdit)
      {
        Color foreClr, backClr;
        if (usingTableStyleColors)
        {
          foreClr = this.DataGridTableStyle.ForeColor;
          if (rowNum%2 != 0)
          {
            backClr = this.DataGridTableStyle.AlternatingBackColor;
          }
          else
          {
            backClr = this.DataGridTableStyle.BackColor;
          }
        }
        else
        {
          // Without table-style colours the active pair is used, not BackColor and ForeColor, so
          // the cell being edited can look different from the painted cells.
          backClr = this.activeBackColor;
          foreClr = this.activeForeColor;
        }

        object cellCurrentRow = source.Current;
        object cellCurrentValue = GetColumnValueAtRow(source, rowNum);

        var editArgs = new CellEditEventArgs(cellCurrentRow, cellCurrentValue, rowNum, false, foreClr, backClr);
        // CellEdit handlers can mark the cell read-only or change the colours, and both are read
        // back from the event args below.
        OnCellEdit(this, editArgs);
        // With DisabledWhenReadOnly set, a cell that a handler makes read-only gets a visible text
        // box with empty bounds that still takes focus, so nothing is shown in the cell.
        if (editArgs.ReadOnly)
        {
          if (disabledWhenreadOnly)
          {
            if (cellIsVisible)
            {
              MyTextBox.Bounds = Rectangle.Empty;
              MyTextBox.Visible = true;
            }
            MyTextBox.Focus();
            return;
          }

          MyTextBox.ReadOnly = true;
        }


        MyTextBox.ForeColor = editArgs.ControlForeColor;
        MyTextBox.BackColor = editArgs.ControlBackColor;
      }

      if (!inEdit)
      {
        // When the cell is out of view, the box is only hidden and no edit starts.
        if (cellIsVisible)
        {
          Rectangle myBounds = bounds;
          {
            if (showCellMargins)
            {
              myBounds.X += horizontalMarging;
              myBounds.Y += verticalMarging;
              myBounds.Height -= verticalMarging*2;
              myBounds.Width -= horizontalMarging*2;
            }
          }

          MyTextBox.Bounds = myBounds;
          MyTextBox.Visible = true;
          MyTextBox.Text = "";
          object val = GetColumnValueAtRow(source, rowNum);

          // A DBNull value shows NullText; any other value is formatted with EditFormat.
          if (val is DBNull)
          {
            val = NullText;
            MyTextBox.Text = val.ToString();
          }
          else
          {
            MyTextBox.Text = StringFormatter.Formatted(val, editFormatted);
          }

          if (autoSelect)
          {
            MyTextBox.SelectAll();
          }

          // oldValue is the formatted text, which Commit puts back into the box when a failed
          // commit is not retried.
          oldValue = MyTextBox.Text;

          // A read-only box never sets inEdit, so key presses and text changes in it never start
          // an edit.
          if (!MyTextBox.ReadOnly)
          {
            inEdit = true;
          }
          MyTextBox.Focus();
          return;
        }

        MyTextBox.Visible = false;
      }
    }

    /// <summary>
    /// The minimum height is the text box height plus one vertical margin; for example, a 20-pixel
    /// box gives 21.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override int GetMinimumHeight()
    {
      return MyTextBox.Height + verticalMarging;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override int GetPreferredHeight(Graphics g, object value)
    {
      // This measures the value's string in the grid's font and adds top and bottom margins. Any
      // exception, including the NullReferenceException from a null value, falls back to the
      // minimum-height sum.
      try
      {
        string s = value.ToString();
        var sz = Size.Ceiling(g.MeasureString(s, DataGridTableStyle.DataGrid.Font));

        sz.Height += verticalMarging*2;
        return sz.Height;
      }
      catch
      {
        return MyTextBox.Height + verticalMarging;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override Size GetPreferredSize(Graphics g, object value)
    {
      // The width adds both horizontal margins, one pixel for a solid grid line, and 17 more for
      // the multiline scroll strip. For example, text measuring 60x15 gives 65x17 with solid
      // lines, or 82x17 when multiline. On failure the size is 50 wide at the minimum height.
      try
      {
        string s = value.ToString();
        var sz = Size.Ceiling(g.MeasureString(s, DataGridTableStyle.DataGrid.Font));
        sz.Width = (sz.Width + (horizontalMarging*2) + ((DataGridTableStyle.GridLineStyle == DataGridLineStyle.Solid) ? 1 : 0));
        sz.Height += verticalMarging*2;
        if (MyTextBox.Multiline)
        {
          sz.Width += 17;
        }
        return sz;
      }
      catch
      {
        return new Size(50, GetMinimumHeight());
      }
    }


    /// <summary>
    /// When attached to a grid, this hands the grid to the text box. Outside design mode it also
    /// repaints whenever the table style's ReadOnly changes. A null grid does nothing.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override void SetDataGridInColumn(System.Windows.Forms.DataGrid value)
    {
      if (value != null)
      {
        MyTextBox.SetDataGrid(value);
        if (!base.DesignMode)
        {
          if (DataGridTableStyle != null)
          {
            DataGridTableStyle.ReadOnlyChanged += new EventHandler(OnDataGridPropertyChanged);
          }
        }
      }
    }

    /// <summary>
    /// This forwards with alignToRight set to false.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override void Paint(System.Drawing.Graphics g,
                                  System.Drawing.Rectangle bounds,
                                  CurrencyManager source,
                                  int rowNum)
    {
      Paint(g, bounds, source, rowNum, false);
    }

    /// <summary>
    /// This builds brushes from the column's default colours; the main overload may still replace
    /// them after CellPaint.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override void Paint(System.Drawing.Graphics g,
                                  System.Drawing.Rectangle bounds,
                                  CurrencyManager source,
                                  int rowNum,
                                  bool alignToRight)
    {
      var backBrush = new SolidBrush(BackColor);
      var foreBrush = new SolidBrush(ForeColor);
      Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
    }

    /// <summary>
    /// This draws one cell without using the real text box. It decides visibility and the disabled
    /// state, reserves room for a row error, formats the value and picks colours. It then lets
    /// CellPaint adjust the colours, fills the cell and, when AlwaysVisible is set, draws a mock
    /// edit box (plus a mock scroll bar for multiline cells) before drawing the text.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override void Paint(Graphics g,
                                  Rectangle bounds,
                                  CurrencyManager source,
                                  int rowNum,
                                  Brush backBrush,
                                  Brush foreBrush,
                                  bool alignToRight)
    {
      var backColor = ((SolidBrush)backBrush).Color;
      var foreColor = ((SolidBrush)foreBrush).Color;

      Color realBackColor = ((SolidBrush)backBrush).Color;
      // The colours are treated as selection colours only when both brushes match the table
      // style's SelectionBackColor and SelectionForeColor.
      bool usingDataGridSelectionColors = ((realBackColor == DataGridTableStyle.SelectionBackColor) && (foreColor == DataGridTableStyle.SelectionForeColor));
      var pt = new Point(bounds.X, bounds.Y);

      // Hit-testing the cell's top-left point tells whether the cell is being drawn in the
      // parent-rows band.
      DataGrid.HitTestInfo info = DataGridTableStyle.DataGrid.HitTest(pt);
      bool isOnRow = (info.Type == DataGrid.HitTestType.ParentRows);
      bool show = true;
      if (!_VisibleInParentRow)
      {
        if (isOnRow)
        {
          show = false;
        }
      }

      bool disabled = false;
      if (disabledWhenreadOnly)
      {
        // A cell counts as disabled if the table style, the column, the grid or the bound
        // DataColumn is read-only, but only when DisabledWhenReadOnly is set.
        disabled = DataGridTableStyle.ReadOnly || ReadOnly || DataGridTableStyle.DataGrid.ReadOnly;
        if (!disabled)
        {
          if (source.Current is DataRowView)
          {
            DataRowView rowView = (DataRowView)source.Current;
            DataRow row = rowView.Row;
            DataColumnCollection columns = row.Table.Columns;
            disabled = columns[MappingName].ReadOnly;
          }
        }
      }

      // In left-to-right layout, a DataTable row with an error in this column shrinks the cell
      // width by 15 pixels before any drawing.
      if (!alignToRight)
      {
        if (source.Current is DataRowView)
        {
          DataRowView rowView = (DataRowView)source.List[rowNum];
          DataRow row = rowView.Row;
          if (row.HasErrors)
          {
            DataColumn[] cols = row.GetColumnsInError();
            foreach (var col in cols)
            {
              if (col.ColumnName.ToUpper() == MappingName.ToUpper())
              {
                bounds.Width -= 15;
              }
            }
          }
        }
      }

      // The initial MyTextBox.Text is always replaced below: painted cells show the bound value
      // formatted with Format, never the text being edited.
      string displayString = MyTextBox.Text;
      object val = GetColumnValueAtRow(source, rowNum);

      if (val is DBNull)
      {
        val = NullText;
        displayString = val.ToString();
      }
      else
      {
        displayString = StringFormatter.Formatted(val, format);
      }
      {
        var myBounds = bounds;
        if (showCellMargins)
        {
          myBounds.X += horizontalMarging;
          myBounds.Y += verticalMarging;
          myBounds.Height -= verticalMarging*2;
          myBounds.Width -= horizontalMarging*2;
        }

        // Single-line cells draw a box only as tall as the text box, anchored at the top, even in
        // a taller row.
        if (!isMultiline)
        {
          myBounds.Height = MyTextBox.Height;
        }
        // The clip starts as the full cell and is trimmed so painting stays off the row headers.
        // In right-to-left layout the width is cut at the grid width minus the header width, less
        // 2. Otherwise X moves 2 pixels past the header; for example, a header 35 wide and X of 10
        // give X of 37.
        var rect = bounds;
        {
          int rowHeaderWidth = DataGridTableStyle.RowHeaderWidth;

          if (DataGridTableStyle.RowHeadersVisible)
          {
            if (alignToRight)
            {
              if (rect.X + rect.Width > DataGridTableStyle.DataGrid.Width - rowHeaderWidth)
              {
                rect.Width = DataGridTableStyle.DataGrid.Width - rowHeaderWidth - rect.X - 2;
              }
            }
            else
            {
              if (rect.X < rowHeaderWidth)
              {
                rect.X = rowHeaderWidth + 2;
              }
            }
          }
          g.SetClip(rect);
          // Column colours replace the grid's colours only for normal rows; selected rows and
          // parent-row cells keep the brush colours passed in. realBackColor, the whole-cell fill,
          // becomes the column BackColor only when FillCellWithBackColor is set.
          if (!isOnRow && !usingDataGridSelectionColors)
          {
            if (usingTableStyleColors)
            {
              foreColor = DataGridTableStyle.ForeColor;
              if (rowNum%2 != 0)
              {
                backColor = DataGridTableStyle.AlternatingBackColor;
              }
              else
              {
                backColor = DataGridTableStyle.BackColor;
              }
            }
            else
            {
              backColor = defaultBackColor;
              foreColor = defaultForeColor;
              if (fillCell)
              {
                realBackColor = backColor;
              }
            }
          }

          object cellCurrentRow = source.List[rowNum];
          object cellCurrentValue = GetColumnValueAtRow(source, rowNum);

          // CellPaint handlers receive the cell fill colour, the text colour and the box colour,
          // and may change any of them; the brushes below are rebuilt from what they return.
          var paintArgs = new CellPaintEventArgs(cellCurrentRow,
                                                 cellCurrentValue,
                                                 rowNum,
                                                 realBackColor,
                                                 foreColor,
                                                 backColor,
                                                 usingDataGridSelectionColors,
                                                 isOnRow);
          OnCellPaint(this, paintArgs);

          backBrush = new SolidBrush(paintArgs.ControlBackColor);
          foreBrush = new SolidBrush(paintArgs.ControlForeColor);

          var cellBackBrush = new SolidBrush(paintArgs.CellBackColor);
          g.FillRectangle(cellBackBrush, bounds);
          // Text is always top-aligned; only the horizontal part follows TextAlign.
          ContentAlignment align = 0;
          {
            switch (MyTextBox.TextAlign)
            {
              case HorizontalAlignment.Center:
                align = ContentAlignment.TopCenter;
                break;
              case HorizontalAlignment.Right:
                align = ContentAlignment.TopRight;
                break;
              default:
                align = ContentAlignment.TopLeft;
                break;
            }
          }
          var format = StringFormatter.CreateStringFormat(alignToRight, align, isMultiline, myStringTrimming);

          // newRect is the text area. In left-to-right layout it starts 1 pixel right and 3 pixels
          // down inside the box and loses 6 pixels of height. Without a border, the text instead
          // starts 2 pixels left of the box.
          var newRect = myBounds;
          if (!alignToRight)
          {
            newRect.X += 1;
            newRect.Y += 3;
            newRect.Height -= 6;

            // The mock box is drawn only when AlwaysVisible is set and the cell is not suppressed
            // in the parent rows.
            if (_AlwaysVisible && show != false)
            {
              if (showBorder)
              {
                S2.ThemePainter.DrawEditBox(g, myBounds, disabled, backBrush);
              }
              else
              {
                newRect = myBounds;
                newRect.X -= 2;
                g.FillRectangle(backBrush, myBounds);
              }

              // Multiline cells get a 17-pixel mock scroll strip at the box's right edge, so the
              // text area gives up 15 pixels, or 18 when right-aligned.
              if (MyTextBox.Multiline)
              {
                var upDownRectangle = myBounds;
                if (showBorder)
                {
                  upDownRectangle.X -= 2;
                  upDownRectangle.Y += 2;
                  upDownRectangle.Height -= 4;
                }
                newRect.Width -= 15;
                if (this.MyTextBox.TextAlign == HorizontalAlignment.Right)
                {
                  newRect.Width -= 3;
                }
                // bigEnough is passed to both DrawScrollBarButton calls and stays true when the
                // text fits. The text does not fit if it is taller than the area, or if it is
                // wider and the wrapped line count times the line height exceeds the height. For
                // example, a 250x15 string in a 100x40 area needs 3 lines, which is 45 pixels, so
                // it does not fit. Disabled cells always keep true.
                var bigEnoughString = Size.Ceiling(g.MeasureString(displayString, DataGridTableStyle.DataGrid.Font));
                var bigEnough = true;
                if (!disabled)
                {
                  if (bigEnoughString.Height > newRect.Height)
                  {
                    bigEnough = false;
                  }
                  else if (bigEnoughString.Width > newRect.Width &&
                           Math.Ceiling(bigEnoughString.Width/(double)newRect.Width)*bigEnoughString.Height > newRect.Height)
                  {
                    bigEnough = false;
                  }
                }

                var rectangle = upDownRectangle;
                rectangle.X = rectangle.X + rectangle.Width - 17;
                rectangle.Width = 17;
                // Each arrow button is 17 pixels tall when the strip is over 34 pixels, otherwise
                // half the strip. For example, a 20-pixel strip gives two 10-pixel buttons and a
                // zero-height thumb between them.
                rectangle.Height = (upDownRectangle.Height > 34) ? 17 : upDownRectangle.Height/2;

                var rectangle2 = rectangle;
                rectangle2.Y = upDownRectangle.Y + upDownRectangle.Height - rectangle2.Height;

                var rectangle4 = new Rectangle(rectangle.X,
                                               rectangle.Bottom,
                                               rectangle.Width,
                                               rectangle2.Top - rectangle.Bottom);
                S2.ThemePainter.DrawScrollBarThumb(g, rectangle4, true, disabled);
                S2.ThemePainter.DrawScrollBarButton(g, rectangle, ScrollButton.Up, bigEnough);
                S2.ThemePainter.DrawScrollBarButton(g, rectangle2, ScrollButton.Down, bigEnough);
              }
            }
            else if (!showBorder)
            {
              newRect = myBounds;
              newRect.X -= 2;
            }
          }
          else
          {
            // Right-to-left layout mirrors the branch above: the scroll strip sits at the box's
            // left edge, and the text area loses 20 pixels of width and starts 20 pixels further
            // right.
            newRect.X -= 2;
            if (_AlwaysVisible)
            {
              if (show)
              {
                newRect.Y += 3;

                if (showBorder)
                {
                  S2.ThemePainter.DrawEditBox(g, myBounds, disabled, backBrush);
                }
                else
                {
                  newRect = myBounds;
                  g.FillRectangle(backBrush, myBounds);
                }
                if (this.MyTextBox.TextAlign == HorizontalAlignment.Right)
                {
                  newRect.X += 3;
                }
                if (MyTextBox.Multiline)
                {
                  var upDownRectangle2 = myBounds;
                  if (showBorder)
                  {
                    upDownRectangle2.X += 1;
                    upDownRectangle2.Y += 2;
                    upDownRectangle2.Height -= 4;
                    newRect.Height -= 6;
                  }
                  else
                  {
                    upDownRectangle2.X -= 1;
                  }
                  newRect.Width -= 20;
                  if (this.MyTextBox.TextAlign == HorizontalAlignment.Left)
                  {
                    newRect.Width -= 2;
                  }
                  var bigEnoughString = Size.Ceiling(g.MeasureString(displayString, DataGridTableStyle.DataGrid.Font));
                  var bigEnough = true;
                  if (!disabled)
                  {
                    if (bigEnoughString.Height > newRect.Height)
                    {
                      bigEnough = false;
                    }
                    else if (bigEnoughString.Width > newRect.Width &&
                             Math.Ceiling(bigEnoughString.Width/(double)newRect.Width)*bigEnoughString.Height > newRect.Height)
                    {
                      bigEnough = false;
                    }
                  }

                  var rectangle5 = upDownRectangle2;
                  newRect.X += 20;
                  rectangle5.Width = 17;
                  rectangle5.Height = (upDownRectangle2.Height > 34) ? 17 : upDownRectangle2.Height/2;

                  var rectangle7 = rectangle5;
                  rectangle7.Y = upDownRectangle2.Y + upDownRectangle2.Height - rectangle7.Height;


                  var rectangle8 = new Rectangle(rectangle5.X,
                                                 rectangle5.Bottom,
                                                 rectangle5.Width,
                                                 rectangle7.Top - rectangle5.Bottom);
                  S2.ThemePainter.DrawScrollBarThumb(g, rectangle8, true, disabled);
                  S2.ThemePainter.DrawScrollBarButton(g, rectangle5, ScrollButton.Up, bigEnough);
                  S2.ThemePainter.DrawScrollBarButton(g, rectangle7, ScrollButton.Down, bigEnough);
                }
              }
            }
          }

          // The text is drawn last, over the box, with the brush built from CellPaint's colour,
          // and then the clip is reset for the grid's next drawing.
          S2.ThemePainter.DrawString(g, displayString, DataGridTableStyle.DataGrid.Font, foreBrush, newRect, format, disabled);

          g.ResetClip();
        }
      }
    }

    /// <summary>
    /// This hides the base Invalidate. Outside design mode, once the column is attached to a table
    /// style, it repaints the whole grid and hides the text box until Edit shows it again.
    /// </summary>
    private new void Invalidate()
    {
      if (!base.DesignMode && DataGridTableStyle != null)
      {
        DataGridTableStyle.DataGrid?.Invalidate();
        MyTextBox.Visible = false;
      }
    }

    private void OnDataGridPropertyChanged(object sender, EventArgs e)
    {
      Invalidate();
    }


    /// <summary>
    /// Paint uses the default pair and Edit uses the active pair. All four are replaced in the
    /// constructor by the text box's window colours.
    /// </summary>
    private Color defaultBackColor = default(Color);

    private Color defaultForeColor = default(Color);

    private Color activeBackColor = default(Color);

    private Color activeForeColor = default(Color);
    /// <summary>
    /// This is the backing delegate for DoubleClick. The add and remove accessors are marked
    /// Synchronized, so they lock on this instance.
    /// </summary>
    private event EventHandler DoubleClickEvent;

    public event EventHandler DoubleClick
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        DoubleClickEvent += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        DoubleClickEvent -= value;
      }
    }

    /// <summary>
    /// The event is raised with the column, not the text box, as sender.
    /// </summary>
    private void OnDoubleClick(EventArgs args)
    {
      EventArgs e = args;
      DoubleClickEvent?.Invoke(this, e);
    }

    private event KeyPressEventHandler KeyPressEvent;
    public event KeyPressEventHandler KeyPress
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        KeyPressEvent += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        KeyPressEvent -= value;
      }
    }

    private void OnKeyPress(KeyPressEventArgs args)
    {
      KeyPressEventHandler handler = KeyPressEvent;
      KeyPressEventArgs e = args;
      if (handler != null)
      {
        handler(this, e);
      }
    }

    /// <summary>
    /// BeforeCommit is raised from Commit before each write attempt; handlers may cancel the write
    /// or change ProposedValue.
    /// </summary>
    public delegate void BeforeCommitEventHandler(object source, BeforeCommitEventArgs e);

    private event BeforeCommitEventHandler BeforeCommitEvent;

    public event BeforeCommitEventHandler BeforeCommit
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        BeforeCommitEvent += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        BeforeCommitEvent -= value;
      }
    }

    private void OnBeforeCommit(object source, BeforeCommitEventArgs e)
    {
      BeforeCommitEvent?.Invoke(this, e);
    }

    /// <summary>
    /// AfterCommit is raised after a successful write with the row, the value before the write and
    /// the row number.
    /// </summary>
    public delegate void AfterCommitEventHandler(object source, AfterCommitEventArgs e);

    private event AfterCommitEventHandler AfterCommitEvent;

    public event AfterCommitEventHandler AfterCommit
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        AfterCommitEvent += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        AfterCommitEvent -= value;
      }
    }

    /// <summary>
    /// The args are built here, so handlers get the previous value but not the newly written one.
    /// </summary>
    private void OnAfterCommit(object source, object currentRow, object previousValue, int position)
    {
      var e = new AfterCommitEventArgs(currentRow, previousValue, position);
      AfterCommitEvent?.Invoke(this, e);
    }

    /// <summary>
    /// CommitFailed is raised when the write throws; setting Retry makes Commit try again with the
    /// handler's ProposedValue.
    /// </summary>
    public delegate void CommitFailedEventHandler(object source, CommitFailedEventArgs e);

    private event CommitFailedEventHandler CommitFailedEvent;
    public event CommitFailedEventHandler CommitFailed
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        CommitFailedEvent += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        CommitFailedEvent -= value;
      }
    }

    private void OnCommitFailed(object source, CommitFailedEventArgs e)
    {
      CommitFailedEvent?.Invoke(this, e);
    }

    /// <summary>
    /// CellPaint is raised once for every painted cell, so handlers run on every repaint.
    /// </summary>
    public delegate void CellPaintEventHandler(object source, CellPaintEventArgs e);

    private event CellPaintEventHandler CellPaintEvent;
    public event CellPaintEventHandler CellPaint
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        CellPaintEvent += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        CellPaintEvent -= value;
      }
    }

    private void OnCellPaint(object source, CellPaintEventArgs e)
    {
      CellPaintEvent?.Invoke(this, e);
    }

    /// <summary>
    /// CellEdit is raised when a new edit starts; handlers may make the cell read-only or change
    /// the text box colours.
    /// </summary>
    public delegate void CellEditEventHandler(object source, CellEditEventArgs e);

    private event CellEditEventHandler CellEditEvent;
    public event CellEditEventHandler CellEdit
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        CellEditEvent += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        CellEditEvent -= value;
      }
    }

    private void OnCellEdit(object source, CellEditEventArgs e)
    {
      CellEditEvent?.Invoke(this, e);
    }

    /// <summary>
    /// This is the one text box shared by all rows, so only one cell can be edited at a time.
    /// </summary>
    private ALVIRIOMemoTextBox MyTextBox = null;
    private bool autoSelect = true;
    private bool showBorder = false;
    private bool isMultiline = false;
    private bool fillCell = false;
    private string format = "F2";
    private string editFormatted = "F2";
    /// <summary>
    /// inEdit means an editable cell holds the text box, and inEditOnTextChange means its text has
    /// changed since. Commit writes only when the second is true, and ConcedeFocus keeps the box in
    /// place while it is.
    /// </summary>
    private bool inEdit = false;
    private bool inEditOnTextChange = false;
    private string oldValue = string.Empty;

    private bool disabledWhenreadOnly = true;
    private bool showCellMargins = true;
    /// <summary>
    /// These are the pixels inset per side when ShowCellMargins is true, and the margins added by
    /// the height and size methods.
    /// </summary>
    private int horizontalMarging = 2;
    private int verticalMarging = 1;
    private bool usingTableStyleColors = true;

    private bool smoothScrolling = true;

    private bool _AlwaysVisible = true;
    private bool _VisibleInParentRow = true;

    private StringTrimming myStringTrimming = StringTrimming.None;
  }
}
