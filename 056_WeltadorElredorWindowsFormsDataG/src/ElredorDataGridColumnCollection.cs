using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Resources;
using System.Security;
using System.Windows.Forms;
using Weltador.Elredor.Windows.Forms.DataGrid;


namespace Weltador.Elredor.Windows.Forms.DataGrid
{
   public class ElredorDataGridColumnCollection : System.Collections.CollectionBase
   {   
      internal bool dirty = false;
      
      /// <summary>
      /// returns the grid column at the specified index
      /// </summary>
      public ElredorDataGridColumn this[int columnIndex] 
      {
         get
         { 
            return (ElredorDataGridColumn) InnerList[columnIndex];
         }
         set
         { 
            InnerList[columnIndex] = value;
         }
      }

      public ElredorDataGridColumn this[string columnAttributeName] 
      {
         get
         {
            return attributeNameKeys[columnAttributeName] as ElredorDataGridColumn;
         }
      }

      public ElredorDataGridColumn this[string columnName, bool isAttributeName] 
      {
         get
         {
            return isAttributeName ? attributeNameKeys[columnName] as ElredorDataGridColumn :
                        displayNameKeys[columnName] as ElredorDataGridColumn;
         }
      }
      
      public ElredorDataGridComponentProperties Properties
      {
         get{ return this.properties; }
      }

      /// <summary>
      /// Adds a column to the end of the grid columns
      /// <param name="columnName">Column Name to appear as header Text</param>
      /// <param name="columnWidth">Column Width</param>
      /// <param name="control">Appropriate Control that allows user
      /// to type in data, i.e a Text Box/Combo Box</param>
      /// <param name="offset">Control offset in LTRB order with the columnwidth as 100%</param>
      /// <returns>Newly added column index</returns>
      /// </summary>
      public int   Add(string columnName,int columnWidth,
         System.Windows.Forms.Control control,int offset)
      {
         return (Add("",columnName,columnWidth,ElredorDataGridEditorType.Custom,control,"Text",offset,TypeCode.String));
      }

      /// <summary>
      /// Adds a column to the end of the grid columns
      /// You may also specify the control's property that 
      /// will be bound to the cell value
      /// </summary>
      public int   Add(string columnName,int columnWidth,
         System.Windows.Forms.Control control,string propertyName)
      {
         return (Add("",columnName,columnWidth,ElredorDataGridEditorType.Custom,control,propertyName,0,TypeCode.String));
      }

      /// <summary>
      /// Adds a column to the end of the grid columns
      /// </summary>
      public int Add(string columnName,int columnWidth,System.Windows.Forms.Control control)
      {
         return Add("",columnName,columnWidth,ElredorDataGridEditorType.Custom,control,"Text",0,TypeCode.String);
      }

      /// <summary>
      /// Adds a column to the end of the grid columns
      /// </summary>
      public int Add(string columnName,int columnWidth,ElredorDataGridEditorType editorType,int offset)
      {
         return Add("",columnName,columnWidth,editorType,null,"",offset,TypeCode.String);
      }

      /// <summary>
      /// Adds a column to the end of the grid columns
      /// </summary>
      public int   Add(string columnName,int columnWidth,ElredorDataGridEditorType editorType)
      {
         return Add("",columnName,columnWidth,editorType,null,"",0,TypeCode.String);
      }

      /// <summary>
      /// Adds a column to the end of the grid columns
      /// </summary>
      public int   Add(string columnName,int columnWidth,TypeCode dataType)
      {
         return Add("",columnName,columnWidth,ElredorDataGridEditorType.TextBox,null,"",0,dataType);
      }

      /// <summary>
      /// Adds a column to the end of the grid columns. The editor control
      /// will be a simple TextBox.
      /// </summary>
      public int   Add(string columnName,int columnWidth)
      {
         return Add("",columnName,columnWidth,ElredorDataGridEditorType.TextBox,null,"",0,TypeCode.String);
      }

      /// <summary>
      /// Adds a column to the end of the grid columns. The editor control
      /// will be a simple TextBox and the column width will be 90 pixels.
      /// </summary>
      public int   Add(string columnName)
      {
         return Add("",columnName,90,ElredorDataGridEditorType.TextBox,null,"",0,TypeCode.String);
      }

      public int Add(ElredorDataGridColumn column, bool visible)
      {
         int index = Add(column);
         column.Visible = visible;
         return index;
      }

