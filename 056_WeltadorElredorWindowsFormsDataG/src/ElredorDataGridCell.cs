using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using Weltador.Elredor;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Data;
using Weltador.Elredor.Windows.Forms.DataGrid.Properties;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
   /// <summary>
   /// This class encapsulates the data of an individual cell in a DataGrid control.
   /// </summary>
   /// <include file="Doc.xml" path='docs/doc/members[@name="ElredorDataGridCell"]/*' />
   [TypeConverter(typeof(CellConverter))]
   [DefaultProperty("Text")]
   public class ElredorDataGridCell : ElredorDataGridItemBase
   {
      internal bool isMandatory;

      internal bool validated;

      internal ElredorDataGridRow row;

      internal ElredorDataGridColumn column;

      /// <summary>
      /// Rarely used per-cell state is stored separately so that most cells hold only one null
      /// reference.
      /// </summary>
      class ElredorDataGridUnboundData
      {
         internal bool groupBottomMark;

         internal bool remarkRange;

         internal short cellHeight;

         internal string formattedText;

         internal string error = String.Empty;

         internal object unboundValue;

         /// <summary>
         /// This holder is kept only while at least one field is non-default. Each setter drops it
         /// when the last field goes back to its default, which keeps unused cells small. The final
         /// clause is implied by the unboundValue check before it.
         /// </summary>
         internal bool IsDirty()
         {
            return groupBottomMark ||
                   remarkRange ||
                   (cellHeight > 0) ||
                   (!ElredorString.IsEmpty(error)) ||
                   (formattedText != null) ||
                   (unboundValue != null) ||
                   (unboundValue != null && !ElredorString.IsEmpty(unboundValue.ToString()));
         }
      }

      /// <summary>
      /// Stays null for a cell with no unbound value, error, formatted text, range mark, group mark
      /// or custom height. All the private accessors read their defaults through this null.
      /// </summary>
      ElredorDataGridUnboundData unboundData;


      /// <summary>
      /// Constructor.
      /// </summary>
      public ElredorDataGridCell()
      {
      }

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="value"></param>
      public ElredorDataGridCell(Object value) : this()
      {
         _UnboundValue = value;
      }

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="value"></param>
      /// <param name="backColor"></param>
      /// <param name="editMode"></param>
      public ElredorDataGridCell(Object value, Color backColor, ElredorDataGridEditMode editMode)
      {
         Init(value, backColor, editMode);
      }

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="value"></param>
      /// <param name="backColor"></param>
      /// <param name="cellImage"></param>
      /// <param name="editMode"></param>
      public ElredorDataGridCell(Object value, Color backColor, short cellImage, ElredorDataGridEditMode editMode)
      : this(value, backColor, editMode)
      {
         Image = cellImage;
      }

      internal ElredorDataGridCell(ElredorDataGridColumn oColumn, ElredorDataGridRow oRow)
      {
         this.column = oColumn;
         this.row = oRow;
         string defCellValue = oColumn.defaultCellValue;
         // "(None)" means the column has no default. Otherwise the default is validated and stored
         // as the initial unbound value.
         if (!defCellValue.Equals("(None)"))
         {
            this._UnboundValue = Validate(defCellValue);
         }
      }

      internal ElredorDataGridCell(ElredorDataGridColumn oColumn, ElredorDataGridRow oRow, object value)
      {
         this.column = oColumn;
         this.row = oRow;         
         this._UnboundValue = value;
      }

      /// <summary>
      /// Get the previous cell in the column.
      /// </summary>
      public ElredorDataGridCell PreviousCell
      {
         get
         {
            // Neighbours are found by position in the row collection, so the result follows the
            // current order. The first and last rows give null.
            int currentIndex = row.rows.IndexOf(row);
            if ((currentIndex - 1) > -1)
            {
               return row.rows[currentIndex - 1].cells[column.index];
            }
            else
            {
               return null;
            }
         }
      }

      /// <summary>
      /// Get the next cell in the column.
      /// </summary>
      public ElredorDataGridCell NextCell
      {
         get
         {
            int currentIndex = row.rows.IndexOf(row);
            if ((currentIndex + 1) < row.rows.Count)
            {
               return row.rows[currentIndex + 1].cells[column.index];
            }
            else
            {
               return null;
            }
         }
      }

      ///<summary>
      ///Gets the range state of range.
      ///</summary>
      public bool IsInRange
      {
         get { return this._RemarkRange; }         
      }

      /// <summary>
      /// Gets the <B>ElredorDataGridRow</B> that the cell belongs to.
      /// </summary>
      /// <include file="Doc.xml" path='docs/doc/members[@name="ElredorDataGridCell"]/Row/*' />
      public ElredorDataGridRow Row
      {
         get
         {
            return this.row;
         }
      }

      /// <summary>
      /// Gets the <B>ElredorDataGridColumn</B> that the cell belongs to.
      /// </summary>
      /// <include file="Doc.xml" path='docs/doc/members[@name="ElredorDataGridCell"]/Column/*' />
      public ElredorDataGridColumn Column
      {
         get
         {
            return this.column;
         }
      }

      /// <summary>
      /// Gets/sets the mandatory of the cell.
      /// </summary>
      [DefaultValue(false)]
      [Browsable(true)]
      [Description("Gets/sets the mandatory of the cell.")]
      public bool Mandatory
      {
         get
         {
            return _Mandatory;
         }
         set
         {
            this._Mandatory = value;
            if (value)
            {
               // The grid's mandatory set is keyed by GetHashCode, so a cell is registered once no
               // matter how many times it is set mandatory. Clearing the flag removes the entry
               // even if none was present. This setter needs row.rows.grid, so it cannot be used
               // on a detached cell.
               Hashtable dirtyCells = this.row.rows.grid.unboundMandatoryCells;
               if (!dirtyCells.ContainsKey(GetHashCode()))
                  dirtyCells.Add(GetHashCode(), this);
            }
            else
            {
               this.row.rows.grid.unboundMandatoryCells.Remove(GetHashCode());
            }
         }
      }

      /// <summary>
      /// Gets a display string of the cell. This text is supplied to the DataGrid control for display when the cell is renderd. If the string is null or empty, an empty string is supplied to it.
      /// </summary>
      public string SafeFormattedText
      {
         get
         {
            String sText = FormattedText;
            if (sText == null)
               return "";
            else
               return sText;
         }
      }

      /// <summary>
      /// Gets a display string of the cell. This text is supplied to the DataGrid control for display when the cell is renderd.
      /// </summary>
      /// <include file="Doc.xml" path='docs/doc/members[@name="ElredorDataGridCell"]/FormattedText/*' />
      public string FormattedText
      {
         get
         {
            // Validation fills the formatted text lazily, on the first read of an unvalidated
            // cell.
            if (!validated)
            {
               var oVal = Value;
               column.Validate(this, oVal, oVal, false);
            }
            return unboundData == null ? null : unboundData.formattedText;
         }

         set
         {
            // When the formatted text changes, the grid is flagged to refresh its groups. This
            // happens only if the cell is attached to a row collection.
            if (unboundData == null && value != null)
            {
               unboundData = new ElredorDataGridUnboundData();
               unboundData.formattedText = value;

               if (row != null && row.rows != null)
               {
                  row.rows.grid.refreshGroupsOnCellChange = true;
               }
            }
            else if (unboundData != null)
            {
               unboundData.formattedText = value;
               if (value == null && !unboundData.IsDirty())
               {
                  unboundData = null;
               }

               if (row != null && row.rows != null)
               {
                  row.rows.grid.refreshGroupsOnCellChange = true;
               }
            }
         }
      }

      /// <summary>
      ///	Returns text of the cell used for displaying or rendering purposes. Any DataFormat or macros are evaluated and formatted. This is a read-only property. 
      /// The programmer can however, handle the CellTextNeeded event to substitute parts from this text or replace this 
      /// text altogether, in which case, this text would come as EventArgs in that event.
      /// </summary>
      /// <include file="Doc.xml" path='docs/doc/members[@name="ElredorDataGridCell"]/DisplayingText/*' />
      public string DisplayingText
      {
         get
         {
            return GetDisplayingText(Value);
         }
      }


      /// <summary>
      /// Gets the name of the cell.
      /// </summary>
      /// <include file="Doc.xml" path='docs/doc/members[@name="ElredorDataGridCell"]/Name/*' />
      public string Name
      {
         get
         {
            if (column != null)
               return(column.displayName + " (" + DataType + ")");
            else
               return "cell";
         }
      }

      /// <summary>
      /// Gets the error of this cell.
      /// </summary>
      /// <include file="Doc.xml" path='docs/doc/members[@name="ElredorDataGridCell"]/Error/*' />
      public string Error
      {
         get
         {
            return _Error;
         }
      }

      /// <summary>
      /// Gets/sets the value of the cell.
      /// </summary>
      /// <include file="Doc.xml" path='docs/doc/members[@name="ElredorDataGridCell"]/Value/*' />
      public object Value
      {
         get
         {
            // return invalid value if there's any
            string strError = _Error;
            if (!ElredorString.IsEmpty(strError))
            {
               // Error text has the form "value,<newline>message", so the part before the first
               // comma is the value the user typed; while an error is pending, Value returns that
               // rejected input instead of the stored value. For example "12x,\r\ntext" yields
               // "12x". An error with no comma yields an empty string.
               int j = strError.IndexOf(",");
               if (j > -1)
               {
                  return strError.Substring(0, j);
               }
               else
               {
                  return "";
               }
            }

            if (column != null)
            {
               ElredorDataRow oRow = row.rowSource;
               if (column.elredorDataColumn != null)
               {
                  // If the row is cloned and the cell has been given the value it should be returned..
                  if (row.isClone && this._UnboundValue != null)
                     return this._UnboundValue;
                  // CellValues in the clone row are not equal to the original row,
                  // in the original row the _UnboundValue is empty even there are some values in the cell.

                  try
                  {
                     Object val = null;

                     // A row that has no rowSource yet is a new row, so the value kept locally is
                     // shown until it is bound.
                     if (oRow != null)
                     {
                        val = column.elredorDataColumn.GetAttributeInfo(oRow).Value;
                     }
                     else
                     {
                        // For always result something what showing proper value ( and it will be only new Rows )
                        val = this._UnboundValue;
                     }

                     // Convert Nulls to empty strings
                     if (Utilities.IsEmpty(val))
                        val = "";                        
                     
                     return val;                     
                  }

                  catch
                  {
                     // Row did not exist, try getting a new ElredorDataRow
                     int index = row.DataBoundIndex;
                     ElredorBindingListBase dataBindings = row.rows.grid.dataSource;
                     if (index > -1 && index < dataBindings.Count)
                     {
                        object boundItem = dataBindings[index];
                        row.rowSource = (ElredorDataRow)boundItem;
                        oRow = row.rowSource;
                        if (oRow != null)
                           return column.elredorDataColumn.GetAttributeInfo(oRow).Value;
                     }

                     return "";
                  }
               }
               else
               {
                  Object val = this._UnboundValue;

                  // Convert Nulls or empties to strings
                  if (Utilities.IsEmpty(val))
                     val = "";

                  return val;
               }
            }
            else
            {
               return null;
            }
         }

         set
         {
            if (column != null)
            {
               // The old text is captured before any change so that CellDirty and
               // OnUnboundCellData fire only when the visible text actually changes.
               string sOldText = Text;
               ElredorDataRow oRow = row.rowSource;
               ElredorDataGrid oGrid = row.columns.properties.ctrl;
               string oError;

               // reset error
               this._Error = string.Empty;
               this.FormattedText = null;

               // Editing a cell resets the column's incremental search, so the next search starts
               // fresh.
               column.incrementSearchString = string.Empty;
               column.lastSearchedRow = -1;
   
               oGrid.fromInternal = false;

               // Expose value for event.
               if (oGrid.delayedEvents._CellValueChanging != null)
               {
                  ElredorCustomValidateEventArgs ev = new ElredorCustomValidateEventArgs(this, value, value);
                  oGrid.delayedEvents.OnCellValueChanging(ev);
                  value = ev.NewValue;
               }

               // For a numeric column, an empty string means clear the number. It skips the
               // conversion check and is stored as "" for unbound columns. A null value is not
               // treated as an empty string here.
               bool fNumEmpty  = column.IsNumeric() && "".Equals(value);
               object defVal = null;
               // A value that cannot be converted records an error and stops, so the stored value
               // stays as it was. The one exception is a string assigned to a column typed
               // ElredorDataRow: it still goes through validation, and stops only if validation sets
               // an error.
               if (!fNumEmpty && !Utilities.CanConvertEx(column.elredorDataColumn, DataType, value, true))
               {
                  FindError(value, oRow, null);
                  if (column.elredorDataColumn == null || column.elredorDataColumn.PropertyType != typeof(ElredorDataRow) || !(value is string))
                  {
                     return;
                  }

                  defVal = Validate(value, this.Value, true);
                  if (_Error != "")
                  {
                     return;
                  }
               }
               else
               {
                  // get default value
                  defVal = Validate(value, this.Value, true);
               }

               // The error after validation is saved, so that below it can be dropped if the write
               // added nothing new and no custom validator is attached.
               oError = this._Error;
               // Bound columns write the value as given and raise the row's item-change event with
               // the old value. Unbound columns store the validated default value instead.
               if (column.bound)
               {
                 var oldVal = this.Value;                 
                 this._SetValueWithoutValidation(value, column.bound, oRow, oGrid);
                 this.RaiseItemChange(oldVal);
              }              
               else
               {
                  this._SetValueWithoutValidation(fNumEmpty ? "" : defVal, column.bound, oRow, oGrid);
               }

               // check if has external validater
               if (column._CustomValidate == null && (oError != null && oError.Equals(this._Error)))
               {
                  this._Error = string.Empty;
               }

               if (sOldText != Text)
               {
                  if (oGrid.delayedEvents._CellDirty != null)
                  { 
                     oGrid.delayedEvents.OnCellDirty(new ElredorCellDataEventArgs(this));
                  }

                  this.row.OnUnboundCellData();
               }

               // update editor
               var editor = Editor;
               // The visible editor is updated only when it sits on this row and the change did
               // not start from the editor itself, which avoids a loop back into the editor.
               if (editor.Visible && !column.columns.properties.ctrl.onEditorChange)
               {
                  ElredorDataGridRow oDataRow = row.rows.GetRowAtVisibleIndex(editor.row);
                  if (oDataRow == this.row && value != null)
                     editor._ValueWithPos = value;
               }


               // check all macro references

               ElredorDataGridColumn oTheColumn = null;
               // Cells whose macros refer to this column are evaluated again so that their
               // formatted text follows the new value.
               for (int i = 0; i < column.macroReferences.Count; i++)
               {
                  oTheColumn = (ElredorDataGridColumn)column.macroReferences[i];
                  row[oTheColumn.index].Evaluate();
               }

               // update range count and range value cells
               if (row.rows.endUpdate)
               {
                  column.valueRange.SetInArrays(this.Value, this);
               }

               // update clone
               row.RefreshClone();

            }
         }
      }


      /// <summary>
      /// Gets/sets the text displayed in the ElredorDataGridCell. 
      /// </summary>
      /// <remarks>
      /// If the value is <B>null</B>, an empty string is returned.
      /// </remarks>
      /// <include file="Doc.xml" path='docs/doc/members[@name="ElredorDataGridCell"]/Text/*' />
      public String Text
      {
         get
         {
            Object val = Value;
            if (val != null)
               return val.ToString();
            else
               return "";
         }
         set
         {
            Value = value;            
         }
      }

      /// <summary>
      /// Gets/sets the value as raw text.  This is a convince property using localization NumberFormatInfo.
      /// </summary>
      public string UnformatedText
      {
         get
         {
            Object oVal = this.Value;
            string sText = oVal == null ? "" : oVal.ToString();

            // convert to '.' in case it's a number in localized format. Doesn't do anything if the column
            // is not numeric, or data type is datetime.
            if (IsNumeric() && DataType != TypeCode.DateTime)
            {
               string sLocalSep = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
               sText = sText.Replace(sLocalSep, ".");
            }

            return sText;
         }
         set
         {
            // convert back to localized format
            if ((IsNumeric() && DataType != TypeCode.DateTime) && value != null)
            {
               string sLocalSep = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
               value = value.Replace(".", sLocalSep);
            }

            Value = value;            
         }
      }


      /// <summary>
      /// Gets or sets the data type for the cell.
      /// </summary>
      /// <remarks>
      /// If the cell is bound to a column, then the data type could be different from one cell to another.
      /// In this case, the programmer can leave the column's data type to empty, or <B>None</B> --- whichever is more suitable.
      /// However, the programmer can specify individual cells to be of specific data types.
      /// <p/>
      /// If the cell is not bound to a column, then it is rendered according to the data type. If it is empty or None,
      /// then the column's data type is used.
      /// <p/>
      /// For each cell, the validation is done according to the specified data type.
      /// </remarks>
      [Description("Gets or sets the data type for the cell.")]
      [DefaultValue(typeof(TypeCode), "Empty")]
      public override TypeCode DataType
      {
         get
         {
            // Type is resolved in the order cell, then row, then column. An explicit cell type
            // wins only when the cell's ItemType is set.
            if (base.ItemType != null)
               return base.DataType;
            else if (this.row.ItemType != null)
               return this.row.DataType;
            else
               return this.column.DataType;
         }
         set
         {
            base.DataType = value;

            // The column keeps the cells that carry their own data type. Setting Empty removes
            // this cell from that set, and any other value adds it once.
            if (value == TypeCode.Empty)
            {
               if (this.column.cellsInDeferanceTypes.Contains(this))
                  this.column.cellsInDeferanceTypes.Remove(this);
            }
            else
            {
               if (!this.column.cellsInDeferanceTypes.Contains(this))
                  this.column.cellsInDeferanceTypes.Add(this);
            }
         }
      }

      /// <summary>
      /// Returns the value type for this item.  If the item type hasn't been set this data
      /// is populated by the type in the elredorDataColumn
      /// </summary>
      [Browsable(false)]
      [Description("Returns the value type for this item.")]
      public override Type ItemType
      {
         get
         {
            if (base.ItemType != null)
               return base.ItemType;
            else if (this.row.ItemType != null)
               return this.row.ItemType;
            else
               return this.column.ItemType;
         }
      }

      /// <summary>
      /// Gets or sets a value indicating show tooltip or not.
      /// </summary>
      /// <remarks>
      /// If not set by the programmer, this property returns the value for the containing component.
      /// </remarks>
      /// <value>
      /// Default value is null. ToolTip is not set for this property.
      /// </value>
      /// <returns>
      /// <list type="table">
      /// <listheader>
      ///     <description>This property value is read like this,</description>
      /// </listheader>
      /// <item>First check if the tooltip is set for this item using ToolTip property of the item</item>
      /// <item>If tooltip is not set above, then through row and last through the column. </item>
      /// </list>
      /// </returns>
      [Description("Gets or sets a value indicating show tooltip or not.")]
      [DefaultValueAttribute(null)]
      public override string ToolTip
      {
         get
         {
            if (base.ToolTip != null) 
               return base.ToolTip;
            else if (row.ToolTip != null) 
               return row.ToolTip;
            else             
               return this.column.ToolTip;
         }
         set
         {
            base.ToolTip = value;
         }
      }

      /// <summary>
      /// Gets/Sets the value indicating showing tooltip always or not. This property will be applying to cell text only.
      /// </summary>
      /// <remarks>
      /// If not set by the programmer, this property returns the value for the containing component.
      /// </remarks>
      /// <value>
      /// <list type="table">
      /// <listheader>
      /// True: to show tool always even the owner grid is not focused window.
      /// <br>False: to show tool only if mouse is over the cell. This is default value.</br>
      /// </listheader>
      /// </list>
      /// </value>
      /// <returns>
      /// <list type="table">
      /// <listheader>
      ///     <description>This property value is read like this,</description>
      /// </listheader>
      /// <item>First check if its set explicitly by the programmer to a new value</item>
      /// <item>Check Grid for this property is true, if its true then it returns true. </item>
      /// <item>If grid if value is false, then through Row and last through the column. </item>
      /// <item>Default value is false if this property is not set for any component</item>
      /// </list>
      /// </returns>
      [Description("Gets/Sets the value indicating showing tooltip always or not. This property will be applying to cell text only.")]
      [DefaultValue(false)]
      public override bool ToolTipShowAlways
      {
         get
         {
            // The grid's tooltip-style ShowAlways setting overrides everything. After that any
            // true at the cell, row or column level wins, so a lower level cannot turn it back
            // off.
            if (this.GetGridCtrl() != null && this.GetGridCtrl().ToolTipStyle.ShowAlways)
               return true;
            else if (base.ToolTipShowAlways)
               return true;
            else if (row.ToolTipShowAlways)
               return true;
            else
               return this.column.ToolTipShowAlways;
         }
         set
         {
            base.ToolTipShowAlways = value;
         }
      }

      /// <summary>
      /// Gets or sets the edit mode of the cell.
      /// </summary>
      /// <remarks>
      /// Returns the value for the containing row when not explicitly set for the cell.
      /// <p/>
      /// The <B>Editable</B> value indicates that the cell is both editable and navigatable.
      /// <p/>
      /// The <B>ReadOnly</B> value indicates that the cell is read-only, and users are allowed to select the cell (or the row). Programmatically also, the cell can be edited.
      /// <p/>
      /// The <B>Enabled</B> value indicates that the cell is read-only, and users are not allowed to select the cell (or the row). Programmatically, the cell cannot be edited.
      /// </remarks>
      /// <include file="Doc.xml" path='docs/doc/members[@name="ElredorDataGridCell"]/EditMode/*' />
      [Description("Gets or sets the edit mode of the cell.")]
      [DefaultValue(ElredorDataGridEditMode.Editable)]
      public override ElredorDataGridEditMode EditMode
      {
         get
         {
            // A removed row always reads as ReadOnly, whatever mode is stored.
            if (this.row.RowState == ElredorDataRowState.Deleted)
               return ElredorDataGridEditMode.ReadOnly;
            else
               return base.EditMode;
         }
         set
         {
            // The row collection's EditOnce list is kept equal to the set of cells in EditOnce
            // mode. The prior mode is compared, so a cell is added or removed only when it
            // actually changes.
            bool EditOnce = base.EditMode == ElredorDataGridEditMode.EditOnce;
            base.EditMode = value;

            if (value == ElredorDataGridEditMode.EditOnce && !EditOnce)
               this.row.rows.cellsInEditOnce.Add(this);
            else if (value != ElredorDataGridEditMode.EditOnce && EditOnce)
               this.row.rows.cellsInEditOnce.Remove(this);

            // Disabling the cell that is being edited hides the editor immediately.
            if (value == ElredorDataGridEditMode.ReadOnly)
            {
               ElredorDataGridEditor editor = row.rows.grid.editor;
               if (editor != null && editor.Visible && editor.Cell == this)
               {
                  editor.Visible = false;
               }
            }
         }
      }

      /// <summary>
      /// Gets the editor of cell or remove editor from item. To Create editor on this cell use method CreateEditor().
      /// </summary>
      /// <remarks>
      /// If within the cell a new ElredorDataGridEditor is not created, then this property returns the <B>ElredorDataGridEditor</B> assigned to the
      /// containing row.
      /// <p/>
      /// If even within the row, no new editor is assigned, then this property returns the editor assigned to the containing column.
      /// </remarks>
      [Description("Gets the editor of cell or remove editor from item. To Create editor on this cell use method CreateEditor().")]
      [Browsable(false)]
      public override ElredorDataGridEditor Editor
      {
         get
         {
            if (base.Editor != null)
               return base.Editor;
            if (row.Editor != null)
               return row.Editor;
            else
               return column.Editor;
         }
         set
         {
            base.Editor = value;
         }

      }

      /// <summary>
      /// Check the editor sets in cell or not.
      /// </summary>
      [Description("Check the editor sets in cell or not.")]
      [Browsable(false)]
      public bool IsEditorOwn
      {
         get { return !(_Editor == null); }
      }

      //
      // Internal methods/properties
      //


      internal string TranslatedError
      {
         get
         {
            ElredorDataGrid dataGrid = row.columns.properties.ctrl;
            string sError = _Error;
            // The error is laid out as "value,<newline>message". When the value part is empty,
            // skipping two characters past the comma drops the comma and the first newline
            // character. With "\n" as the newline this leaves only the message; with "\r\n" a
            // leading "\n" is left.
            int index = sError.IndexOf(",");
            if (index > -1)
            {
               string sValue = sError.Substring(0, index);
               if (ElredorString.IsEmpty(sValue))
               {
                  index = index + 2;
                  sError = sError.Substring(index, sError.Length - index);
               }
            }

            // The placeholder separators that FindError writes are replaced here with localized
            // text. The unknown-error placeholder is checked first, so an error holding both
            // placeholders only gets the unknown-error replacement.
            if (sError.IndexOf(dataGrid.errorUnknownSeparator) > -1)
            {
               sError = sError.Replace(dataGrid.errorUnknownSeparator, Resources.UnknownCellError);
            }
            else if (sError.IndexOf(dataGrid.errorSeparator) > -1)
            {
               // Cells of Object type bound to a data column report the column's own type name,
               // because TypeCode.Object by itself tells the user nothing.
               if (DataType == TypeCode.Object && this.column.elredorDataColumn != null)
               {
                  sError = sError.Replace(dataGrid.errorSeparator, string.Format(Resources.CellError, column.elredorDataColumn.Type));
               }
               else
               {
                  sError = sError.Replace(dataGrid.errorSeparator, string.Format(Resources.CellError, DataType));
               }
            }

            return sError;
         }
      }

      internal bool _GroupBottomMark
      {
         get
         {
            return unboundData == null ? false : unboundData.groupBottomMark;
         }

         set
         {
            if (unboundData == null)
            {
               if (value)
               {
                  unboundData = new ElredorDataGridUnboundData();
                  unboundData.groupBottomMark = value;
               }
            }
            else
            {
               unboundData.groupBottomMark = value;
               if (!value && !unboundData.IsDirty())
                  unboundData = null;
            }
         }
      }
      /// <summary>
      /// Gets/sets the value indicating if the cell is in the range or not.
      /// </summary>
      /// <remarks>
      /// The field is set through Remark and Mark methods of the FnddataGridCell class.
      /// </remarks>
      internal bool _RemarkRange
      {
         get
         {
            return unboundData == null ? false : unboundData.remarkRange;
         }

         set
         {
            if (unboundData == null)
            {
               if (value)
               {
                  unboundData = new ElredorDataGridUnboundData();
                  unboundData.remarkRange = value;
               }
            }
            else
            {
               unboundData.remarkRange = value;
               if (!value && !unboundData.IsDirty())
                  unboundData = null;
            }
         }
      }

      internal short _CellHeight
      {
         get
         {
            return unboundData == null ? (short)0 : unboundData.cellHeight;
         }
         set
         {
            if (unboundData == null)
            {
               if (value > 0)
               {
                  unboundData = new ElredorDataGridUnboundData();
                  unboundData.cellHeight = value;
               }
            }
            else
            {
               unboundData.cellHeight = value;
               if (value < 1 && !unboundData.IsDirty())
                  unboundData = null;
            }
         }
      }
      internal string _Error
      {
         get
         {
            return unboundData == null ? String.Empty : unboundData.error;
         }

         set
         {
            // if new error is entering check editor to show the error.
            if (value != _Error)
               SetErrorControlOnEditor();

            if (unboundData == null && !ElredorString.IsEmpty(value))
            {
               unboundData = new ElredorDataGridUnboundData();
               unboundData.error = value;
            }
            else if (unboundData != null)
            {
               unboundData.error = value;
               if (ElredorString.IsEmpty(value) && !unboundData.IsDirty())
                  unboundData = null;
            }

            // The grid's error list follows the error text: a non-empty error adds the cell and an
            // empty one removes it.
            if (!ElredorString.IsEmpty(value))
            {
               row.rows.grid.errors.Add(this);                     
            }
            else
            {
               row.rows.grid.errors.Remove(this);
            }
         }
      }

      internal object _UnboundValue
      {
         get
         {
            return unboundData == null ? null : unboundData.unboundValue;
         }

         set
         {
            if (unboundData == null && value != null)
            {
               unboundData = new ElredorDataGridUnboundData();
               unboundData.unboundValue = value;
            }
            else if (unboundData != null)
            {
               unboundData.unboundValue = value;
               if (value == null && !unboundData.IsDirty())
               {
                  unboundData = null;
               }
            }
         }
      }

      public void Init(object value, Color backColor, ElredorDataGridEditMode editMode)
      {
         _UnboundValue = value;
         this.BackColor = backColor;
         this.editMode = editMode;
      }


      /// <summary>
      /// Set new cell value without checking for valid value
      /// </summary>
      /// <remarks>
      /// This method should only be used in situations where it is known that the
      /// value is valid.  It also should not be used with dirty or modified records
      /// since it will allow the record to be saved and updated.
      /// </remarks>
      public void SetValueWithoutValidation( object cellValue )
      {
         this._SetValueWithoutValidation(cellValue, this.column.bound, this.row.rowSource, this.row.columns.properties.ctrl);
      }

      /// <summary>
      /// This method clears the error in the cell, if any.
      /// </summary>
      public void ClearError()
      {
         this._Error = string.Empty;
      }


      public void ShowEditDialog()
      {
         ElredorDataGridEditor oEditor = Editor;
         if (DataType == TypeCode.String && IsEditable() )
         {
            if ( oEditor.editorType == ElredorDataGridEditorType.TextBox || oEditor.editorType == ElredorDataGridEditorType.MultilineTextBox )
            {
               GetGridCtrl().ShowTextEditDialog(this);
            }
         }
      }

      internal void ShowDirtyItemsDialog()
      {
         ElredorDataGrid.DirtyItemsWindow popUp = new ElredorDataGrid.DirtyItemsWindow();
         popUp.ShowDialog(this, GetGridCtrl());
      }


      internal void DirtySet()
      {
         DirtySet(Value);
      }


      /// <summary>
      /// Return the text used for displaying or rendering purposes. The 
      /// parameter is the value whose text is sought.
      /// </summary>
      /// <param name="value"></param>
      /// <returns></returns>
      internal string GetDisplayingText(object value)
      {
         object cellValue = value;

         if (!validated)
         {
            column.Validate(this, cellValue, cellValue, false);
         }
         string sDisplay = FormattedText;
         if (sDisplay == null)
            sDisplay = cellValue == null ? "" : cellValue.ToString();

         return sDisplay;
      }


      internal void _SetValueWithoutValidation(object cellValue, bool isBound, ElredorDataRow oRow, ElredorDataGrid dataGrid)
      {
         if (isBound)
         {
            // A bound column with no rowSource, such as a new row, keeps the value locally; Value
            // then reads it back.
            if (row.rowSource != null)
            {
               // fromInternal marks this write as internal, so that FindError reports the
               // exception details.
               dataGrid.fromInternal = true;
               dataGrid.onEditing = true;
               IEditableObject dataRow = oRow as IEditableObject;
               // BeginEdit and EndEdit wrap the write only when the collection asks for it.
               // EndEdit still runs after a failed SetValue, because the exception is caught.
               if (row.columns.callEndEdit && dataRow != null)
                  dataRow.BeginEdit();
               try
               {
                  column.elredorDataColumn.SetValue(oRow, cellValue);
               }
               catch (Exception ex)
               {
                  FindError(cellValue, oRow, ex);
               }

               if (row.columns.callEndEdit && dataRow != null)
                  dataRow.EndEdit();
               dataGrid.fromInternal = false;
               dataGrid.onEditing = false;
            }
            else
            {
               this._UnboundValue = cellValue;
            }
         }
         else if (ElredorString.IsEmpty(column.evaluator.sBody))
         {
            this._UnboundValue = cellValue;
         }

         // The master grid is marked dirty even when the write failed or was skipped.
         dataGrid.masterGrid.isDirty = true;
      }

      internal ElredorDataColumn ElredorDataColumn()
      {
         // The data column is returned only when neither the cell nor the row overrides the type,
         // since an override means the column metadata does not describe this cell.
         if (this.column.elredorDataColumn != null && base.ItemType == null && this.row.ItemType == null)
            return this.column.elredorDataColumn;
         else
            return null;
      }

      internal short GetVisibleImage()
      {
         short aImage = -1;
         ElredorDataGridComponentProperties props = this.column.columns.properties;

         if (props.ctrl.imagelist != null)
         {
            // A range mark with a range image overrides the image style.
            if (_RemarkRange && column.valueRange.image != -1)
            {
               aImage = (short)column.valueRange.image;
            }
            else
            {
               switch (props.imageStyle)
               {
                  case ElredorDataGridImageRenderingMode.Column:
                     aImage = this.column.cellImage;
                     break;

                  case ElredorDataGridImageRenderingMode.Cell:
                     aImage = this.Image;
                     break;

                  case ElredorDataGridImageRenderingMode.Row:
                     aImage = this.row.Image;
                     break;

                  case ElredorDataGridImageRenderingMode.Default:
                     if (Image != -1)
                        aImage = Image;
                     else if (column.cellImage != -1)
                        aImage = column.cellImage;
                     else if (row.Image != -1)
                        aImage = row.Image;
                     break;
               }
            }

            // An image index past the end of the image list becomes -1, so a stale index draws no
            // image rather than failing.
            if (aImage >= props.ctrl.imagelist.Length)
               aImage = -1;
         }

         return aImage;
      }

      internal bool _Mandatory
      {
         get
         {
            // The cell is mandatory if it or its column is. Clearing the cell flag cannot override
            // a mandatory column.
            return isMandatory ? true : column.isMandatory;
         }

         set
         {
            isMandatory = value;
         }
      }

      /// <summary>
      /// For very first run this will be difficult as the ElredorDataGrid.Font needs 
      /// to be initialized first (see 'Font' that mush be write-alble). 
      /// After first run font object will be fined from Column -> row -> default grid font !
      /// </summary>
      /// <returns></returns>
      internal Font GetVisibleFont()
      {
         // A removed row is drawn struck through when unmark is allowed.
         if (column.columns.properties.allowUnmark &&  this.row.RowState == ElredorDataRowState.Deleted)
         {
            return new Font(column.columns.properties.gridFont, FontStyle.Strikeout);
         }
         else if (_RemarkRange)
         {
            ElredorDataGridValueRange.ElredorDataGridRangeAppearance app = column.valueRange.appearanceItems[GetHashCode()] as
               ElredorDataGridValueRange.ElredorDataGridRangeAppearance;

            if (app != null && app.RangeFont != null)
            {
               if (this.Editor.url)
                  return new Font(app.RangeFont, app.RangeFont.Bold ? FontStyle.Underline | FontStyle.Bold : FontStyle.Underline);
               else
                  return app.RangeFont;
            }
            else if (column.valueRange.font != null)
            {
               if (this.Editor.url)
                  return new Font(column.valueRange.font, column.valueRange.font.Bold ? FontStyle.Underline | FontStyle.Bold : FontStyle.Underline);
               else
                  return column.valueRange.font;
            }
            else
            {
               if (this.column.Font != null)
                  return this.column.Font;
               else
                  return FontEx.StandardFont;
            }
         }
         else if (this.row.rowMarkByColumnHash != ElredorDataGridRow.ConditionalFormattingNone)
         {
            // An unknown conditional-formatting state is worked out once. If that shows no
            // formatting, the call recurses a single time into the plain path.
            if (this.row.rowMarkByColumnHash == ElredorDataGridRow.ConditionalFormattingUnknown)
            {
               this.row.RefreshColumnHash();
               if (this.row.rowMarkByColumnHash == ElredorDataGridRow.ConditionalFormattingNone)
               {
                  return this.GetVisibleFont();
               }
            }

            if (this.Editor.url)
               return new Font(row.appearance.RangeFont, row.appearance.RangeFont.Bold ? FontStyle.Underline | FontStyle.Bold : FontStyle.Underline);
            else
               return row.appearance.RangeFont;
         }

         if (this.Editor.url)
            return column.columns.properties.gridUrlFont;
         else if (this.Font != null)
            return this.Font;
         else if (this.column.Font != null)
            return this.column.Font;
         else if (this.row.Font != null)
            return this.row.Font;
         else
            return column.columns.properties.gridFont;

      }


      internal string GetCsvTabText()
      {
         string sText = this.DisplayingText;

         // Text values are quoted for CSV when they contain a newline or a double quote. CRLF is
         // reduced to LF and quotes are doubled; for example a"b becomes "a""b". Numbers are left
         // as they are.
         if (!IsNumeric() || DataType == TypeCode.DateTime)
         {
            string sTrans = null;

            if (sText.IndexOf("\n") > -1)
               sTrans = sText.Replace("\r\n", "\n");

            if (sText.IndexOf("\"") > -1)
               sTrans = (sTrans ?? sText).Replace("\"", "\"\"");

            if (sTrans != null)
               sText = "\"" + sTrans + "\"";
         }

         return sText;

      }


      //Determines the font color to be used in this cell.
      internal Color GetVisibleForeColor(bool isEditable, bool isSelectedItem, bool bSelectedCell)
      {
         System.Drawing.Color aColor = System.Drawing.Color.Empty;

         ElredorDataGrid dataGrid = this.row.columns.properties.ctrl;
         // This counts as multi-selection when the selection holds more than one item, or exactly
         // one while no editor is shown.
         bool bMultiSelection = !this.Editor.Visible && dataGrid.selection.Count == 1 || dataGrid.selection.Count > 1;

         if (isSelectedItem && (bMultiSelection || !this.row.columns.properties.allowEdit) && !dataGrid._SelectedForeColor.Equals( Color.Transparent ))
         {
            aColor = dataGrid._SelectedForeColor;
         }
         else if (bSelectedCell && bMultiSelection)
         {
            aColor = dataGrid._SelectedForeColor;
         }
         else if (this._RemarkRange)
         {
            ElredorDataGridValueRange.ElredorDataGridRangeAppearance app = column.valueRange.appearanceItems[GetHashCode()] as
               ElredorDataGridValueRange.ElredorDataGridRangeAppearance;

            // A range appearance whose fore colour equals the default range colour counts as
            // unset, so normal colour resolution applies.
            if (app == null || this._RemarkRange && app.ForeColor.ToArgb() == ColorEx.RangeForeColor.ToArgb())
            {
               if (this.Editor.url)
                  aColor = ElredorThemedStyles.Common.LinkForeColor;  
               else
                  aColor = GetVisibleForeColor(isEditable, aColor);
            }
            else
            {
               aColor = app.ForeColor;
            }
         }
         else if (this.row.rowMarkByColumnHash != ElredorDataGridRow.ConditionalFormattingNone)
         {
            if (this.row.rowMarkByColumnHash == ElredorDataGridRow.ConditionalFormattingUnknown)
            {
               this.row.RefreshColumnHash();
               if (this.row.rowMarkByColumnHash == ElredorDataGridRow.ConditionalFormattingNone)
               {
                  return this.GetVisibleForeColor(isEditable, isSelectedItem, bSelectedCell);
               }
            }

            if ((this.row.appearance == null || (this.row.appearance != null && this.row.appearance.ForeColor.ToArgb() == ColorEx.RangeForeColor.ToArgb())))
            {
               if (this.Editor.url)
                  aColor = ElredorThemedStyles.Common.LinkForeColor;
               else
                  aColor = GetVisibleForeColor(isEditable, aColor);
            }
            else
            {
               aColor = this.row.appearance.ForeColor;
            }
         }
         else if (this.Editor.url)
         {
            aColor = ElredorThemedStyles.Common.LinkForeColor;
         }
         else if(Dirty && IElredorApplication.ElredorApplication != null && IElredorApplication.ElredorApplication.UserProfileOptions != null)
         {
               aColor = IElredorApplication.ElredorApplication.UserProfileOptions.EditedTextColor;   
         }
         else
         {
            aColor = GetVisibleForeColor(isEditable, aColor);
         }

         return aColor;
      }


      //Determines the font color to be used in this cell.
      private Color GetVisibleForeColor(bool isEditable, Color defColor)
      {
         ElredorDataGridComponentProperties props = this.column.columns.properties;

         // cell level property
         if (this.ForeColor.ToArgb() != props.ForeColor.ToArgb())
            defColor = this.ForeColor;

         // column level property
         else if (this.column.ForeColor.ToArgb() != props.ForeColor.ToArgb())
            defColor = this.column.ForeColor;

         // row level property
         else if (this.row.ForeColor.ToArgb() != props.ForeColor.ToArgb())
            defColor = this.row.ForeColor;

         // else default grid level property
         else
            defColor = this.column.columns.properties.foreColor;

         // make it read-only foreground colour when this row/col is not enable.
         if (defColor.ToArgb() == props.ForeColor.ToArgb() && !isEditable && IElredorApplication.ElredorApplication != null && IElredorApplication.ElredorApplication.UserProfileOptions != null)
            defColor = IElredorApplication.ElredorApplication.UserProfileOptions.ReadOnlyTextColor;

         return defColor;
      }

      /// <summary>
      /// Checks if the item is selected for editing or delete.
      /// </summary>
      /// <returns>
      /// True: if selected
      /// </returns>
      internal bool IsSelected()
      {
         return this.selected || this.row.selected || this.column.selected;
      }

      internal bool IsDirty(Object newVal)
      {
         // With a data format, dirtiness is judged on the formatted text. Otherwise reference
         // equality is used, so a boxed value equal to the current one still counts as dirty.
         if (this.column.IsUsingDataFormat())
         {
            return !this.SafeFormattedText.Equals(this.column.GetFormattedText(this, newVal, newVal));
         }
         else
         {
            Object val = this.Value;
            return !(val == newVal);
         }
      }

      internal bool IsEditable()
      {
         ElredorDataGridComponentProperties props = this.column.columns.properties;

         // if macroText has not been set for this column, then the cell must be editable.
         if (!ElredorString.IsEmpty(this.column.evaluator.sBody))
            return false; // readonly by macro

         // in this case, the cell is editable in any proper edit mode.
         if (this.row.IsEditableNewRow())
            return true;

         if (!props.allowEdit)
            return false;

         // Disable first parent column. It's mandatory, which we need to give the value.
         if (((props.grid.dataSource != null && props.parentMember == this.column.attributeName) ||
              (props.grid.dataSource == null && props.parentMember == this.column.displayName)))
            return false;

         // external evaluation from component
         if (!this.TryEdit())
            return false;

         // external evaluation from column
         if (!this.column.TryEdit())
            return false;

         // external evaluation from row
         if (!this.row.TryEdit())
            return false;

         return true;
      }

      internal void Evaluate()
      {
         if (!ElredorString.IsEmpty(this.column.evaluator.sBody))
         {
            this.FormattedText = column.evaluator.Evaluate(row, column.index);
            if(column.IsUsingDataFormat())
            {
               column.SetMacroFormattedText(this, this.FormattedText);
            }
         }
      }

      internal bool IsValueEqualTo(System.Object cellValue, ElredorDataGridSearchParameters searchParams)
      {
         // FormattedText takes precedence when both search flags are set.
         if ((searchParams & ElredorDataGridSearchParameters.FormattedText) == ElredorDataGridSearchParameters.FormattedText)
         {
            return CompareStrings(this.SafeFormattedText, cellValue == null ? "" : cellValue.ToString(), searchParams);
         }
         else if ((searchParams & ElredorDataGridSearchParameters.ActualValue) == ElredorDataGridSearchParameters.ActualValue)
         {
            string text = this.Text;
            if (!ElredorString.IsEmpty(text))
            {
               if ((cellValue != null && !ElredorString.IsEmpty(cellValue.ToString())))
               {
                  if (text.Equals(cellValue) || CompareStrings(text, cellValue.ToString(), searchParams))
                     return true;
               }
               else if (text.Equals(cellValue))
               {
                  return true;
               }
            }
            else if (text.Equals(cellValue) || cellValue == null || ElredorString.IsEmpty(cellValue.ToString()))
            {
               return true;
            }
         }
         return false;
      }


      internal bool CompareStrings(string str1, string str2, ElredorDataGridSearchParameters searchParams)
      {
         bool bMach = false;
         bool bCaseSensitive = (searchParams & ElredorDataGridSearchParameters.CaseSensitive) == ElredorDataGridSearchParameters.CaseSensitive;

         // Both strings are trimmed, and lower-cased unless the search is case sensitive. A
         // whole-string match needs the substring at index 0 with equal trimmed lengths; for
         // example "ab" against "AB " matches without case sensitivity. An empty search string
         // matches every cell in substring mode.
         string sCheck1 = bCaseSensitive ? str1.Trim() : str1.Trim().ToLower();
         string sCheck2 = bCaseSensitive ? str2.Trim() : str2.Trim().ToLower();
         int nIndex = sCheck1.IndexOf(sCheck2);

         if ((searchParams & ElredorDataGridSearchParameters.MatchWholeString) == ElredorDataGridSearchParameters.MatchWholeString && nIndex == 0 && str1.Trim().Length == str2.Trim().Length)
            bMach = true;
         else
            if ((searchParams & ElredorDataGridSearchParameters.MatchWholeString) != ElredorDataGridSearchParameters.MatchWholeString && nIndex != -1)
            bMach = true;

         return bMach;
      }

      internal object Validate(Object val)
      {
         return column.Validate(this, val, val, false);
      }

      internal object Validate(object val, object defVal, bool valueCanChange)
      {
         return column.Validate(this, val, defVal, valueCanChange);
      }

      internal void RaiseItemChange(object val)
      {
         if (column.bound && row != null )
         {
            // The event fires only when the value actually changed. This.Value must not be null
            // here.
            if (row._ItemChange != null && !this.Value.Equals(val))
            {
               row._ItemChange(-1, row, this, ListChangedType.ItemChanged);
            }
         }
      }

      private void SetErrorControlOnEditor()
      {
         ElredorDataGridEditor editor = row.rows.grid.editor;
         // This runs before the new error is stored, so it checks the previous error text.
         if (editor != null && editor.cell == this && editor.Visible && !ElredorString.IsEmpty(_Error) && !this.column.columns.properties.ctrl.uiClueCtrl.Visible)
            editor.Visible = true;
      }


      /// <summary>
      /// Searches the data rows for invalid values.
      /// </summary>
      /// <param name="oValue">The value</param>
      /// <param name="oRow">The data row.</param>
      /// <param name="elredorDataColumn">The data column</param>
      /// <returns></returns>
      internal string FindElredorError(Object oValue, ElredorDataRow oRow, ElredorDataColumn elredorDataColumn)
      {
         string oError = string.Empty;

         if (elredorDataColumn != null && oRow != null)
         {
            ElredorAttributeInfo oAttributeInfo = elredorDataColumn.GetAttributeInfo(oRow);
            if (oAttributeInfo != null)
            {
               ElredorInvalidValue oInvalid = oAttributeInfo.Value as ElredorInvalidValue;
               if (oInvalid != null)
               {
                  // This follows the same "value,<newline>message" layout that Value and
                  // TranslatedError split on the first comma.
                  oError = oInvalid.Value +
                           "," +
                           Environment.NewLine +
                           oInvalid.ErrorText;
               }
            }
         }

         // value set doesn't work properly with select columns in getrows
         if (ElredorString.IsEmpty(oError))
         {
            // This fallback runs only when the attribute does not hold an ElredorInvalidValue. It asks
            // the row's IDataErrorInfo, and only for columns found among the grid's source
            // columns. Exceptions from the indexer are swallowed, so a faulty row leaves no error.
            IDataErrorInfo oRowDataErrorInfo = oRow;
            if (oRowDataErrorInfo != null && row.rows.grid.dataSource != null)
            {
               ElredorDataColumn oCol = row.rows.grid.GetAllSourceColumns()[this.column.attributeName] as ElredorDataColumn;
               if (oCol != null)
               {
                  try
                  {
                     oError = oRowDataErrorInfo[this.column.attributeName];
                  }
                  catch
                  {
                  }
                  if (!ElredorString.IsEmpty(oError))
                  {
                     oError = oValue +
                              "," +
                              Environment.NewLine +
                              oError;
                  }
               }
            }
         }

         // return the detailed error
         return oError;
      }


      /// <summary>
      /// Searches the data rows for invalid values.
      /// </summary>
      /// <param name="oValue">The value</param>
      /// <param name="oRow">The data row.</param>
      private void FindError(Object oValue, ElredorDataRow oRow, Exception e)
      {
         ElredorDataGrid dataGrid = this.row.columns.properties.ctrl;

         // reset error
         this._Error = string.Empty;


         // Any edit opened by BeginEdit in _SetValueWithoutValidation is closed before the error
         // is looked up, so the row reports its committed error state.
         IEditableObject oEditable = oRow as IEditableObject;
         if (this.row.columns.callEndEdit && oEditable != null)
            oEditable.EndEdit();


         // search for more detailed error

         _Error = this.FindElredorError(oValue, oRow, this.column.elredorDataColumn);
         if (ElredorString.IsEmpty(_Error))
         {
            //No error found

            // create strings from values. type is need to get thing convertable.
            string str = "";
            // The raw value is shown only for non-Object cells or value types, so a reference
            // object's type name is not put into the error text.
            if (DataType != TypeCode.Object || Utilities.IsValueType(oValue))
            {
               if (oValue != null)
                  str = oValue.ToString();
            }

            // fromInternal is true only while _SetValueWithoutValidation is writing to the bound
            // row. In that case the exception message and stack trace, or the unknown-error
            // placeholder, are recorded. Otherwise the type-error placeholder is recorded, and
            // TranslatedError later fills in the data type.
            if (dataGrid.fromInternal)
            {
               if (e != null)
               {
                  dataGrid.fromInternal = false;
                  _Error = str +
                           "," +
                           Environment.NewLine +
                           e.Message +
                           Environment.NewLine +
                           e.StackTrace;
               }
               else
               {
                  dataGrid.fromInternal = false;
                  _Error = str +
                           "," +
                           Environment.NewLine +
                           dataGrid.errorUnknownSeparator;
               }
            }
            else
            {
               _Error = str +
                        "," +
                        Environment.NewLine +
                        dataGrid.errorSeparator;
            }
         }
         // fromInternal is always cleared on exit, so a failed internal write cannot leave the
         // grid treating later user edits as internal ones.
         dataGrid.fromInternal = false;
      }

      /// <summary>
      /// Gets and sets value indicate that the cell is selected or not.
      /// </summary>
      [Browsable(false)]
      [DefaultValue(false)]
      public override bool Selected
      {
         get
         {
            return base.Selected;
         }

         set
         {
            if (GetGridCtrl() != null)
            {
               // Call selection cells to select this cell.
               if (value)
                  GetGridCtrl().selection.cells.Select(this);
               else
                  GetGridCtrl().selection.cells.Unselect(this);
            }
         }
      }

      internal override bool IsNumeric()
      {
         // Numeric type is resolved in the same cell, row, column order as DataType.
         if (base.ItemType != null)
            return base.IsNumeric();
         else
            if (row.ItemType != null)
            return row.IsNumeric();
         return column.IsNumeric();
      }

      internal override void OnSetEditor(ElredorDataGridEditor editor)
      {
         // Editors are initialized lazily the first time they are assigned.
         if (editor != null && !editor.endInit)
            editor.Init();
      }

      internal override ElredorDataGrid GetGridCtrl()
      {
         if (this.column != null && this.column.columns != null && this.column.columns.properties != null)
            return this.column.columns.properties.ctrl;
         else
            return null;
      }
   }
}
