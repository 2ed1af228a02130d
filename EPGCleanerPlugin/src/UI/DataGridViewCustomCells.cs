/*
 * Grid column and cell types for a DataGridView. The text and check-box cells replace a null value
 * with an empty string or false, both when the grid reads a value and when it stores one, so code
 * that reads these columns never gets null. The text cell also names an editing control that never
 * starts an edit with all of its text selected. The check-box and button cells draw a greyed,
 * disabled look whenever the cell is ReadOnly, and use the base painting otherwise. Each column
 * installs its matching cell as the template in its constructor, and its CellTemplate setter
 * refuses other cell types.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.ComponentModel;
using System.Diagnostics;

namespace EPGCleanerPlugin.UI
{
  /// <summary>
  /// Column whose rows are built from DGVNoNullsTextBoxCell, so every cell in it gets the
  /// null-to-empty-string behaviour.
  /// </summary>
  [ToolboxBitmap(typeof(DataGridViewTextBoxColumn), "DataGridViewTextBoxColumn.bmp")]
  public class DGVNoNullsTextBoxColumn : DataGridViewTextBoxColumn
  {
    [DebuggerStepThrough()]
    public DGVNoNullsTextBoxColumn()
    {
      // This assignment goes through the overridden setter below, and the grid copies this
      // template for each new row.
      this.CellTemplate = new DGVNoNullsTextBoxCell();
    }

    [DebuggerStepThrough()]
    public override object Clone()
    {
      return base.Clone() as DGVNoNullsTextBoxColumn;
    }

    public override DataGridViewCell CellTemplate
    {
      get
      {
        return base.CellTemplate;
      }
      set
      {
        // Any other cell type throws ArgumentException, and so does null, because a null reference
        // fails the is test, so the template is always a DGVNoNullsTextBoxCell.
        if (!(value is DGVNoNullsTextBoxCell))
        {
          throw new System.ArgumentException("Invalid cell type, DGVNoNullsTextBoxColumns can only contain DGVNoNullsTextBoxCells");
        }
        else
        {
          base.CellTemplate = value;
        }
      }
    }
  }

  /// <summary>
  /// Text cell that never hands null on: null becomes string.Empty on both read and write.
  /// </summary>
  public class DGVNoNullsTextBoxCell : DataGridViewTextBoxCell
  {
    [DebuggerStepThrough()]
    public DGVNoNullsTextBoxCell()
      : base()
    {
    }

    [DebuggerStepThrough()]
    public override object Clone()
    {
      return base.Clone() as DGVNoNullsTextBoxCell;
    }

    /// <summary>
    /// The grid creates an instance of this type when a cell of this kind enters edit mode.
    /// </summary>
    public override Type EditType
    {
      get
      {
        return typeof(DGVTextBoxEditingControl);
      }
    }

    [DebuggerStepThrough()]
    protected override object GetValue(int rowIndex)
    {
      // Only a null reference is replaced; DBNull.Value is an object, so it passes through
      // unchanged.
      object normaliseValue = base.GetValue(rowIndex);
      return (normaliseValue != null) ? normaliseValue : string.Empty;
    }

    [DebuggerStepThrough()]
    protected override bool SetValue(int rowIndex, object value)
    {
      // Null is replaced before the base call, so the base store receives an empty string instead
      // of null.
      if (value == null)
      {
        value = string.Empty;
      }

      return base.SetValue(rowIndex, value);
    }
  }
  
  /// <summary>
  /// Editing control named by DGVNoNullsTextBoxCell.EditType.
  /// </summary>
  public class DGVTextBoxEditingControl : DataGridViewTextBoxEditingControl, IDataGridViewEditingControl
  {
    [DebuggerStepThrough()]
    public override void PrepareEditingControlForEdit(bool selectAll)
    {
      // The requested selectAll is ignored and false is passed on, so entering edit mode never
      // selects the whole text.
      base.PrepareEditingControlForEdit(false);
    }
  }
  
  /// <summary>
  /// Check-box column whose cells default to false and draw a disabled look when read-only.
  /// </summary>
  [ToolboxBitmap(typeof(DataGridViewCheckBoxColumn), "DataGridViewCheckBoxColumn.bmp")]
  public class DGVNoNullsCheckBoxColumn : DataGridViewCheckBoxColumn
  {
    [DebuggerStepThrough()]
    public DGVNoNullsCheckBoxColumn()
      : base()
    {
      this.CellTemplate = new DGVNoNullsCheckBoxCell();
    }

    [DebuggerStepThrough()]
    public override object Clone()
    {
      return base.Clone() as DGVNoNullsCheckBoxColumn;
    }

    public override DataGridViewCell CellTemplate
    {
      get
      {
        return base.CellTemplate;
      }
      // The setter accepts any value, null included, while the base template is still null; once a
      // template is set, only a DGVNoNullsCheckBoxCell is allowed.
      set
      {
        // Mono's base constructor sets its own template first; the constructor here replaces it.
        if (!(value is DGVNoNullsCheckBoxCell) && base.CellTemplate != null)
          throw new System.ArgumentException("Invalid cell type, DGVNoNullsCheckBoxColumns can only contain DGVNoNullsCheckBoxCells");
        else
          base.CellTemplate = value;
      }
    }
  }

  /// <summary>
  /// Check-box cell that treats null as false on read and write, and paints a disabled glyph when
  /// ReadOnly.
  /// </summary>
  public class DGVNoNullsCheckBoxCell : DataGridViewCheckBoxCell
  {
    [DebuggerStepThrough()]
    public DGVNoNullsCheckBoxCell()
      : base()
    {
    }

    [DebuggerStepThrough()]
    public override object Clone()
    {
      return base.Clone() as DGVNoNullsCheckBoxCell;
    }

    [DebuggerStepThrough()]
    protected override object GetValue(int rowIndex)
    {
      object normaliseValue = base.GetValue(rowIndex);
      // An empty cell reads as boxed false, so casting the value to bool does not fail on it.
      return (normaliseValue != null) ? normaliseValue : false;
    }

    [DebuggerStepThrough()]
    protected override bool SetValue(int rowIndex, object value)
    {
      if (value == null)
      {
        value = false;
      }
      return base.SetValue(rowIndex, value);
    }

    [DebuggerStepThrough()]
    protected override void Paint(
      Graphics graphics,
      Rectangle clipBounds,
      Rectangle cellBounds,
      int rowIndex,
      DataGridViewElementStates elementState,
      object value,
      object formattedValue,
      string errorText,
      DataGridViewCellStyle cellStyle,
      DataGridViewAdvancedBorderStyle advancedBorderStyle,
      DataGridViewPaintParts paintParts)
    {
      // A read-only cell is painted entirely here; the base painting is used only for editable
      // cells.
      if (this.ReadOnly)
      {
        /// Paint the background
        if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
        {
          // A selected read-only cell still shows the selection background colour from the cell
          // style.
          SolidBrush cellBackground = (this.Selected) ?
            new SolidBrush(cellStyle.SelectionBackColor) :
            new SolidBrush(cellStyle.BackColor);

          graphics.FillRectangle(cellBackground, cellBounds);
          cellBackground.Dispose();
        }

        /// Paint the border
        if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
          this.PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);

        // Only a boxed bool true shows as checked; any other value, such as a CheckState or a
        // string, draws as unchecked.
        CheckBoxState cbState = (value is bool && (bool)value) ?
          CheckBoxState.CheckedDisabled :
          CheckBoxState.UncheckedDisabled;

        // Centres a 16-pixel glyph with a one-pixel nudge: a cell at X 100 that is 60 wide gives
        // 100 + 22 + 1 = 123. The glyph is drawn whatever paintParts asks for.
        Point p = new Point(cellBounds.X + (cellBounds.Width - 16) / 2 + 1,
                                cellBounds.Y + (cellBounds.Height - 16) / 2 + 1);

        CheckBoxRenderer.DrawCheckBox(graphics, p, cbState);
      }
      else
      {
        /// Not read only, paint normally
        base.Paint(
          graphics,
          clipBounds,
          cellBounds,
          rowIndex,
          elementState,
          value,
          formattedValue,
          errorText,
          cellStyle,
          advancedBorderStyle,
          paintParts);
      }
    }
  }
  
  /// <summary>
  /// Button column whose cells draw as disabled buttons when read-only.
  /// </summary>
  [ToolboxBitmap(typeof(DataGridViewButtonColumn), "DataGridViewButtonColumn.bmp")]
  public class DGVDisableButtonColumn : DataGridViewButtonColumn
  {
    [DebuggerStepThrough()]
    public DGVDisableButtonColumn()
    {
      this.CellTemplate = new DGVDisableButtonCell();
    }

    [DebuggerStepThrough()]
    public override object Clone()
    {
      return base.Clone() as DGVDisableButtonColumn;
    }

    public override DataGridViewCell CellTemplate
    {
      get
      {
        return base.CellTemplate;
      }
      set
      {
        // Like the other columns, a null value or another cell type throws, so the template is
        // always a DGVDisableButtonCell.
        if (!(value is DGVDisableButtonCell))
        {
          throw new System.ArgumentException("Invalid cell type, DGVDisableButtonColumns can only contain DGVDisableButtonCells");
        }
        else
        {
          base.CellTemplate = value;
        }
      }
    }
  }

  /// <summary>
  /// Button cell that draws a disabled push button with grey text when ReadOnly and a normal button
  /// otherwise.
  /// </summary>
  public class DGVDisableButtonCell : DataGridViewButtonCell
  {
    [DebuggerStepThrough()]
    public DGVDisableButtonCell()
      : base()
    {
    }

    [DebuggerStepThrough()]
    public override object Clone()
    {
      return base.Clone() as DGVDisableButtonCell;
    }

    [DebuggerStepThrough()]
    protected override void Paint(
      Graphics graphics,
      Rectangle clipBounds,
      Rectangle cellBounds,
      int rowIndex,
      DataGridViewElementStates elementState,
      object value,
      object formattedValue,
      string errorText,
      DataGridViewCellStyle cellStyle,
      DataGridViewAdvancedBorderStyle advancedBorderStyle,
      DataGridViewPaintParts paintParts)
    {
      if (this.ReadOnly)
      {
        /// Paint the background
        if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
        {
          SolidBrush cellBackground = (this.Selected) ?
            new SolidBrush(cellStyle.SelectionBackColor) :
            new SolidBrush(cellStyle.BackColor);

          graphics.FillRectangle(cellBackground, cellBounds);
          cellBackground.Dispose();
        }

        /// Paint the border
        if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
          this.PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);

        /// Paint the button
        Rectangle buttonBounds = cellBounds;
        // The button rectangle is the cell rectangle moved and shrunk by the border widths that
        // this border style reports.
        Rectangle borderWidths = this.BorderWidths(advancedBorderStyle);
        buttonBounds.X += borderWidths.X;
        buttonBounds.Y += borderWidths.Y;
        buttonBounds.Height -= borderWidths.Height;
        buttonBounds.Width -= borderWidths.Width;
        // A formatted value that is not a string leaves the button without a label; the text uses
        // the grid's font in GrayText, not the cell style's font or colours.
        ButtonRenderer.DrawButton(graphics, buttonBounds, PushButtonState.Disabled);

        /// Paint the value inside the button
        if (formattedValue is String)
          TextRenderer.DrawText(
            graphics,
            (string)formattedValue,
            this.DataGridView.Font,
            buttonBounds,
            SystemColors.GrayText);
      }
      else
      {
        /// Not read only, paint normally
        base.Paint(
          graphics,
          clipBounds,
          cellBounds,
          rowIndex,
          elementState,
          value,
          formattedValue,
          errorText,
          cellStyle,
          advancedBorderStyle,
          paintParts);
      }
    }
  }
}