      /// <summary>
      /// Adds a column to the end of the grid columns.
      /// </summary>
      /// <param name="columnName">column name</param>
      /// <param name="visible">column visibility</param>
      /// <returns>column index</returns>
      public int Add(string columnName, bool visible)
      {
         int index = Add("", columnName, 90, ElredorDataGridEditorType.TextBox, null, "", 0, TypeCode.String);
         this[index].Visible = visible;
         return index;
      }

      public new int Add(ElredorDataGridColumn column)
      {
         this.dirty = true;
         int result = List.Add(column);        
         if (ColumnAdd != null)
            ColumnAdd(this, new ElredorColumnAddEventArgs(column));

         // Rows are extended only after the ColumnAdd handlers have run. A handler therefore still
         // sees rows with the old cell count.
         InitRows(column);
         return result;
      }

      /// <summary>
      /// Adds a column to the end of the grid columns. This method
      /// is designed for special purpose, advanced users
      /// </summary>
      /// <param name="attributeName">bound attribute name</param>
      /// <param name="columnName">column name</param>
      /// <param name="columnWidth">column width</param>
      /// <param name="dataType">column data type</param>
      public int Add(string attributeName,string columnName,
         int columnWidth,TypeCode dataType)
      {
         return Add(attributeName,columnName,columnWidth,ElredorDataGridEditorType.TextBox,null,"",0,dataType);
      }

      /// <summary>
      /// Adds a range of columns to the datagridcolumns collection
      /// <param name="columns">Columns array to be added</param>
      /// </summary>
      public void AddRange(ElredorDataGridColumn[] columns)
      {
         // AddRange replaces the collection rather than appending to it. The Clear runs OnClear,
         // which destroys the design-time components of the existing columns.
         List.Clear();
         dirty = true;
        for(int i=0;i<columns.Length;i++)
        {
            Add(columns[i]);
        }
      }

      /// <summary>
      /// Removes a column from the grid columns
      /// <param name="index">Column index to be removed</param>
      /// </summary>
      public void Remove(int columnIndex)
      {
         this.dirty = true;
         List.RemoveAt(columnIndex);
      }

      /// <summary>
      /// Removes a column from Grid Columns
      /// <param name="column">Column to be removed</param>
      /// </summary>
      public void Remove(ElredorDataGridColumn column)
      {
         this.dirty = true;
         List.Remove(column);
      }

      /// <summary>
      /// Returns the index of a column in the grid
      /// If it is not present returns -1 
      /// <param name="column">Column to be searched</param>
      /// </summary>
      public int IndexOf(ElredorDataGridColumn column)
      {
         return List.IndexOf(column);
      }

      /// <summary>
      /// Returns the index of a column in the grid
      /// If it is not present returns -1 
      /// <param name="attributeName">Attribute column name</param>
      /// </summary>
      public int IndexOf(string attributeName)
      {
         ElredorDataGridColumn column = attributeNameKeys[attributeName] as ElredorDataGridColumn;
         if (column != null)
            return column.index;
         else
            return -1;
      }

      /// <summary>
      /// Returns the index of a column in the grid
      /// If it is not present returns -1 
      /// <param name="attributeName">Attribute column name</param>
      /// </summary>
      public int IndexOf(string columnName,bool isAttributeName)
      {
         ElredorDataGridColumn column = isAttributeName ? 
            attributeNameKeys[columnName] as ElredorDataGridColumn:
            displayNameKeys[columnName] as ElredorDataGridColumn;

         if (column != null)
            return column.index;
         else
            return -1;
      }

      /// <summary>
      /// Returns the index of a column in the grid
      /// If it is not present returns -1 
      /// <param name="attributeName">Attribute/display column name</param>
      /// </summary>
      public int IndexOfAny(string columnName)
      {
         // A match on attribute name takes precedence over a match on display name.
         ElredorDataGridColumn column = attributeNameKeys[columnName] as ElredorDataGridColumn;
         if (column == null)
         {
            column = displayNameKeys[columnName] as ElredorDataGridColumn;
            if (column != null)
               return column.index;
         }
         else
            return column.index;
         return -1;
      }

      /// <summary>
      /// Returns the grid column with the specified name. If it
      /// is not present, returns a null
      /// <param name="columnName">Column name to return grid column</param>
      /// <param name="isAttributeName">true if the columnName is the bound attribut name. false
      /// if the columnName is the display name</param>
      /// </summary>
      public ElredorDataGridColumn GetColumn(string columnName,bool isAttributeName)
      {
         return isAttributeName ? attributeNameKeys[columnName] as ElredorDataGridColumn :
            displayNameKeys[columnName] as ElredorDataGridColumn;
      }

