/*
 * Defines one grid column: its header key and translated text, its binding to a data attribute,
 * its data type, default value, formatting, range highlighting, filtering, sorting and design-time
 * naming, plus the per-cell validation that turns raw input into a typed value. A column is
 * attached by its owning collection, which sets `columns` and `index`. Until then the setters only
 * store their values. Once attached, setters such as Visible, DefaultVisible, Key, AttributeName,
 * Filterable and SortOrder also keep the collection's lookup lists, key maps and sorted-column
 * slot in step. Validate is the central path: it runs a compiled column function or converts the
 * value, formats it, applies range marking and the CustomValidate event, then records an error
 * text on the cell. The `endInit` flag separates loading from live use. ReinitProperties sets it
 * and re-runs the type and default-value checks that are skipped while loading.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Text;
using Weltador.Elredor.Core;
using Weltador.Elredor.Data;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
 [DesignTimeVisible(false), TypeConverter(typeof(ColumnConverter)), ToolboxItem(false)]
 public class ElredorDataGridColumn : ElredorDataGridItemBase, IComponent, IDisposable,ICustomTypeDescriptor, IElredorFrameworkControl,IElredorMultilineEditorControl
 {
  [ToolboxItem(true), Description("Occurs when the cell is paint.\nUsing this event you can paint anything in the cell rectangle.")]
  public event ElredorCellCustomPaintEventHandler CellCustomPaint
  {
   // Handlers are stored in the internal `_CellCustomPaint` field rather than an auto-event, so
   // other grid classes can test and invoke it directly.
   add {_CellCustomPaint += value;}
   remove {_CellCustomPaint -= value;}
  }

  [ToolboxItem(true), Description("Occurs when the validating a cell. \n The return value is no longer used. Value kept to keep backward compatibility.")]
  public event ElredorFormattedTextEventHandler FormattedText;
  [ToolboxItem(true), Description("Occurs when the validating a cell. \n The return value is no longer used. Value kept to keep backward compatibility.")]
  public event ElredorCustomValidateEventHandler CustomValidate
  {
   add {_CustomValidate += value;}
   remove {_CustomValidate -= value;}
  }
  [ToolboxItem(true), Description("Occurs when the column is disposed.")]
  public event EventHandler Disposed;

  /// <summary>
  /// Every column starts with two value ranges, created with `false` and `true` respectively:
  /// `valueRange` is used by the range-marking code below and `filterRange` is only disposed here.
  /// The column also gets a style linked back to itself and an editor set to a text box.
  /// </summary>
  public ElredorDataGridColumn()
  {
   valueRange  = new ElredorDataGridValueRange(this ,false);
   filterRange = new ElredorDataGridValueRange(this, true);
   style.column = this;
   CreateEditor().EditorType = ElredorDataGridEditorType.TextBox;
  }

  public ElredorDataGridColumn(string displayName, int columnWidth):this()
  {
   // Key and translated text start out equal. Text later prefers `translatedName` whenever it is
   // non-empty.
   this.width       = columnWidth;
   this.displayName = displayName;
   this.translatedName = displayName;
  }

  public ElredorDataGridColumn(string attributeName,string displayName, TypeCode dataType, int columnWidth):this(displayName, columnWidth)
  {
   this.attributeName = attributeName;
   // Goes through the internal `_DataType` setter. Because `endInit` is still false at this point,
   // the default cell value is not re-validated yet.
   _DataType = dataType;
   // A column counts as bound exactly when it has a non-empty attribute name. The DataType setter
   // and several property-grid flags depend on this.
   this.bound = !ElredorString.IsEmpty(attributeName);
  }

  public void Dispose() 
  {
   Dispose(true);
   GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing)
  {
   if (disposing)
   {
    if (style!=null) 
     style.Dispose();

    // Subscribers are notified after the style is disposed but before the ranges and the
    // evaluator, so a handler can still reach those objects.
    if (Disposed!=null)
     this.Disposed(this,new EventArgs());

    if (this.valueRange!=null)
     this.valueRange.Dispose();

    if (this.evaluator!=null)
     this.evaluator.Dispose();


    if (this.filterRange!=null)
     filterRange.Dispose();
   }
  }

  #region "public properties"

  [
  Description("Gets the x position of column."),
  Browsable(false)]
  public int X
  {
   get {return startPos;}
  }

  [
  DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
  Description("Gets the editor of column."),
  Browsable(false)]
  public override ElredorDataGridEditor Editor
  {
   get {return base.Editor;}
   // The setter is intentionally empty, so assignments through this property have no effect. The
   // editor is managed by the base class and OnSetEditor.
   set {}
  }

  [Description("A fixed column."),DefaultValue(false)]
  public bool Fixed
  {
   get {return dataFixed;}
   set {dataFixed = value;}
  }

  public ElredorDataGridCell this[ElredorDataGridRow row]
  {
   // Looks up the cell by this column's position in the row's cell array. This relies on `index`
   // having been set by the owning collection, and it returns null for a null row.
   get{return (row!=null) ? row.cells[index] : null;}
  }

  public ElredorDataGridCell this[int visibleIndex]
  {
   // Maps a visible-row position to a row through the collection's rows, so hidden rows are
   // skipped. It returns null when no row exists at that position.
   get{ElredorDataGridRow r = columns.rows.GetRowAtVisibleIndex(visibleIndex); return (r!=null) ? r.cells[index] : null;}
  }

  [Browsable(false),
  Description("Gets a column collection")]
  public ElredorDataGridColumnCollection Columns
  {
   get {return columns;}
  }

  [Description("Gets or sets function. Ex:- (value1+value2)/2"), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content), Editor(typeof (MacroEditor), typeof(UITypeEditor)), Browsable(true)]
  public ElredorDataGridFunctionEvaluator ColumnFunction
  {
   get {return evaluator;}
  }

  [DefaultValue(false), Description("Gets/sets the mandatory of the cell."), Browsable(true)]
  public bool Mandatory
  {
   get {return isMandatory;}
   set {isMandatory = value;}
  }

  [Description("Gets or sets a value indicating a visibility of column at initial load."),DefaultValue(true),Browsable(true)]
  public bool DefaultVisible
  {
   get {return this.defaultVisible;}
   set
   {
    // Keeps three structures in step: the stored flag, the optional ColumnInfoDictionary entry
    // (only updated if the column already has one), and the defaultColumns list. A column is added
    // to defaultColumns only while it is also Visible, so a hidden column never becomes a default
    // column.
    defaultVisible = value;
    if (columns!=null)
    {
     DefaultColumnCollection defs = columns.properties.defaultColumns;
     OrderedDictionary<ElredorDataGridColumn,bool> columnInfo = columns.properties.ColumnInfoDictionary;
     bool contains = defs.Contains(this);
     if (columnInfo.ContainsKey(this))
      columnInfo[this]=value;
     if (!value) 
     {
      if (contains)
       defs.Remove(this);
     }
     else if (value && !contains && this.visible)
     {
      defs.Add(this);
     }
    }
   }
  }

  [DefaultValue(false), Description("Gets or sets a value indicating function at runtime visible or not."),Browsable(true)]
  public bool RuntimeColumnFunctionVisible
  {
   get {return runtimeColumnFunctionVisible;}
   set {runtimeColumnFunctionVisible = value;}
  }

  [DefaultValue(ElredorDataGridSortOrder.None), Browsable(true)]
  public ElredorDataGridSortOrder SortOrder
  {
   get {return sortOrder;}
   set
   {
    // Only one column per collection is the sorted column. Setting a non-None order makes this
    // column the sorted one and points the row search at its index. Setting None clears the slot
    // only if this column currently holds it.
    sortOrder = value;
    if (columns!=null)
    {
     if (value != ElredorDataGridSortOrder.None) 
     {
      if (this != columns.sortedColumn)
      {
       columns.sortedColumn = this;
      }
      columns.rows.searchCol = this.index;
     }
     else if (this == columns.sortedColumn)
      columns.sortedColumn = null;
    }
   }
  }

  [Description("Gets a value indicating index in columns.")]
  public int Index
  {
   get {return index;}
  }

  [Browsable(false), Description("Gets the data bound column(ElredorDataColumn).")]
  public ElredorDataColumn DataBoundColumn
  {
   get {return elredorDataColumn;}
  }

  [Description("Gets or sets a value indicating showing dropdown image or control on cell. (Showing allways or on mousemove)"), DefaultValue(ElredorDataGridDropDownStyle.None), Browsable(true)]
  public ElredorDataGridDropDownStyle DropDownStyle
  {
   get {return dropDownStyle;}
   set {dropDownStyle = value;}
  }

  [Description("Gets or sets a value indicating visible column in run time."), DefaultValue(true), Browsable(false)]
  public bool Visible
  {
   get {return visible;}
   set 
   {
    // The visible flag is assigned before DefaultVisible is called. This order is required,
    // because the DefaultVisible setter checks `this.visible` before adding the column to
    // defaultColumns; reversing it would keep a newly shown column out of the defaults.
    visible = value;
    if (columns!=null)
    {
     ArrayList list = columns.properties.allVisibleColumns;
     bool contains = list.Contains(this);
     if (!value && contains!=false)
      list.Remove(this);
     else if (value && !contains)
      list.Add(this);
     // Hiding a column therefore also removes it from defaultColumns, and showing it adds it back.
     this.DefaultVisible = value;
    }
   }
  }

  [Description("Gets or sets a default cell value."),DefaultValue("(None)"), Localizable(false)]
  [Editor("Weltador.Elredor.Windows.Forms.DataGrid.Design.DefaultValueDropDown, Weltador.Elredor.Windows.Forms.DataGrid.Design", typeof(UITypeEditor))]
  public string DefaultCellValue
  {
   get {return defaultCellValue;}
   set
   {
    // "(None)" is the sentinel for no default and is stored without checks. Any other text is
    // tested against the column's data type; if it does not convert, it is replaced by the type's
    // default string, for example "" for String or "0" for Int32.
    defaultCellValue = value;
    if (value!=null && !value.Equals("(None)"))
    {
     if (Utilities.CanConvert(this.elredorDataColumn, this.DataType, defaultCellValue,true))
      Convert.ChangeType(defaultCellValue,this.DataType);
     else
      defaultCellValue = DefaultStringValue();
    }
   }
  }

  [DefaultValue(true), Description("Gets or sets a value indicating whether the user can give the focus to this control using the TAB key. True if the user can give the focus to the control using the TAB key")]
  public bool TabStop
  {
   get {return tabStop;}
   set {tabStop = value;}
  }

  #region Group summary
  [Browsable(true)]
  [Editor("Weltador.Elredor.Windows.Forms.CommonControls.Design.EnumEditor,Weltador.Elredor.Windows.Forms.CommonControls.Design","System.Drawing.Design.UITypeEditor")]
  [Description("Gets or sets the summary type of the grouping column. (This property work with only tree style grouping)"),DefaultValue(ElredorDataGridGroupSummaries.None),RefreshProperties(RefreshProperties.All)]
  public ElredorDataGridGroupSummaries GroupSummary
  {
   get { return groupSummary; }
   set
   {
    // The summaryColumns list is only maintained after initialization and only for tree-style
    // grouping. A column that newly gains a summary is added to the list and has the tree nodes
    // refreshed for it.
    groupSummary = value;
    if (endInit)
    {
     if (columns.properties.gridType == ElredorDataGridType.TreeStyleGroupType)
     {
      bool c = columns.properties.summaryColumns.Contains(this);

      if ((groupSummary & ElredorDataGridGroupSummaries.None) == ElredorDataGridGroupSummaries.None)
      {
       if (c)
        columns.properties.summaryColumns.Remove(this);
      }
      else if (!c)
      {
       columns.properties.summaryColumns.Add(this);
       columns.rows.treeStyleGroup.RefreshAllNodes(this);
      }
     }
     else if (columns.properties.ctrl.GridDesignMode && !columns.properties.ctrl.beginInit)
      if( value != ElredorDataGridGroupSummaries.None)
       throw new System.NotSupportedException("This property work with only tree style grouping.");
    }
   }
  }
  #endregion

  [Description("Gets/Sets a value indicating showing edit window with double click.")]
  [DefaultValue(false),Browsable(true)]
  public bool SupportsEditWindow
  {
   get { return supportsEditWindow; }
   set { supportsEditWindow = value; }
  }
  
  [Description("Gets or sets the column width."), DefaultValue(90)]
  public int Width
  {
   get {return this.width;}
   set {width = value;}
  }

  [Description("Gets or sets the format provider. For more infomation see ''Formatting Overview'' in .Net documentatiion"), Editor("Weltador.Elredor.Windows.Forms.DataGrid.Design.FormatProvidersDropDown, Weltador.Elredor.Windows.Forms.DataGrid.Design", typeof(UITypeEditor)), DefaultValue(null)]
  public IFormatProvider FormatProvider
  {
   get { return formatProvider; }
   set { formatProvider = value; }
  }

  [Description("Gets or sets the text format. Ex. TextFormat=''{0:dddd MMMM}''. For more infomation see ''Formatting Overview'' in .Net documentatiion"), DefaultValue("")]
  public string TextFormat
  {
   get {return textFormat;}
   set {textFormat = value;}
  }

  [Description("Gets or sets the column name."), DefaultValue(""), Localizable(false),Browsable(false),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never), Obsolete("This property will be removed. Set this value in Key property.")]
  public string DisplayName
  {
   get { return this.displayName; }
   set
   {
    // The obsolete name is forwarded to Key, which does the map updates, and it also sets the
    // translated text.
    this.Key = value;
    this.translatedName = value;
   }
  }

  [Browsable(true),Description("Gets or sets the column name. This value is the default value of the Text."), Localizable(false), DefaultValue("")]
  public string Key
  {
   get { return this.displayName; }
   set
   {
    // Keys are only made unique in design mode after initialization. At run time and while
    // loading, duplicates are stored as given.
    string newKey = (this.endInit && GetGridCtrl().GridDesignMode) ? GetUniqueKey(value) : value;
    if (this.columns != null)
    {
     if (this.defaultVisible)
     {
      // The old key must be removed before the new one is added. Otherwise both entries would
      // point at this column. The defaultColumns map is only touched while the column is a default
      // column.
      this.columns.properties.defaultColumns.displayNameKeys.Remove(this.displayName);
      this.columns.properties.defaultColumns.displayNameKeys[newKey] = this;
     }
     this.columns.displayNameKeys.Remove(this.displayName);
     this.columns.displayNameKeys[newKey] = this;
    }

    this.displayName = newKey;
   }
  }

  private string GetUniqueKey(string key)
  {
   // Makes a single pass over the columns and appends "1" for each column whose key equals the
   // current candidate. With existing keys "Name" then "Name1", asking for "Name" gives "Name1"
   // after the first match and "Name11" after the second. Columns checked earlier are not looked
   // at again.
   for (int i = 0; i < columns.Count; i++)
   {
    if (columns[i] != this && columns[i].Key.Equals(key))
    {
     key += "1";
    }
   }
   return key;
  }

  [Browsable(true),Description("Gets the translated column name. If you setting this property using designer and automatically update the property Key."), Localizable(true)]
  public string Text
  {
   get
   {
    // A translated name wins whenever it is non-empty, so the header falls back to the key only
    // when no translation is set.
    if(!ElredorString.IsEmpty(translatedName))
     return this.translatedName;
    else
     return this.displayName;
   }
   set
   {
    this.translatedName = value;
    // In the designer, typing a Text into a column that has no key yet also gives it that key,
    // which then goes through Key's uniqueness handling.
    if (this.endInit && GetGridCtrl().GridDesignMode && ElredorString.IsEmpty(this.Key))
     this.Key = value;
   }
  }

  [Browsable(true),Description("Gets the name of bounded column."),DefaultValue("")]
  public string AttributeText
  {
   get {return attributeName;}
  }

  [EditorBrowsable(EditorBrowsableState.Never), Localizable(false)]
  [Description("Gets the name of bounded column."), DefaultValue(""), Editor("Weltador.Elredor.Windows.Forms.DataGrid.Design.AttributesDropDown, Weltador.Elredor.Windows.Forms.DataGrid.Design", typeof(UITypeEditor)), Browsable(true)]
  [RefreshProperties(RefreshProperties.All)]
  public string AttributeName
  {
   get {return attributeName;}
   set
   {
    // Re-keys the attribute-name maps the same way Key does for display names: the old entry is
    // removed and the new one is added.
    if (this.columns!=null)
    {
     if (this.defaultVisible)
     {
      this.columns.properties.defaultColumns.attributeNameKeys.Remove(this.attributeName);
      this.columns.properties.defaultColumns.attributeNameKeys[value] = this;
     }
     this.columns.attributeNameKeys.Remove(this.attributeName);
     this.columns.attributeNameKeys[value]=this;
    }
    
    this.attributeName = value;
    // Changing the attribute name can switch the column between bound and unbound, which in turn
    // decides whether DataType can be set.
    this.bound = !ElredorString.IsEmpty(this.attributeName);
   }
  }


  [Browsable(true),Description("Gets the full name of bounded column.")]
  public string AttributeFullName
  {
   get 
   {
    // Prefixes the attribute with the child path of the view. For view name "MasterView.Orders"
    // and attribute "CustomerId", the first 10 characters are "MasterView", so Substring(11)
    // yields "Orders" and the result is "Orders.CustomerId". For "MasterView" itself, or any other
    // name, the bare attribute is returned.
    string targetViewName = columns.properties.name;
    if (this.bound && !ElredorString.IsEmpty(targetViewName) && !ElredorString.IsEmpty(attributeName))
    {
     if (targetViewName.Equals("MasterView"))
      return attributeName;
     else if (targetViewName.Length > 10 && targetViewName.Substring(0,10).Equals("MasterView"))
      return targetViewName.Substring(11,targetViewName.Length-11)+"."+attributeName;
    }

    return attributeName;
   }
  }

  [DefaultValue(TypeCode.String),Description("Gets or sets the data type for the column.")]
  public override TypeCode DataType
  {
   get {return base.DataType;}
   set 
   {
    // Bound columns take their type from the data source, so assignments here are ignored once an
    // attribute name is set.
    if (!this.bound)
     _DataType = value;
   }
  }

  protected override Type DefaultDataType()
  {
   return typeof(string);
  }

  [Description("Gets or Sets cells editor back image. A default value is -1 and 0..n -> from image list."), DefaultValue((short)-1)]
  public short CellRightImage
  {
   get {return cellRightImage;}
   set {cellRightImage = value;}
  }

  [Description("Gets or sets the cell image for the column."), DefaultValue((short)-1)]
  public short CellImage
  {
   get {return cellImage;}
   set {cellImage = value;}
  }

  [Description("Gets or sets a value indicating whether the column will display drop down button in right side. A drop down displaying filter attributes."), DefaultValue(false)]
  public bool Filterable
  {
   get {return filterable;}
   set 
   {
    filterable = value;
    if (columns!=null)
    {
     bool inColIndexes = columns.defaultFilterColumns.Contains(this);
     if (value && !inColIndexes)
      columns.defaultFilterColumns.Add(this);
     else if (!value)
     {
      if (inColIndexes) 
       columns.defaultFilterColumns.Remove(this);
     }
    }
   }
  }

  [Description("How to highlight like this condition ''3<x<7'', check isGreaterThan and isLessThen in ''RangeCondition'' property editor and add first 3 and next 7 to ''RangeValues'' array editor"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), TypeConverter(typeof(ExpandableObjectConverter))]
  public ElredorDataGridValueRange Range
  {
   get {return valueRange;}
  }

  [Description("Showing column value as bold, italic ,forecolor etc."), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),TypeConverter(typeof(ExpandableObjectConverter))]
  public ElredorDataGridColumnTextStyle Style
  {
   get {return this.style;}
  }
  #endregion

  #region "internal properties"
  internal TypeCode _DataType
  {
   set 
   {
    // After initialization, reassigning the stored default re-runs its conversion check against
    // the new type, so a default that no longer fits is replaced.
    base.DataType = value;
    if (this.endInit)
     this.DefaultCellValue = defaultCellValue;
   }
  }
  #endregion

  #region "public methods"

  public void Optimize()
  {
   // Passes this column's position among the displayed columns, not its `index` in the full
   // collection.
   this.columns.properties.grid.AutoResizeColumns(this.columns.properties.DisplayingColumns.IndexOf(this));
  }

  public void SetWidthInAutoFill(int width)
  {
   // Fixed columns are never resized here. With auto-fill on, the width change is passed as a
   // difference to the other columns' anchors. Going from 90 to 120 passes +30, and then the total
   // width, the horizontal scroll maximum and the grid display are refreshed.
   if (!this.dataFixed)
   {
    if (this.columns.properties.autoFillColumns)
    {
     ArrayList l = new ArrayList();
     l.Add(this);

     this.columns.properties.defaultColumns.ResetOtherAnchors(l,this, width - this.width);
     columns.properties.defaultColumns.RecalcTotalWidth();
     this.columns.properties.grid.hScroll.SetMaximumValue();
     this.GetGridCtrl()._Refresh();
    }
    else 
     this.width = width;
   }
  }

  public void SetCellValue(ElredorDataGridRow row, object cellValue)
  {
   row.cells[this.index].Value = cellValue;
  }

  public object GetNodeValue(ElredorDataGridNode node, ElredorDataGridGroupSummaries summary)
  {
   // A node that carries a data row returns that row's cell value. Group nodes without a row
   // return the requested summary computed for this column.
   return (node.dataRow!=null)?node.dataRow.cells[index].Value:node.summeries.GetValue(this,summary);
  }

  public object GetCellValue(ElredorDataGridRow row)
  {
   return (row!=null)?row.cells[index].Value:null;
  }

  public string GetCellText(ElredorDataGridRow row)
  {
   return (row!=null)?row.cells[index].Text:"";
  }

  /// <returns>text shown on gui of the cell</returns>
  public string GetCellDisplayingText(ElredorDataGridRow row)
  {
   return (row!=null)?row.cells[index].DisplayingText:"";
  }

  public bool IsVisible()
  {
   return columns.properties.defaultColumns.Contains(this);
  }

  public bool Contains(string cellText)
  {
   // Scans every row through the AllRows indexer, including rows hidden by a filter, and compares
   // the cell text exactly.
   int rc = columns.rows.AllRowsCount;

   for (int i=0;i<rc;i++)
    if (((ElredorDataGridRow)columns.rows[ElredorDataGridItemIndexer.AllRows, i]).Cells[index].Text.Equals(cellText)) return true;

   return false;
  }

  public void Filter(string cellText)
  {
   ElredorDataGridComponent grid = columns.properties.grid;
   // BeginUpdate and EndUpdate wrap the loop so the grid repaints once after all rows have had
   // their visibility set. Every row whose text differs from `cellText` is hidden.
   grid.BeginUpdate();

   ElredorDataGridRow row = null;
   int rc = columns.rows.AllRowsCount;
   for (int i=0;i<rc;i++)
   {
    row = (ElredorDataGridRow)columns.rows[ElredorDataGridItemIndexer.AllRows, i];
    row.Visible = row.Cells[index].Text.Equals(cellText);
   }

   grid.EndUpdate();
  }

  public void RemoveFilters()
  {
   // Shows every row again without the Begin/EndUpdate bracketing that Filter uses.
   int rc = columns.rows.AllRowsCount;
   for (int i=0;i<rc;i++)
    ((ElredorDataGridRow)columns.rows[ElredorDataGridItemIndexer.AllRows, i]).Visible = true;
  }

  #endregion

  #region "internal methods"
  internal int TextWidth()
  {
   // A Graphics object is created on first use and cached on the row collection for later
   // measurements.
   if (columns.rows.g == null)
    this.columns.rows.g = GetGridCtrl().CreateGraphics();

   // Measures the header text in the header font and adds 2 pixels.
   return columns.rows.g.MeasureString(this.Text,this.columns.properties.headerFont).ToSize().Width+2;
  }

  internal bool ResetSiteName()
  {
   // Returns true if any site was renamed. The candidates are the editor's custom control, a
   // drop-down's custom list, the columns of a grid-list-view drop-down, and the column itself.
   // Any of these whose site name does not start with this column's site name gets a new name
   // obtained from the collection's GetSerializableName.
   string columnSiteName = GetSiteName();
   bool _renamed = false;

   if (this.Editor.customControl!=null && this.Editor.customControl.Site!=null)
   {
    string editorSiteName = Editor.GetSiteName();

    if (!this.Editor.customControl.Site.Name.StartsWith(columnSiteName))
    {
     this.Editor.customControl.Site.Name = this.columns.GetSerializableName(editorSiteName);
     _renamed = true;
    }

    ElredorDropDownList listControl = this.Editor.customControl as ElredorDropDownList;
    if (listControl != null && listControl.CustomList != null && listControl.CustomList.Site != null)
    {
     editorSiteName = listControl.GetSiteName(editorSiteName, listControl.ListType);

     if (!listControl.CustomList.Site.Name.StartsWith(columnSiteName))
     {
      listControl.CustomList.Site.Name = this.columns.GetSerializableName(editorSiteName);
      _renamed = true;
     }

     ElredorGridListView grid = listControl.CustomList as ElredorGridListView;
     if (grid != null)
     {
      for (int i = 0; i < grid.Columns.Count; i++)
      {
       if (grid.Columns[i].Site != null && !grid.Columns[i].Site.Name.StartsWith(columnSiteName))
       {
        grid.Columns[i].Site.Name = this.columns.GetSerializableName(editorSiteName + "_Column");
        _renamed = true;
       }
      }
     }
    }
   }

   if (this.site != null && !site.Name.StartsWith(columnSiteName))
   {
    this.site.Name = this.columns.GetSerializableName(columnSiteName);
    _renamed = true;
   }

   return _renamed;
  }

  internal string GetSiteName()
  {
   // Builds the name from the collection's site name plus the attribute name, else the key. If
   // both are empty, it uses "_EmptyField" and a counter that is incremented on each such call, so
   // repeated calls give different names. Spaces and the characters . / \ : * ? " < > | are then
   // removed, so prefix "grid1" with attribute "Order Date" gives "grid1_OrderDate".
   string siteName = columns.properties.SiteName();
   if (!ElredorString.IsEmpty(attributeName))
    siteName += "_" + attributeName;
   else if (!ElredorString.IsEmpty(displayName))
    siteName += "_" + displayName;
   else
    siteName += "_EmptyField" + this.columns.iEmptyColumnCount++;

   return siteName.Replace(" ", "").Replace(".", "").Replace("/", "").Replace(@"\", "").Replace(":",
   "").Replace("*", "").Replace("?", "").Replace("\"", "").Replace("<", "").Replace(">", "").Replace("|", "");
  }

  internal bool IsBindable()
  {
   return (elredorDataColumn!=null && elredorDataColumn.PropertyType == typeof(ElredorDataTable))?true:false;
  }

  internal int ImageWidth()
  {
   int w = 0;
   // Encodes the image source: -1 means no image, 0 and above index the grid's image list, and -2
   // uses the editor's own right image if it has one. Any other negative value gives width 0.
   if (cellRightImage != -1)
   {
    if (cellRightImage > -1)
     w = GetGridCtrl().imagelist[cellRightImage].Width;
    else if (cellRightImage == -2 && Editor.rightImage!=null) 
     w = Editor.rightImage.Width;
   }

   return w;
  }

  internal object DefaultValue()
  {
   // Numeric types and any type not listed keep the boxed integer 0. Boolean yields the text
   // "False" rather than a bool value, and DateTime yields today's date.
   object val = 0;
   switch(this.DataType)
   {
    case TypeCode.Boolean:val=System.Boolean.FalseString;break;
    case TypeCode.Char:val=string.Empty;break;
    case TypeCode.String:val=string.Empty;break;
    case TypeCode.DateTime:val=System.DateTime.Today;break;
    case TypeCode.DBNull:val=null;break;
    case TypeCode.Empty:val=null;break;
    case TypeCode.Object:val=null;break;
   }

   return val;
  }

  internal string DefaultStringValue()
  {
   object defVal = this.DefaultValue();
   
   if (defVal == null)
    return "";
   else
    return defVal.ToString();
  }
  #endregion

  #region "private properties"

  #endregion

  #region "private methods"
  #endregion

  #region "internal methods"
  internal bool IsUsingDataFormat()
  {
   // True when any formatting source is configured: a format string, a format provider, the
   // editor's formatted-text method, or a FormattedText handler. The underscore variant below
   // checks only the last two.
   return (!ElredorString.IsEmpty(this.textFormat) || this.formatProvider!=null || Editor.properties.methCellFormatedTextInfo!=null || this.FormattedText!=null);
  }

  internal bool _IsUsingDataFormat()
  {
   return ( Editor.properties.methCellFormatedTextInfo != null || this.FormattedText != null);
  }

  internal void RefreshMacro()
  {
   // Compiles on demand, then re-evaluates this column's cell in each non-null row from the rows
   // indexer.
   if (this.evaluator._Evaluator == null)
    evaluator.Recompile();

   ElredorDataGridRowCollection rows = columns.rows; 
   int rc = rows.Count;
   ElredorDataGridRow row = null;
   for (int i=0;i<rc;i++)
   {
    row = rows[i];
    if (row!=null)
     row.cells[index].Evaluate();
   }
  }

  internal object Validate(ElredorDataGridCell cell, object cellValue, object defVal, bool canbeChangeValue)
  {
   // The cell is marked validated before any work, so the flag is set on every return path.
   cell.validated = true;

   // A column function takes precedence over the value passed in. The evaluator is initialized and
   // compiled the first time; if its generated code parts already exist it is only recompiled. The
   // result is written to FormattedText, and the method returns null.
   if (!ElredorString.IsEmpty(this.evaluator.sBody)) 
   {
    if (this.evaluator._Evaluator == null)
    {
     if (this.evaluator.topPartCode == null || this.evaluator.bottomPartCode == null)
     {
      evaluator.Init(this.columns.properties, -1, this.index);
      evaluator.Compile();
     }
     else
      evaluator.Recompile();
    }

    cell.FormattedText = this.evaluator.Evaluate(cell.row,cell.column.Index);

    if (this.IsUsingDataFormat())
     this.SetMacroFormattedText(cell,cell.FormattedText);

    return null;
   }
   else if (cellValue is IBindingList || cellValue is IList)
   {
    // List values are not converted. They are returned only when their runtime type code equals
    // the cell's data type, otherwise null is returned.
    if (Type.GetTypeCode(cellValue.GetType()) == cell.DataType)
     return cellValue;
    else
     return null;
   }


   object val = null;
   cell.FormattedText = null;

   if (cellValue!=null)
   {
    if (defVal == null) 
     defVal = "";

    // A convertible value is converted to the cell's type, except DBNull, ElredorDataRow-typed
    // columns and unbound Object columns. A value that cannot be converted is replaced by
    // FindCorrectValue from the given default or the column default.
    if (Utilities.CanConvert(this.elredorDataColumn, cell.DataType, cellValue,true))
    {
     if (cellValue is DBNull)
      val = System.DBNull.Value;
     else if (cellValue!=null)
     {
      // Values of ElredorDataRow-typed columns and of unbound Object columns are kept as they are,
      // without conversion.
      if ((this.elredorDataColumn!=null && this.elredorDataColumn.PropertyType == typeof(ElredorDataRow)) || (this.elredorDataColumn == null && cell.DataType == TypeCode.Object))
       val = cellValue;
      else
      {
       val = Convert.ChangeType(cellValue,cell.DataType);
       if (cell.Editor.editorType == ElredorDataGridEditorType.EnumerationBox)
       {
        // Clears the cached unbound value of an enumeration cell, but only when the caller allows
        // the value to change.
        if (canbeChangeValue)
         cell._UnboundValue = null;
       }
      }
      if (IsUsingDataFormat() || cell.Editor.properties.methCellFormatedTextInfo!=null)
      {
       cell.FormattedText = GetFormattedText(cell,cellValue,val);

       // If formatting produced nothing for a non-empty value, the caller's default text is shown
       // instead, and the `defVal` null check above ensures this is at least "".
       if (!Utilities.IsEmpty(cellValue) && ElredorString.IsEmpty(cell.FormattedText))
        cell.FormattedText = defVal.ToString();
      }
     }
    }
    else
     val = FindCorrectValue(cell, cellValue,defVal);

    // Range marking only runs for a non-null result, so null input leaves the previous row marking
    // alone.
    if (val!=null) 
     this.ValidateRange(cell,val);
   }
   
   if (this._CustomValidate != null && ! inCustomValidating)
   {
    // The guard stops a handler that triggers validation again from re-entering this event. A
    // NewValue set by the handler replaces the converted value.
    inCustomValidating = true;
    ElredorCustomValidateEventArgs _args = new ElredorCustomValidateEventArgs(cell,val,cellValue);
    _CustomValidate(this.GetGridCtrl(),_args);
    string _err = _args.Error;
    if (_args.NewValue!=null)
     val = _args.NewValue;

    if (!ElredorString.IsEmpty(_err))
    {
     // An error text from the handler is stored together with the formatted value, so a value of 5
     // and error "too big" give "5,\ntoo big".
     string sVal = "";
     if (val!=null) 
     {
      if(this.Editor != null)
       sVal = this.Editor.GetFormattedText(val);
      else
       sVal = val.ToString();
     }      
     
     cell._Error = sVal + ",\n" + _err;
    }
    inCustomValidating = false;
   }

   // Only when no error was set so far is the row source's own error for this data column looked
   // up.
   if (ElredorString.IsEmpty(cell._Error))
    cell._Error = cell.FindElredorError(null,cell.row.rowSource,this.elredorDataColumn);

   return val;
  }

  internal void SetMacroFormattedText(ElredorDataGridCell cell, object cellValue)
  {
   string _formated = "";
   // Numeric cells are formatted as a double, and only when their text parses as one; otherwise
   // `_formated` stays empty. An empty result leaves the evaluator's FormattedText unchanged.
   if (cell.IsNumeric())
   {
    if (Utilities.CanConvertToDouble(cellValue.ToString()))
    {
     double _dbl = Convert.ToDouble(cellValue);
     _formated = GetFormattedText(cell, _dbl, _dbl);
    }
   }
   else
    _formated = GetFormattedText(cell, cellValue, cellValue);

   if (!ElredorString.IsEmpty(_formated))
    cell.FormattedText = _formated;
  }

  internal string GetFormattedText(ElredorDataGridCell cell,object cellValue, object _newVal)
  {
   // Formatting sources are tried in a fixed order: format string, then custom formatter, then
   // FormattedText event, then the editor's method. The result is null if none applies.
   string _retVal = null;
   if (!ElredorString.IsEmpty(this.textFormat))
   {
    // For example "{0:0.00}" turns 2.5 into "2.50" under a culture that uses a dot as the decimal
    // separator.
    _retVal = string.Format(this.formatProvider, this.textFormat, _newVal);
    if (_newVal is DateTime)
    {
     DateTime dt = (DateTime) _newVal;
     // DateTime.MinValue is shown as empty text rather than as a formatted date.
     if (dt == DateTime.MinValue) 
      _retVal = "";
    }

    // A provider implementing ICustomFormatter overrides the format-string result. The cell's
    // unbound value is set first, and the shared `customFormatterArgs` object is re-initialized
    // before each call.
    if (this.formatProvider is ICustomFormatter)
    {
     cell._UnboundValue = _newVal;
     this.customFormatterArgs.Init(cell, _newVal);

     _retVal = ((ICustomFormatter)this.formatProvider).Format("", this.customFormatterArgs, this.formatProvider);
    }
   }
   else if (this.formatProvider is ICustomFormatter)
   {
    cell._UnboundValue = _newVal;
    this.customFormatterArgs.Init(cell, _newVal);

    _retVal = ((ICustomFormatter)this.formatProvider).Format("",this.customFormatterArgs, this.formatProvider);
   }
   else if (this.FormattedText!=null)
    _retVal = FormattedText(columns.properties.ctrl,new ElredorFormattedTextEventArgs(cellValue,cell));
   else if (cell.Editor.properties.methCellFormatedTextInfo!=null && ! (cellValue is ElredorInvalidValue))
    _retVal = cell.Editor.GetFormattedText(cellValue);

   return _retVal;
  }

  private object FindCorrectValue(ElredorDataGridCell cell, object _cellValue, object defVal)
  {
   object newVal = null;
   // The caller's default is used first if it is non-empty and convertible. This early return
   // skips the formatted-text step at the end.
   if (defVal!=null && ! Utilities.IsEmpty(defVal) && Utilities.CanConvert(this.elredorDataColumn, cell.DataType,defVal,true))
    return Convert.ChangeType(defVal.ToString(), cell.DataType);

   if (this.defaultCellValue!=null && !this.defaultCellValue.Equals("(None)") && !ElredorString.IsEmpty(this.defaultCellValue.ToString()))
   {
    // If the stored column default no longer converts, the type default is used. Reassigning
    // DefaultCellValue makes its setter replace the stored text with the type's default string.
    if (Utilities.CanConvert(this.elredorDataColumn, cell.DataType,this.defaultCellValue,true))
     newVal = Convert.ChangeType(this.defaultCellValue, cell.DataType);
    else
    {
     newVal = this.DefaultValue();
     this.DefaultCellValue = defaultCellValue;
    }
   }

   if (this.IsUsingDataFormat())
    cell.FormattedText = this.GetFormattedText(cell, _cellValue, _cellValue);

   return newVal;
  }

  internal void ValidateRange(ElredorDataGridCell cell)
  {
   // When a column function is compiled, the displayed text is tested against the range instead of
   // the raw value.
   this.ValidateRange(cell, this.evaluator._Evaluator != null ? cell.DisplayingText : cell.Value);
  }

  internal void ValidateRange(ElredorDataGridCell cell, object _value)
  {
   // Each run starts by clearing the cell's remark. If this column currently owns the row's
   // background marking, that marking is cleared too, so a cell leaving the range also un-marks
   // its row.
   cell._RemarkRange = false;

   #region remove old marking
   if (cell.row.rowMarkByColumnHash == cell.Column.GetHashCode())
   {
    cell.row.rowMarkByColumnHash = ElredorDataGridRow.ConditionalFormattingNone;
    cell.row.appearance = null;
   }
   #endregion

   if (this.valueRange.evaluator != null)
   {
    // Collects values for min/max conditions across cells. Range evaluation is skipped while such
    // lists are still being filled during a bulk update, because the limits are not final yet.
    if (this.valueRange.minAvailable)
     this.valueRange.SetMinValuesInList(_value);
    if (this.valueRange.maxAvailable)
     this.valueRange.SetMaxValuesInList(_value);
    
    if (this.columns.rows.endUpdate || (!this.valueRange.minAvailable && !this.valueRange.maxAvailable)) // This skips useless operations while initialising the grid    
     cell._RemarkRange = this.valueRange.Invoke(cell, _value);

    #region mark row appearance if wanted
    // A matching cell that has a range appearance flagged for row background gives that appearance
    // to the whole row and records this column as its owner through the column's hash code.
    if (cell._RemarkRange && valueRange.appearanceItems[cell.GetHashCode()] is ElredorDataGridValueRange.ElredorDataGridRangeAppearance)
    {
     ElredorDataGridValueRange.ElredorDataGridRangeAppearance g = (ElredorDataGridValueRange.ElredorDataGridRangeAppearance)valueRange.appearanceItems[cell.GetHashCode()];

     if (g.UsedAsRowBackground)
     {
      cell.row.rowMarkByColumnHash = cell.Column.GetHashCode();
      cell.row.appearance = g;
     }
    }
    #endregion
   }
  }

  internal void ValidateRangeRemarkOnly(ElredorDataGridCell cell)
  {
   // Does the same as ValidateRange, but without updating the min/max lists and always evaluating
   // the range, using the cell's current value. It suits re-marking once those lists are complete.
   cell._RemarkRange = false;

   #region remove old marking
   if (cell.row.rowMarkByColumnHash == cell.Column.GetHashCode())
   {
    cell.row.rowMarkByColumnHash = ElredorDataGridRow.ConditionalFormattingNone;
    cell.row.appearance = null;
   }
   #endregion

   if (this.valueRange.evaluator != null)
   {
    cell._RemarkRange = this.valueRange.Invoke(cell, cell.Value);

    #region mark row appearance if wanted
    if (cell._RemarkRange && valueRange.appearanceItems[cell.GetHashCode()] is ElredorDataGridValueRange.ElredorDataGridRangeAppearance)
    {
     ElredorDataGridValueRange.ElredorDataGridRangeAppearance g = (ElredorDataGridValueRange.ElredorDataGridRangeAppearance)valueRange.appearanceItems[cell.GetHashCode()];

     if (g.UsedAsRowBackground)
     {
      cell.row.rowMarkByColumnHash = cell.Column.GetHashCode();
      cell.row.appearance = g;
     }
    }
    #endregion
   }
  }

  internal void ReinitProperties()
  {
   // `endInit` must be set before `_DataType` is reassigned, so that the setter re-validates the
   // default cell value loaded during initialization.
   this.endInit = true;

   this.style.column = this;
   _DataType = DataType;
   if (this.Editor!=null)
    this.Editor.Init();
  }

  #endregion

  #region "private methods"

  private string GetBasePath(string path)
  {
   // Drops the last dot-separated segment: "a.b.c" gives "a.b", and a name without dots gives "".
   string[] result = path.Split(".".ToCharArray());
   System.Text.StringBuilder sb = new System.Text.StringBuilder();
   for (int i = 0; i < result.Length - 1; i++)
   {
    if (i == result.Length - 2)
     sb.Append(result[i]);
    else
     sb.Append(result[i] + ".");
   }
   return sb.ToString();
  }
  #endregion

  #region "overriden methods & properties"
  [Description("Gets or sets the edit mode of the column."), DefaultValue(ElredorDataGridEditMode.Editable)]
  public override ElredorDataGridEditMode EditMode
  {
   get {return base.EditMode;}
   set 
   {
    base.EditMode = value;

    // Switching to ReadOnly hides the grid's editor if it is currently open on this column.
    if (columns!=null && value == ElredorDataGridEditMode.ReadOnly)
    {
     ElredorDataGridEditor _editor = this.columns.properties.grid.editor;
     if (_editor!=null && _editor.Visible && _editor.Column == this)
      _editor.Visible = false;
    }
   }
  }

  [Browsable(false)]
  [DefaultValue(false)]
  public override bool Selected
  {
   get 
   {return base.Selected;}

   set 
   {
    // Selection is kept by the grid's selection object, not in this column. Without an attached
    // grid the setter does nothing.
    if (this.GetGridCtrl() != null)
    {
     if (value == true)
      GetGridCtrl().selection.columns.Select(this);
     else
      GetGridCtrl().selection.columns.Unselect(this);
    }
   }
  }

  public override string ToString()
  {
   return this.Text;
  }

  internal override ElredorDataGrid GetGridCtrl()
  {
   // Returns null for a column that is not yet in a collection, so callers that dereference the
   // result need an attached column.
   if (this.columns !=null && this.columns.properties !=null)
    return columns.properties.ctrl;
   return null;
  }

  internal override void OnSetEditor(ElredorDataGridEditor editor)
  {
   // An editor assigned to an attached column is initialized at once if it has not been yet. For a
   // detached column this is left to ReinitProperties.
   if (editor != null && !editor.endInit && this.columns!=null)
    editor.Init();
  }

  [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public ISite Site
  {
   get { return siteTemp; }
   // The setter writes both fields, while the getter reads only `siteTemp`. ResetSiteName renames
   // through `site`.
   set { this.site = value; this.siteTemp = value; }
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public AttributeCollection GetAttributes()
  {
   // The `true` argument makes TypeDescriptor ignore this class's own ICustomTypeDescriptor
   // implementation, which avoids calling back into these methods endlessly.
   return TypeDescriptor.GetAttributes(this, true);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public string GetClassName()
  {
   return TypeDescriptor.GetClassName(this, true);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public string GetComponentName()
  {
   return TypeDescriptor.GetComponentName(this, true);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public TypeConverter GetConverter()
  {
   return TypeDescriptor.GetConverter(this, true);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public EventDescriptor GetDefaultEvent()
  {
   return TypeDescriptor.GetDefaultEvent(this, true);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public PropertyDescriptor GetDefaultProperty()
  {
   return TypeDescriptor.GetDefaultProperty(this, true);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public object GetEditor(Type editorBaseType)
  {
   return TypeDescriptor.GetEditor(this, editorBaseType, true);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public EventDescriptorCollection GetEvents(Attribute[] attributes)
  {
   return TypeDescriptor.GetEvents(this, attributes, true);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public EventDescriptorCollection GetEvents()
  {
   return TypeDescriptor.GetEvents(this, true);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
  {
   PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this, attributes, true);
   return GetValidProperties(props);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public PropertyDescriptorCollection GetProperties()
  {
   PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this, true);
   return GetValidProperties(props);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public object GetPropertyOwner(PropertyDescriptor pd)
  {
   return this;
  }

  private PropertyDescriptorCollection GetValidProperties(PropertyDescriptorCollection props)
  {
   // Copies each descriptor and wraps selected ones in GridPropertyDescriptor with a flag computed
   // from the column's current state. Examples are tree-style grouping for GroupSummary, a dotted
   // full name for AttributeFullName, and an unbound column for ColumnFunction. Descriptors
   // without a case are copied unchanged.
   PropertyDescriptorCollection descriptionCollection = new PropertyDescriptorCollection(null);
   foreach (PropertyDescriptor descriptor in props)
   {
    string displayName = descriptor.DisplayName;
    switch (displayName)
    {
     case "GroupSummary":
      {
       if (columns != null)
        descriptionCollection.Add(new ElredorDataGrid.GridPropertyDescriptor(descriptor, columns.properties.gridType == ElredorDataGridType.TreeStyleGroupType ));
       else
        descriptionCollection.Add(descriptor);
      }break;
     case "AttributeFullName":
      {
       descriptionCollection.Add(new ElredorDataGrid.GridPropertyDescriptor(descriptor, columns != null && ElredorString.HasValue(AttributeFullName) && AttributeFullName.Contains(".")? true : false ));
      } break;
     case "AttributeName": 
      descriptionCollection.Add(new ElredorDataGrid.GridPropertyDescriptor(descriptor, this.isAttributeNameChanged)); break;
     case "ColumnFunction":
      descriptionCollection.Add(new ElredorDataGrid.GridPropertyDescriptor(descriptor, !this.bound)); break;
     case "RuntimeColumnFunctionVisible": 
      if (columns != null && columns.properties.ctrl != null) 
       descriptionCollection.Add(new ElredorDataGrid.GridPropertyDescriptor(descriptor, !this.bound && columns.properties.ctrl.RuntimeColumnFunctionEnable));
      else
       descriptionCollection.Add(descriptor);
      break;
     case "DefaultVisible": 
      descriptionCollection.Add(new ElredorDataGrid.GridPropertyDescriptor(descriptor, this.Visible)); break;
     case "SupportsEditWindow":
      // The flag is true only for columns whose editor type is None or a multiline text box.
      descriptionCollection.Add(new ElredorDataGrid.GridPropertyDescriptor(descriptor, (this.Editor.EditorType == ElredorDataGridEditorType.None || this.Editor.EditorType == ElredorDataGridEditorType.MultilineTextBox) ? true : false));
      break;
     default: 
      descriptionCollection.Add(descriptor); break;
    }
   }

   return descriptionCollection;
  }

  #region IElredorMultilineEditorControl Members

  public Control Parent
  {
   get { return GetGridCtrl(); }
  }

  public string WhatsThisControlId
  {
   get
   {
    // Walks up from the grid's parent control and returns the first non-empty instance name found,
    // or null when no ancestor has one.
    Control c = GetGridCtrl().Parent;
    while (c != null)
    {
     string controlname = ElredorWhatsThis.GetInstanceName(c, this);
     if (!String.IsNullOrEmpty(controlname))
      return controlname;
     c = c.Parent;
    }
    return null;
   }
  }

  public string DisplayText
  {
   get { return this.Text; }
  }

  [Browsable(false)]
  public ElredorControlInfo Info
  {
   get { return null; }
  }

  public Size EditorSize
  {
   get
   {
    return this.editorSize;
   }
   set
   {
    this.editorSize = value;
   }
  }

  public Form ParentForm
  {
   get { return GetGridCtrl().FindForm(); }
  }
  #endregion
  #endregion

  #region  "flags, properties,objects"
  /// <summary>
  /// Index fields stay -1 until the owning collection places the column. The index is used directly
  /// as the position in each row's cell array.
  /// </summary>
  internal bool defaultVisible = true;  
  internal bool bound = false;
  internal bool visible = true;
  internal int index=-1;
  internal int displayIndex=-1;
  internal int maxTextWidth =-1;
  internal int width=90;
  internal int lastSearchedRow =-1;
  internal bool filterable = false;
  internal bool inDetailDropDown=false;
  internal bool endInit = false;
  internal bool isAttributeNameChanged = false;
  internal bool totalWidthUpdated = false;
  internal bool  runtimeColumnFunctionVisible = false;
  internal double minimum=double.MinValue; 
  internal double maximum=double.MaxValue;
  internal int offset=0;
  internal int startPos=0;
  internal short cellImage=-1;
  internal short cellRightImage=-1;
  internal ElredorDataGridSearchParameters incrementSearchParameters;
  internal ElredorDataGridDropDownStyle dropDownStyle = ElredorDataGridDropDownStyle.None;
  
  internal ElredorDataColumn elredorDataColumn = null;
  internal ElredorDataGridColumnCollection columns = null;
  internal bool dataFixed=false;

  internal string attributeName="";
  internal string displayName=string.Empty;
  
  internal IFormatProvider formatProvider = null;
  internal string textFormat=string.Empty;
  /// <summary>
  /// "(None)" marks that no default cell value is set. DefaultCellValue and FindCorrectValue test
  /// for this exact text.
  /// </summary>
  internal string defaultCellValue="(None)";
  internal ElredorDataGridSortOrder sortOrder = ElredorDataGridSortOrder.None;  

  internal string incrementSearchString = string.Empty;

  internal ElredorDataGridColumnTextStyle style = new ElredorDataGridColumnTextStyle();
  internal ElredorDataGridValueRange valueRange;
  internal ElredorDataGridValueRange filterRange;
  internal System.Drawing.Size textSize = Size.Empty;
  internal bool isMandatory = false;
  private bool tabStop = true;
  internal bool showToolTipVerticaly = false;

  internal ElredorDataGridGroupSummaries groupSummary = ElredorDataGridGroupSummaries.None;

  internal ElredorCellCustomPaintEventHandler _CellCustomPaint;
  internal ElredorCustomValidateEventHandler _CustomValidate;

  /// <summary>
  /// Holds the column function. A non-empty `sBody` makes Validate compute cells from it instead of
  /// from their own values.
  /// </summary>
  internal ElredorDataGridFunctionEvaluator evaluator = new ElredorDataGridFunctionEvaluator();
  internal ArrayList macroReferences = new ArrayList();

  internal ArrayList cellsInDeferanceTypes = new ArrayList();

  private string translatedName = "";
  /// <summary>
  /// Reused across all GetFormattedText calls and re-initialized per call, so its contents reflect
  /// only the latest cell formatted.
  /// </summary>
  private ElredorDataGridCustomFormatterArgs customFormatterArgs = new ElredorDataGridCustomFormatterArgs();

  internal System.ComponentModel.ISite siteTemp = null;
  internal System.ComponentModel.ISite site = null;

  private bool supportsEditWindow = false;
  /// <summary>
  /// Set while the CustomValidate event runs, to block re-entrant validation from raising it again.
  /// </summary>
  private bool inCustomValidating = false;

  private Size editorSize = Size.Empty;
  #endregion
 }
}