      /// <summary>
      /// Checks whether column is contained in the collection of columns
      /// <param name="column">ElredorDataGridColumn reference</param>
      /// </summary>
      public bool Contains(ElredorDataGridColumn column)
      {
         return List.Contains(column);
      }

      /// <summary>
      /// Checks whether column is contained in the collection of columns
      /// <param name="column">ElredorDataGridColumn reference</param>
      /// <param name="isAttributeName">true if the columnName is the bound attribut name. false
      /// if the columnName is the display name</param>
      /// </summary>
      public bool Contains(string name,bool isAttributeName)
      {
         return isAttributeName ? attributeNameKeys.ContainsKey(name):displayNameKeys.ContainsKey(name);
      }

      public void ClearBoundedItems()
      {
         // Bound columns are collected first and removed afterwards. Removing them inside the
         // index loop would skip the column that follows each removed one.
         ArrayList removeColumns = new ArrayList();
         for (int c = 0; c < this.Count; c++)
            if (this[c].bound)
               removeColumns.Add(this[c]);

         for (int c = 0; c < removeColumns.Count; c++)
            List.Remove(removeColumns[c]);
      }

      internal void
      Insert(int index,ElredorDataGridColumn column)
      {  
         List.Insert(index,column);
      }

      internal ElredorDataGridColumnCollection()
      {
      }

      internal ElredorDataGridColumn CreateColumn(string displayName)
      {
         // A design-time column name is the site name, then an underscore, then the display name,
         // with all spaces removed. For example, site "grid1" with display name "Unit Price" gives
         // "grid1_UnitPrice".
         string name = properties.SiteName();
         if (!ElredorString.IsEmpty(displayName))
            name = name + "_" + displayName;

         name = name.Replace(" ", "");
         ElredorDataGridColumn column = (ElredorDataGridColumn)properties.ctrl.
            CreateComponent(typeof(ElredorDataGridColumn), GetSerializableName(name));

         column.displayName = displayName;
         column.Text = displayName;

         return column;
      }

      /// <summary>
      /// When no INameCreationService is available, or the name is already valid, the name is
      /// returned unchanged. Otherwise the suffix is increased until the designer accepts the name.
      /// </summary>
      internal string GetSerializableName(string name)
      {
         string tempName = name; ;
         if (properties.ctrl.Site != null)
         {
            INameCreationService nameService = properties.ctrl.Site.
               GetService(typeof(INameCreationService)) as INameCreationService;

            if (nameService != null && !nameService.IsValidName(tempName))
            {
               do
               {
                  tempName = properties.ctrl.IncreaseNameSuffix(tempName);
               }
               while (!nameService.IsValidName(tempName));
            }
         }
         return tempName;
      }

      /// <summary>
      /// This is true outside a BeginInit/EndInit pair, or once EndInit has been reached. While a
      /// designer is deserializing, columns are created with new instead of through the designer
      /// host.
      /// </summary>
      private bool InitialState()
      {
         return (!properties.ctrl.beginInit || properties.ctrl.endInit);
      }

      /// <summary>
      /// Adds a column to the end of the grid columns. This method
      /// is designed for special purpose, advanced users
      /// </summary>
      /// <param name="attributeName">bound attribute name</param>
      /// <param name="columnName">column name</param>
      /// <param name="columnWidth">column width</param>
      /// <param name="editorType">editor type</param>
      /// <param name="control">editor control</param>
      /// <param name="propertyName">editor control property</param>
      /// <param name="Offset">editor offset (LTRB)</param>
      /// <param name="dataType">column data type</param>
      internal int Add(string attributeName,string columnName,
         int columnWidth,ElredorDataGridEditorType editorType,
         System.Windows.Forms.Control control,string propertyName,int Offset,TypeCode dataType)
      {

         ElredorDataGridColumn column = null;
         if (this.properties.ctrl.GridDesignMode && InitialState() &&
            this.properties.ctrl.GridIDesignerHost != null)
         {
            column = this.CreateColumn(columnName);
            column.width = columnWidth;
         }
         else
            column = new ElredorDataGridColumn(columnName, columnWidth);

         column.Editor.EditorType = editorType;
         column.Editor.properties.offset = Offset;
         column._DataType = dataType;
         column.attributeName = attributeName;
		 // A column counts as bound only when it has a non-empty attribute name. ClearBoundedItems
		 // removes exactly these columns.
		 column.bound = !ElredorString.IsEmpty(attributeName);

		 // The control and propertyName arguments are used only for the Custom editor type. For
		 // all other editor types they are ignored.
		 if (editorType == ElredorDataGridEditorType.Custom)
             column.Editor.SetControl(control, propertyName, Offset);

         return Add(column);
      }

      /// <summary>
      /// Copies the entire collection to the column array
      /// at the specified index
      /// <param name="columns">Column Array to be initialised</param>
      /// <param name="columnIndex">index to be initialised</param>
      /// </summary>
      internal void CopyTo(ElredorDataGridColumn[] columns, int columnIndex)
      {
         List.CopyTo(columns,columnIndex);
      }

      internal void ResetCustomEditors(bool remove)
      {
         ElredorDataGridColumn column = null;
         IDesignerHost idh = null;
         if (this.properties.ctrl!=null)
         {
            idh = this.properties.ctrl.GridIDesignerHost;	
            if (idh != null)
            {
               for (int i = 0; i < this.Count; i++)
               {

                  column = this[i];

                  if (column.Editor.customControl != null)
                  {
                     // When remove is true, the custom editor controls are destroyed through the
                     // designer host. When it is false, assigning the stored editor type back
                     // re-applies the editor for each column.
                     if (remove)
                     {
                        idh.DestroyComponent(column.Editor.customControl);
                        column.Editor.customControl = null;
                        column.Editor.control = null;
                     }
                     else
                        column.Editor.EditorType = column.Editor.editorType;
                  }
               }
            }
         }
      }

      internal ArrayList GetList()
      {
         return this.InnerList;
      }

      internal bool ResetColumnSites()
      {
         bool refreshRows = false;
         for (int c = 0; c < this.Count; c++)
            if (this[c].ResetSiteName())
               refreshRows = true;

         return refreshRows;
      }

      //Collections that holds the corresponding key values for
      //the datagrid columns
      internal Hashtable displayNameKeys = new Hashtable();
      internal Hashtable attributeNameKeys = new Hashtable();
      internal bool callEndEdit = true;

      //columns holds the collection of columns where the detail component is to be 
      //placed
      internal ArrayList detailColumns = new ArrayList();
      //mapping as compare to xml(schema). this includes non-serializable fields 
      //like labels and image controls. Helps during xml update process when 
      //grid->xml is developed
      internal ArrayList nonSerializableBoundedFields = new ArrayList();
      public event ElredorColumnAddEventHandler ColumnAdd;

      private void InitRows(ElredorDataGridColumn column)
      {
         // When onSelection is set, existing rows get no extra cell. Otherwise every row,
         // including those not currently shown, gets one empty cell appended, so that cell
         // positions stay aligned with column positions.
         if (!onSelection && this.rows != null && this.rows != null)
         {
            ArrayList allRows = rows.AllRows;
            int count = allRows.Count;
            for (int i = 0; i < count; i++)
               ((ElredorDataGridRow)allRows[i]).cells.Add(new ElredorDataGridCell());
         }
      }

      private void ResetIndexes()
      {
         for (int c = 0; c < this.List.Count; c++)
            this[c].index = c;
      }

      internal int currentColIndex = -1;

      internal ElredorDataGridColumn sortedColumn;

      internal ElredorDataGridRowCollection rows;

      /// <summary>
      /// general component properties. Contain properties that 
      /// are common for all fndgrid components
      /// </summary>
      internal ElredorDataGridComponentProperties properties;
      internal bool onSelection = false; 
      internal int iEmptyColumnCount = 0;
      internal System.Collections.ArrayList defaultFilterColumns = new System.Collections.ArrayList();
      
      protected override void OnInsert(int index,object value)
      {
         base.OnInsert (index, value);
         if (!onSelection)
         {
            ElredorDataGridColumn column = value as ElredorDataGridColumn;
            column.style.column = column;
            // Indexes are stored at insert time and then renumbered by ResetIndexes in
            // OnInsertComplete. Any column after the insert point keeps a stale index until that
            // completion step runs.
            column.index = index;
            column.columns = this;

            if (!column.endInit)
               column.ReinitProperties();

            // When List.Count is 0 here, the collection is empty before this column goes in. Both
            // key tables are emptied so that entries left over from a previous set of columns
            // cannot shadow the new one.
            if (this.List.Count == 0)
            {
               displayNameKeys.Clear();
               attributeNameKeys.Clear();
            }

            // Each public property is assigned from its own backing field. This is done so the
            // setter's side effects run now that the column belongs to this collection.
            column.Visible = column.visible;
            column.DefaultVisible = column.defaultVisible;
            column.GroupSummary = column.groupSummary;
            column.Filterable = column.filterable;

            if (this.properties.ctrl != null && column.Editor.control != null)
               this.properties.ctrl.AddEditorControl(column.Editor.control);

            // Only the first column with a given display or attribute name is entered in the key
            // table. A duplicate name is still added to the list, but name lookups keep returning
            // the earlier column.
            if (!displayNameKeys.ContainsKey(column.displayName))
               displayNameKeys.Add(column.displayName, column);

            if (!attributeNameKeys.ContainsKey(column.attributeName))
               attributeNameKeys.Add(column.attributeName, column);

            column.SortOrder = column.sortOrder;
         }
      }

      protected override void OnInsertComplete(int index,object value)
      {
         base.OnInsertComplete (index, value);	
         ElredorDataGridColumn column = value as ElredorDataGridColumn;
         this.ResetIndexes();

         if (!ElredorString.IsEmpty(column.valueRange.RangeCondition) && column.valueRange.evaluator == null)
         {
            //regenerate
            column.valueRange.RangeCondition = column.valueRange.RangeCondition;
         }
      }

      protected override void OnRemove(int index,object value)
      {
         base.OnRemove (index, value);
         ElredorDataGridColumn column = (ElredorDataGridColumn) value;
         column.Editor.EditorType = ElredorDataGridEditorType.None;
         // The removed column's index is set to its position in the list, and that value is then
         // used to drop the matching cell from every row. This keeps row cell lists parallel to
         // the columns.
         column.index = index;
         column.Visible = false;

         if (rows != null)
         {
            ArrayList allRows = rows.AllRows;
            int count = allRows.Count;
            for (int i = 0; i < count; i++)
               ((ElredorDataGridRow)allRows[i]).cells.Remove(column.index);
         }

         this.displayNameKeys.Remove(column.displayName);
         this.attributeNameKeys.Remove(column.attributeName);
         
         if(properties.columns.detailColumns.Contains(column))
            properties.columns.detailColumns.Remove(column);
      }

      protected override void OnRemoveComplete(int index,object value)
      {
         base.OnRemoveComplete (index, value);
         ElredorDataGridColumn column = (ElredorDataGridColumn) value;
         this.ResetIndexes();
         // The index reset must come before the designer component is destroyed. The surviving
         // columns are renumbered first, so that they are consistent if destroying the component
         // raises events.
         DeserializeColumn(column);
         //When deleting a column the macro reference linking is left unchanged
         for(int i=0;i<column.macroReferences.Count;i++)
         {
            ElredorDataGridColumn tempColumn = (ElredorDataGridColumn)column.macroReferences[i];
            if(tempColumn.macroReferences.Contains(column))
               tempColumn.macroReferences.Remove(column);
         }
      }

      private void DeserializeColumn(ElredorDataGridColumn column)
      {
         IDesignerHost idh = this.properties.ctrl.GridIDesignerHost;
         if (idh != null)
         {
            column.Editor.EditorType = ElredorDataGridEditorType.None;
            // The designer site is parked in siteTemp while the component is destroyed. It is
            // cleared again only if this method was the one that set it, so a siteTemp set by the
            // caller is kept.
            bool siteTempCreated = column.siteTemp == null;
            if (siteTempCreated)
               column.siteTemp = column.site;

            idh.DestroyComponent(column);

            if (siteTempCreated)
               column.siteTemp = null;
         }
      }

      protected override void OnClear()
      {
         base.OnClear();
         if (properties != null)
         {
            properties.DisplayingColumns.Clear();
            properties.allVisibleColumns.Clear();
            if (properties.ctrl != null)
            {
               properties.ctrl.masterGrid.vScroll.Visible = false;
               properties.ctrl.masterGrid.hScroll.Visible = false;
               properties.ctrl.masterGrid.rows.Clear();

               for (int i = 0; i < properties.ctrl.allExpandedDetails.Count; i++)
               {
                  ElredorDataGridComponent detail = (ElredorDataGridComponent)properties.ctrl.allExpandedDetails[i];
                  detail.vScroll.Visible = false;
                  detail.hScroll.Visible = false;
               }
               properties.ctrl.allExpandedDetails.Clear();

               ElredorDataGridColumn column = null;
               // The loop reads this.Count after base.OnClear, while the inner list still holds
               // the columns, because OnClear runs before the list is cleared. That is how each
               // column's editor can be hidden and its component destroyed.
               for (int i = 0; i < this.Count; i++)
               {
                  column = this[i];
                  if (column.Editor.control != null)
                     column.Editor.control.Visible = false;
                  DeserializeColumn(column);
               }
            }
         }
      }
   }

   public class ElredorDataGridColumnsCaptionCollection : System.Collections.CollectionBase
   {
      //columns caption collection
      public ElredorDataGridColumnsCaptionCollection()
      {}

      public ElredorDataGridColumnsCaption this[int index]
      {
         get{return(ElredorDataGridColumnsCaption)List[index];}
         set{List[index]= value;}
      }

      public ElredorDataGridColumnsCaption this[string name]
      {
         get
         {
            for (int index=0; index<List.Count; index++)
            {
               if (((ElredorDataGridColumnsCaption)List[index]).Text.Equals(name))
               {
                  return (ElredorDataGridColumnsCaption)List[index];
               }
            }
            return null;
         }
      }

      public ElredorDataGridColumnsCaption Add(string text)
      {
         ElredorDataGridColumnsCaption columnsCaption = new ElredorDataGridColumnsCaption(text);
         List.Add(columnsCaption);
         return columnsCaption;
      }      
      public int Add(ElredorDataGridColumnsCaption value) {return (List.Add(value));}
      public bool Contains(ElredorDataGridColumnsCaption value) {return (List.Contains(value));}
      public int IndexOf(ElredorDataGridColumnsCaption value) {return(List.IndexOf(value));}
      public void Remove(ElredorDataGridColumnsCaption value) {List.Remove(value);}
      public void Insert(int index, ElredorDataGridColumnsCaption value) {List.Insert(index, value);}

      //get the ElredorDataGridColumnsCaption on that ElredorDataGridColumn.
      public ElredorDataGridColumnsCaption GetColumnsCaption(ElredorDataGridColumn column)
      {
         for (int index=0; index<List.Count; index++)
         {
            if (this[index].Contains(column))
            {
               return this[index];
            }
         }
         return null;
      }

      //Get the last ElredorDataGridColumn.
      public ElredorDataGridColumn GetLastColumn()
      {
         // This assumes at least one caption exists; an empty collection makes the index -1. The
         // last field listed is looked up first as an attribute name and then as a display name.
         ElredorDataGridColumnsCaption columnsCaption = this[List.Count-1];
         string[] columns = columnsCaption.Fields.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
         if (columns.Length > 0)
         {
            string lastColumn = columns[columns.Length-1];
            ElredorDataGridColumn tempCol = defaultColumns.columns.GetColumn(lastColumn, true);
            if (tempCol == null)
               tempCol = defaultColumns.columns.GetColumn(lastColumn, false);

            return tempCol;
         }
         return null;
      }

      internal void CopyTo(ElredorDataGridColumnsCaption[] captions,int index)
      {
         ((ICollection)this).CopyTo((Array)captions,index);
      }

    	internal DefaultColumnCollection defaultColumns;
    
      internal ElredorDataGrid dataGrid;   
      private bool onChange = false;
      protected override void OnInsert(int index, object value)
      {
         base.OnInsert (index, value);
         ElredorDataGridColumnsCaption elredorColumnsCaption = (ElredorDataGridColumnsCaption)value;
         elredorColumnsCaption._ColumnsChanged = new EventHandler(OnChangeColumnCount);
         elredorColumnsCaption.defaultColumns = defaultColumns;
      }

      protected override void OnInsertComplete(int index, object value)
      {
         base.OnInsertComplete (index, value);
         OnChangeColumnCount(value, null);

         if (!dataGrid.GridDesignMode)
         {
            ElredorDataGridColumnsCaption elredorColumnsCaption = (ElredorDataGridColumnsCaption)value;
            // A fixed column is created once per caption, and only at run time. Its width is the
            // header text height plus the top margin counted twice. For example, a text height of
            // 13 and a margin of 4 give 21.
            if (elredorColumnsCaption.fixedColumn == null)
            {
               //add a fixed column
               elredorColumnsCaption.fixedColumn = 
                  new ElredorDataGridColumn(defaultColumns.columns.GetSerializableName("Fixed_" + elredorColumnsCaption.Text), 
                  dataGrid.gGrid.MeasureString("Ty", defaultColumns.columns.properties.headerFont).ToSize().Height + defaultColumns.columns.properties.headerTextTopMargin * 2);
               elredorColumnsCaption.fixedColumn.Text = elredorColumnsCaption.Text;
               elredorColumnsCaption.fixedColumn.dataFixed = true;
               elredorColumnsCaption.fixedColumn.EditMode = ElredorDataGridEditMode.ReadOnly;
               elredorColumnsCaption.fixedColumn.Visible = false;
               elredorColumnsCaption.fixedColumn.showToolTipVerticaly = true;
               defaultColumns.columns.Add(elredorColumnsCaption.fixedColumn);
            }
         }
      }

      internal int ColumnCount()
      {
         int colCount = 0;
         for (int index=0; index<List.Count; index++)
         {
            colCount += this[index].columnCount;
         }
         return colCount;
      }

      internal bool IsValid(int source, int target)
      {
         //no item moves into dataFixed or summaryColumnCaption      
         for (int index=0; index<List.Count; index++)
         {
            // Caption i covers column positions from start to start+columnCount-1. A move is
            // allowed only when source and target fall inside the same caption. For example, start
            // 3 with count 2 allows positions 3 and 4.
            int bottom = this[index].start - 1;
            int top = this[index].start + this[index].columnCount;
            if ((source > bottom && source < top) && (target > bottom && target < top))
            {
               return true;
            }         
         }
         return false;
      }

      internal void ChangeCaptionPosition(int source, int target)
      {
         int cl = 0;
         ElredorDataGridColumnsCaption sourceCaption = this[source];

         // cl is the column position where the moved caption's columns will go. It is the end of
         // all columns when the target is the last slot, the end of the caption before the target
         // otherwise, and 0 when the target is the first slot.
         if (target == Count)
            cl = defaultColumns.Count;
         else if (target > 0)
         {
            ElredorDataGridColumnsCaption destinationCaption = this[target-1];
            cl = destinationCaption.start + destinationCaption.columnCount;
         }

         ArrayList cls = new ArrayList();
         for (int index=sourceCaption.start; index<(sourceCaption.start + sourceCaption.columnCount); index++)
            cls.Add(defaultColumns[index]);

         for (int index=0; index<cls.Count; index++)
         {
            // When moving forward, every column goes to the same slot cl in turn, because each
            // ChangePos shifts the next one down. When moving backward, the post-increment places
            // them at cl, cl+1 and so on.
            defaultColumns.ChangePos((ElredorDataGridColumn)cls[index], source <= target ? cl : cl++);            
         }

         // When moving backward, the caption is removed before it is inserted. When moving
         // forward, it is inserted first and the old copy is removed after. In both cases the
         // start values are recomputed from the lowest index that was affected.
         int startIndex = target+1;
         if (source > target)
         {
            Remove(sourceCaption);
            Insert(target, sourceCaption);
         }
         else
         {
            startIndex = source;
            Insert(target, sourceCaption);
            Remove(sourceCaption);
         }

         // onChange keeps OnChangeColumnCount from resetting the caption height for every caption
         // while the start values are being rebuilt.
         onChange = true;
         for (int index=startIndex; index<Count; index++)
         {
            OnChangeColumnCount(this[index], null);
         }
         onChange = false;
      }

      internal void ResetColumnOrder()
      {
         ElredorDataGridColumnsCaption columnsCaption = null;
         ArrayList columnList = new ArrayList();
         string[] fields = null;
         int startIndex = 0;
         // Caption starts are recomputed as running totals. For example, counts 2, 3 and 1 give
         // starts 0, 2 and 5. The columns are then reordered to follow each caption's
         // comma-separated Fields, matched by display name.
         for (int index=0;index<Count;index++)
         {
            columnsCaption = this[index];
            columnsCaption.start = startIndex;
            startIndex += columnsCaption.ColumnCount;
            if (columnsCaption.ColumnCount > 0)
            {
               fields = columnsCaption.Fields.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
               for (int fieldIndex=0; fieldIndex<fields.Length; fieldIndex++)
                  columnList.Add(defaultColumns.columns[fields[fieldIndex], false]);
            }
         }
         int colIndex = -1;
         for (int index=0; index<columnList.Count; index++)
         {
            colIndex = defaultColumns.IndexOf((ElredorDataGridColumn)columnList[index]);
            if (colIndex > -1)
               defaultColumns.ChangePos(defaultColumns[colIndex], index);
         }
      }

      void OnChangeColumnCount(object sender, EventArgs e)
      {
         ElredorDataGridColumnsCaption columnsCaption = sender as ElredorDataGridColumnsCaption;
         // A caption's start always follows on from the previous caption. This only holds if
         // captions are updated in list order, which is why ChangeCaptionPosition walks forward
         // through them.
         int index = List.IndexOf(columnsCaption);
         if (index == 0)
         {
            columnsCaption.start = 0;
         }
         else
         {
            ElredorDataGridColumnsCaption preCaption = (ElredorDataGridColumnsCaption)List[index-1];
            columnsCaption.start = preCaption.start + preCaption.columnCount;
         }

         if (ColumnCount() > 0 && !onChange) 
            dataGrid.ColumnsCaptionHeight = dataGrid.currentGrid.properties.columnsCaptionHeight;
      }
   }

   public class ElredorDataGridComponentPropertiesCollection : System.Collections.CollectionBase
   {   
      public ElredorDataGridComponentPropertiesCollection()
      {
      }

      public int Add(ElredorDataGridComponentProperties grid)
      {
         return (List.Add(grid));
      }


      public int IndexOf(ElredorDataGridComponentProperties grid)
      {
         return( List.IndexOf(grid));
      }

      public void Remove(ElredorDataGridComponentProperties grid)
      {
         List.Remove(grid);
      }

      public void Remove(int index)
      {
         List.RemoveAt(index);
      }

      public bool Contains(ElredorDataGridComponentProperties grid)
      {
         return( List.Contains(grid));
      }

      public bool Contains(string name)
      {
         for(int i=0;i<List.Count;i++)
         {
            if(this[i].AttributePath.Equals(name))
               return true;
         }

         return false;
      }

      public ElredorDataGridComponentProperties Find(string name)
      {
         for(int i=0;i<List.Count;i++)
         {
            if(this[i].name.Equals(name))
               return this[i];
         }

         return null;
      }

      public void AddRange(ElredorDataGridComponentProperties[] gridComponents)
      {
         List.Clear();
        for(int i=0;i<gridComponents.Length;i++)
        {
            Add(gridComponents[i]);
        }
      }

      public ElredorDataGridComponentProperties this[int index] 
      {
         get
         { 

            // An index outside the list returns null instead of throwing. Contains and Find go
            // through this getter.
            if (index < List.Count && index > -1)
               return (ElredorDataGridComponentProperties) List[index];
            else
               return null;
         }
         set
         { 
            List[index] = value;
         }
      }
      internal void Insert(int index,ElredorDataGridComponentProperties grid)
      {  
         List.Insert(index,grid);
      }

      internal void CopyTo(ElredorDataGridComponentProperties[] grids,int index)
      {
         ((ICollection)this).CopyTo((Array)grids,index);
      }

      protected override void OnInsert(int index,object value)
      {
         base.OnInsert (index, value);	
      }

      protected override void OnRemove(int index,object value)
      {
         base.OnRemove (index, value);	
      }

      protected override void OnRemoveComplete(int index,object value)
      {
         base.OnRemoveComplete (index, value);
         ((ElredorDataGridComponentProperties)value).columns.ClearBoundedItems();
      }

      protected override void OnClear()
      {
         base.OnClear ();
         // This runs before the list is emptied, so this.Count still covers every property set.
         for(int i=0; i<this.Count;i++)
         {
            this[i].columns.ClearBoundedItems();
         }
      }
   }

   public class ElredorDataGridErrors
   {
      /// <summary>
      /// The table is keyed by each cell's GetHashCode. Two different cells with the same hash code
      /// share one entry, and Add keeps the first of them.
      /// </summary>
      Hashtable errors = new Hashtable();

      public ElredorDataGridCell this[object cellHashCode]
      {
         get
         {
            return errors[cellHashCode] as ElredorDataGridCell;
         }
      }

      /// <summary>
      /// Returs the number of errors in the grid
      /// </summary>
      public int Count
      {
         get 
         {
            return errors.Count;
         }
      }

      public System.Collections.IEnumerator GetEnumerator()
      {
         return errors.GetEnumerator();
      }

      public bool Contains(ElredorDataGridCell cell)
      {
         return errors.ContainsKey(cell.GetHashCode());
      }

      internal void Add(ElredorDataGridCell cell)
      {
         if (!errors.ContainsKey(cell.GetHashCode()))
            errors.Add(cell.GetHashCode(), cell);
      }

      internal void Remove(ElredorDataGridCell cell)
      {
         errors.Remove(cell.GetHashCode());
      }

      internal void Remove(ElredorDataGridRow row)
      {
         //Remove the errors of all cells in the row
         for (int i = 0; i < row.cells.Count; i++)
         {
            errors.Remove(row.cells[i].GetHashCode());
         }
      }

      internal void Clear()
      {
         errors.Clear();
      }

      internal ElredorDataGridErrors()
      {}
   }
}
