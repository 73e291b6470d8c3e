/*
 * Keeps a data grid's current selection as four groups (cells, rows, columns and tree nodes) and
 * turns it into deletion, lookups and exported text. Select and Clear reset all groups together.
 * Count and the indexer flatten the groups into one sequence of cells. SelectedGroup, IsInGroup
 * and the next/previous methods choose which group is active. Each export (list or tab text,
 * clipboard rows, RTF and SpreadsheetML) first asks GetBounderies for a half-open row and column
 * range plus an optional row list, then walks that range and fills only cells whose row, column or
 * cell is selected. The allColumns field is assigned from outside and must be set before any of
 * this runs, because the constructor only wires the groups to the grid.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Xml;


using Weltador.Elredor;


namespace Weltador.Elredor.Windows.Forms.DataGrid
{
   /// <summary>
   /// One instance serves one grid, and each of its four groups points back to it through the
   /// selection field set in the constructor.
   /// </summary>
   public class ElredorDataGridSelection
   {       
      /// <summary>
      /// Cached active group. Null makes the SelectedGroup getter choose again, and Clear sets it
      /// back to null.
      /// </summary>
      internal ElredorDataGridSelectionBase selectedGroup = null;
      private SelectionMode selectionMode = SelectionMode.None;
      internal ElredorDataGridSelectedFieldCollection columns = new ElredorDataGridSelectedFieldCollection();
      internal ElredorDataGridSelectedRowCollection rows = new ElredorDataGridSelectedRowCollection();
      internal ElredorDataGridSelectedCellCollection cells = new ElredorDataGridSelectedCellCollection();
      internal ElredorDataGridSelectedNodeCollection nodes = new ElredorDataGridSelectedNodeCollection();
      internal bool enableRect = false;
      internal bool startsMovingRect = false;
      /// <summary>
      /// Not set by the constructor, yet Delete, SelectAll, Count, the indexer and every export
      /// read it, so it must be assigned first.
      /// </summary>
      internal ElredorDataGridColumnCollection allColumns;
      /// <summary>
      /// The four top-level groups in the order cells, rows, columns, nodes. GetGroup indexes and
      /// SelectGroupNext/Previous navigation follow this order.
      /// </summary>
      internal ArrayList allGroups = new ArrayList();
      internal ElredorDataGrid ctrl;
      /// <summary>
      /// While true, SelectionType recomputes its mode on the next read and then sets this back to
      /// false.
      /// </summary>
      internal bool resetSelectionMode = true;

      /// <summary>
      /// Each group receives the grid and this selection before it is added to allGroups.
      /// </summary>
      internal ElredorDataGridSelection(ElredorDataGrid dataGrid)
      {
         this.ctrl = dataGrid;
         this.cells.ctrl = dataGrid;
         this.cells.selection = this;
         allGroups.Add(cells);                       
         this.rows.ctrl = dataGrid;
         this.rows.selection = this;
         allGroups.Add(rows);
         this.columns.ctrl = dataGrid;
         this.columns.selection = this;
         allGroups.Add(columns);
         // ctrl was assigned above, so nodes receives the same grid as the other groups.
         this.nodes.ctrl = ctrl;
         this.nodes.selection = this;
         allGroups.Add(nodes);
      }

      internal int dropRow1 = -1;
        internal int dropRow2 = -1;
        internal int dropCol1 = -1;
        internal int dropCol2 = -1;
        internal int dropSourceRow1 = -1;
        internal int dropSourceRow2 = -1;
        internal int dropSourceCol1 = -1;
        internal int dropSourceCol2 = -1;
        internal int cursorPos = -1;
        internal int cursorPosMouseDown = -1;
        internal int movingRectRowsOffset = -1;
        internal int movingRectColsOffset = -1;
        internal Rectangle borderLeft = Rectangle.Empty;
        internal Rectangle borderTop = Rectangle.Empty;
        internal Rectangle borderRight = Rectangle.Empty;
        internal Rectangle borderBottom = Rectangle.Empty;
        internal Rectangle smallRect = Rectangle.Empty;

      /// <summary>
      /// Delete content of the selected row(s).
      /// </summary>
      /// <returns>true if any change,false otherwise</returns> 
      public bool Delete()
      {
         // The four results are combined with separate if statements, so every group's delete runs
         // even after an earlier one reports a change.
         bool anyChange = false;         
         if(columns.Delete()) anyChange = true;         
         if(cells.Delete()) anyChange = true;
         if(rows._Delete()) anyChange = true;
         if(nodes.Delete()) anyChange = true;
         // After any change the stale selection is emptied, the scrolls are reset and the grid is
         // redrawn. With no change the selection is kept.
         if(anyChange)
         {
            Clear();
            this.allColumns.properties.grid.ResetGridScrolls(true,false);            
            ctrl._Refresh();
         }         
         return anyChange;  
      }

      /// <summary>
      /// Clears the selection.
      /// </summary>
      public void Clear()
      {                  
         cells.Clear();
         rows.Clear();
         columns.Clear();
         nodes.Clear();       
         // The next read of SelectedGroup then picks the active group again.
         selectedGroup = null;
      }

      /// <summary>
      /// Select all the rows in the grid.
      /// </summary>
      public void SelectAll()
      {
         // Column -1 with row 0 sends Select down the row path, so every row becomes a row
         // selection, and in tree style a node selection too.
         Select(0,-1,allColumns.rows.Count,-1);                  
         ctrl.Invalidate(false);
      }

      /// <summary>
      /// Returns the number of groups.
      /// </summary>
      public int GetGroupCount() { return allGroups.Count; }

      /// <summary>
      /// Returns a group at the specified index.
      /// </summary>
      /// <param name="index">Position of the group</param>
      public ElredorDataGridSelectionBase GetGroup(int index) 
      { if(index < allGroups.Count) return allGroups[index] as ElredorDataGridSelectionBase; else return null; }

      /// <summary>
      /// Returns the position of the given group.
      /// </summary>
      public int GetGroupIndex(ElredorDataGridSelectionBase group) { return allGroups.IndexOf(group); }
      
      /// <summary>
      /// Marks any group type containg the given row and column as selected.
      /// </summary>
      /// <param name="row">Given row</param>
      /// <param name="column">Given column</param>
      public void SelectGroup(int row,int column)
      {         
         // With select set to true, the first group whose range holds the position becomes the
         // active group. A match found only through CheckItem's row fallback changes nothing.
         IsInGroup(row,column,true);
      }
   
      /// <summary>
      /// Selects the group
      /// </summary>
      public void SelectGroup(ElredorDataGridSelectionBase group)
      {         
         // The group is not checked against allGroups. SelectedGroup returns it as given until
         // Clear runs.
         this.selectedGroup = group;         
      }      

      /// <summary>
      /// Selects the next group. If there is no following group, current groups selected.
      /// </summary>
      public void SelectGroupNext()
      {
         // IndexOf gives -1 when no group is active or when the active one is a subgroup rather
         // than a top-level group, so the scan then starts at the first group.
         int pos = allGroups.IndexOf(this.SelectedGroup);
         ElredorDataGridSelectionBase sg = null;
         for(int i = pos+1;i<allGroups.Count;i++)
         {
            sg = (ElredorDataGridSelectionBase)allGroups[i];
            if(sg.Count > 0) break;
         }

         // sg holds the last group examined, so the Count check stops an all-empty scan from
         // activating an empty group. If the active group is the last one, sg stays null. Example:
         // active rows (index 1), empty columns and two nodes give nodes.
         if(sg != null && sg.Count > 0) SelectGroup(sg);                 
      }

      /// <summary>
      /// Selects the previous group. If there is no previous group, current groups selected.
      /// </summary>
      public void SelectGroupPrevious()
      {
         int pos = allGroups.IndexOf(this.SelectedGroup);
         ElredorDataGridSelectionBase sg = null;
         // With pos at -1 this loop does not run, so when no top-level group is active there is no
         // previous group.
         for(int i = pos-1;i>-1;i--)
         {
            sg = (ElredorDataGridSelectionBase)allGroups[i];
            if(sg.Count > 0) break;
         }         
         if(sg != null && sg.Count > 0) SelectGroup(sg);                           
      }                   

      /// <summary>
      /// Checks if there is any editable cells in the selected range
      /// </summary>
      /// <returns>true if any editable cell exist</returns>
      public bool ContainsEditableCells()
      {
         // Walks the flattened selection through the indexer, so rows and columns are expanded
         // into cells, and the first editable cell ends the search.
         int cnt = this.Count;
         for(int i=0;i<cnt;i++) 
         {
            if(this[i].IsEditable()) return true;            
         }
         return false;
      }

      /// <summary>
      /// Selectes the cells with the given info.
      /// </summary>        
      /// <param name="row">position of the first row</param>
      /// <param name="column">position of the first column</param>
      /// <param name="rowCount">count of rows to be selected</param>
      /// <param name="columnCount">count of columns to be selected</param>
      public void Select(int row,int column,int rowCount,int columnCount)      
      {          
         // The old selection is dropped first, so each call replaces the selection rather than
         // extending it.
         Clear();
         // -1 marks a missing coordinate. Column -1 with a row selects whole rows, both given
         // selects a cell block, row -1 with a column selects whole columns, and both -1 leaves
         // the selection empty.
         if(column == -1 && row > -1)
         {
            // In tree style the same range is selected as nodes and also as rows.
            if(ctrl.currentGrid.properties.gridType == ElredorDataGridType.TreeStyleGroupType)
               nodes.Select(row, rowCount);
            rows.Select(row,rowCount);
         }
         else if(column > -1 && row > -1)
            cells.Select(row,column,rowCount,columnCount);
         else if(row == -1 && column > -1)
            columns.Select(column,columnCount);         
         return;         
      }

      internal bool DeleteInternal()
      {
         // BeginUpdate and EndUpdate bracket the delete so the grid updates once for all the group
         // deletions.
         allColumns.properties.grid.BeginUpdate();
         bool retVal = Delete();
         allColumns.properties.grid.EndUpdate();
         return retVal;
      }

      /// <summary>
      /// Produces a half-open range, rows iRow1 to iRow2-1 and columns iCol1 to iCol2-1 in display
      /// order, and sets where rows are read from. oRows is used when only plain rows are selected,
      /// childNodes when node data rows are gathered, and visible row indexes otherwise. oRows and
      /// childNodes are never both filled. Bounds left at -1 tell callers there is nothing to
      /// export.
      /// </summary>
      private void GetBounderies(ref int iRow1,ref int iRow2,ref int iCol1,ref int iCol2,ref ElredorDataGridSelectedRowCollection oRows, ArrayList childNodes)
      {
         // Only rows and/or nodes are selected: every displaying column is exported for the
         // gathered rows.
         if((rows.Count > 0 || nodes.Count > 0) && columns.Count == 0 && cells.Count == 0)
         {            
            if(nodes.Count > 0)
            {
               // Node data rows come first, then selected rows not already in the list, so the row
               // range indexes this combined list rather than grid positions.
               for(int i = 0;i<nodes.Count;i++)
               {
                  GetChilds(nodes[i],childNodes);
               }

               for(int k = 0;k<rows.Count;k++) 
                  if(!childNodes.Contains(rows[k])) childNodes.Add(rows[k]);

               if(childNodes.Count>0)
               {               
                  iRow1 = 0;
                  iRow2 = childNodes.Count;
                  iCol1 = 0;
                  iCol2 = allColumns.properties.DisplayingColumns.Count;                                          
               } 
            }
            else
            {
               // The range indexes the selected-row collection itself, from 0 to its count.
               oRows = rows;
               iRow1 = 0;
               iRow2 = rows.Count;               
               iCol1 = 0;
               iCol2 = allColumns.properties.DisplayingColumns.Count;
            }            
         }
         else if(this.columns.Count > 0 && this.rows.Count == 0 && this.cells.Count == 0 && this.nodes.Count == 0)
         {
            // Every visible row is included, with columns spanning the smallest to the largest
            // selected display index. Unselected columns in between export empty. Example: display
            // indexes 5 and 2 give iCol1 2 and, after the increment, iCol2 6.
            iRow1 = 0;
            iRow2 = allColumns.rows.VisibleRowCount();
            iCol1 = columns[0].displayIndex;
            iCol2 = -1;
            for (int a = 0; a < columns.Count; a++)
            {
               if (iCol1 > columns[a].displayIndex)
                  iCol1 = columns[a].displayIndex;
               if (iCol2 < columns[a].displayIndex)
                  iCol2 = columns[a].displayIndex;
            }
            // Makes the column upper bound exclusive.
            iCol2++;
         }
         else if(this.Count > 0)
         {                                                           
            // Mixed selection: the range is the bounding box of every selected cell, in visible
            // row index and column display index. Cells inside the box that are not selected
            // export as empty text.
            iRow1 = int.MaxValue;
            iRow2 = int.MinValue;
            iCol1 = int.MaxValue;
            iCol2 = int.MinValue;
            int thisRow = -1;
            int thisCol = -1;
            ElredorDataGridCell cell = null;
            // Maps each visible row to its visible index once, so finding a selected cell's row
            // position is a table lookup.
            Hashtable visibleIndex = new Hashtable();
            int visCount = allColumns.rows.VisibleRowCount();
            for(int v=0;v<visCount;v++)
            {
               ElredorDataGridRow visibleRow = allColumns.rows.GetRowAtVisibleIndex(v);
               // A group node's position gives no row.
               if(visibleRow != null) visibleIndex[visibleRow] = v;
            }
            for(int i=0;i<this.Count;i++)
            {
               cell = this[i];
               object vi = visibleIndex[cell.row];
               // Cells whose row has no visible index are left out of the box.
               if(vi == null) continue;
               thisRow = (int)vi;
               thisCol = cell.column.displayIndex;               
               if(iRow1 > thisRow ) iRow1 = thisRow;
               if(iRow2 < thisRow) iRow2 = thisRow;
               if(iCol1 > thisCol) iCol1 = thisCol;
               if(iCol2 < thisCol) iCol2 = thisCol;                                                                                                                           
            }
            // If no cell had a visible row, the sentinels become -1 and callers skip the export.
            // Otherwise each maximum becomes an exclusive bound. Example: cells at visible rows 3
            // and 7 give iRow1 3 and iRow2 8.
            if(iRow1 == int.MaxValue) iRow1 = -1;
            if(iRow2 == int.MinValue) iRow2 = -1; 
            else iRow2++;
            if(iCol1 == int.MaxValue) iCol1 = -1;
            if(iCol2 == int.MinValue) iCol2 = -1;
            else iCol2++;            
         }          
         else if(nodes.Count > 0)
         {
            // Reached when nodes are selected together with selections that add up to no cells.
            // Only the node data rows are exported, across all displaying columns.
            for(int i = 0;i<nodes.Count;i++)
            {
               GetChilds(nodes[i],childNodes);
            }
            if(childNodes.Count>0)
            {               
               iRow1 = 0;
               iRow2 = childNodes.Count;
               iCol1 = 0;
               iCol2 = allColumns.properties.DisplayingColumns.Count;                                          
            } 
         }         
      }

      private void GetChilds(ElredorDataGridNode node, ArrayList childNodes)
      {         
         // A node without a data row is a grouping node and is descended into. A node with one
         // adds that row once, and its own child nodes are not visited.
         if(node.dataRow == null)
         {
            for(int i = 0;i<node.nodes.Count;i++)
               GetChilds(node.nodes[i], childNodes);
            return;
         }
         if(!childNodes.Contains(node.dataRow)) childNodes.Add(node.dataRow);         
      }

      /// <summary>
      /// Returns xml string for selection
      /// </summary>      
      internal string GetXml()
      {
         // Starts from a SpreadsheetML skeleton with one empty table, then appends one Row element
         // per output row and, per column, a Cell holding a Data element.
         XmlDocument doc = new XmlDocument();
         string xmlString = "<?xml version=\"1.0\"?>";
         //Root element
         xmlString += "<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">";
         // The s21 style (blue borders, light blue fill) is declared only when plain rows are
         // selected. Header cells refer to it through StyleID.
         if(rows.Count > 0)
            xmlString += "<Styles><Style ss:ID=\"s21\"><Borders><Border ss:Position=\"Bottom\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\" ss:Color=\"#0000FF\"/><Border ss:Position=\"Left\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\" ss:Color=\"#0000FF\"/><Border ss:Position=\"Right\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\" ss:Color=\"#0000FF\"/><Border ss:Position=\"Top\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\" ss:Color=\"#0000FF\"/></Borders><Interior ss:Color=\"#99CCFF\" ss:Pattern=\"Solid\"/></Style></Styles>";
         xmlString += "<Worksheet ss:Name=\"Sheet1\"><Table></Table></Worksheet></Workbook>";
         doc.LoadXml(xmlString);

         int iRow1 = -1;
         int iRow2 = -1;
         int iCol1 = -1;
         int iCol2 = -1;         
         ElredorDataGridCell currentCell;
         ElredorDataGridRow currentRow;
         ElredorDataGridDisplayingColumns cols = allColumns.properties.DisplayingColumns;
         ElredorDataGridRowCollection arr = allColumns.rows;
         ArrayList myRows = new ArrayList();
         
         ElredorDataGridSelectedRowCollection iRows=null;
         GetBounderies(ref iRow1,ref iRow2,ref iCol1,ref iCol2,ref iRows,myRows);
         if(iRow1 > -1 && iRow2 > -1 && iCol1 > -1 && iCol2 > -1)
         {            
            XmlNode myCell,myRow,myCol;
            XmlAttribute myAttr;
            XmlNode tableNode = doc.DocumentElement["Worksheet"]["Table"];
            // This holds the root's namespace URI, not a prefix. New elements are created in it so
            // they join the skeleton's spreadsheet namespace.
            string nsPrefix = tableNode.NamespaceURI;
            bool selected = false;
            // A non-empty myRows means node data rows were gathered, and every cell of those rows
            // is then written whether or not it is marked selected.
            bool selOverride = myRows.Count > 0;
            string displayText="";                        
            // A header row with the column texts is written only when whole rows or node rows are
            // exported.
            if(rows.Count > 0 || selOverride) // copy the column names if only the rows are selected
            {
               myRow = tableNode.AppendChild(doc.CreateElement("Row",nsPrefix));
               for(int col = iCol1;col<iCol2;col++)
               {
                  displayText = cols[col].Text;                                          
                  myCell = myRow.AppendChild(doc.CreateElement("Cell",nsPrefix));                  
                  myAttr = myCell.Attributes.Append(doc.CreateAttribute("StyleID",nsPrefix));
                  myAttr.InnerText = "s21";
                  
                  myCol = myCell.AppendChild(doc.CreateElement("Data",nsPrefix));
                  myCol.InnerText = displayText;
                  myAttr = myCol.Attributes.Append(doc.CreateAttribute("Type",nsPrefix));
                  myAttr.InnerText = "String";
               }
            }            
            for(int row = iRow1;row<iRow2;row++)
            {               
               // Rows come from the gathered node rows, the selected-row collection, or the grid's
               // visible rows, matching how GetBounderies built the range.
               if (selOverride ) currentRow = (ElredorDataGridRow)myRows[row];
               else if (iRows != null ) currentRow = iRows[row];
               else currentRow = arr.GetRowAtVisibleIndex(row);
               
               myRow = tableNode.AppendChild(doc.CreateElement("Row",nsPrefix));               
               for( int col = iCol1;col<iCol2;col++)
               {
                  displayText = "";
                  currentCell = currentRow.Cells[(long)col];                  
                  // Text is written when the row, the column or the cell itself is selected. Other
                  // cells in the range stay empty so the block keeps its shape.
                  selected = currentRow.selected;
                  if(!selected) selected = cols[col].selected;
                  if(!selected) selected = currentCell.selected;
                  if(selected || selOverride) displayText = currentCell.DisplayingText;
                  myCell = myRow.AppendChild(doc.CreateElement("Cell",nsPrefix));
                  myCol = myCell.AppendChild(doc.CreateElement("Data",nsPrefix));
                  myCol.InnerText = displayText; 
                  
                  myAttr = myCol.Attributes.Append(doc.CreateAttribute("Type",nsPrefix));
                  // Numeric values become Number cells unless their type is DateTime, which stays
                  // String.
                  myAttr.InnerText = currentCell.IsNumeric() && currentCell.DataType != TypeCode.DateTime ? "Number" : "String";
               }                                                                                           
            }
         }                           
         return doc.OuterXml;
      }

      /// <summary>
      /// Returns the tab separated text corresponding to the selection.
      /// </summary>
      internal StringBuilder GetSeparatedText(bool isTabSeparator, bool columnHeaders)
      {
         StringBuilder retVal = new StringBuilder();
         int iRow1 = -1;
         int iRow2 = -1;
         int iCol1 = -1;
         int iCol2 = -1;
         // Tab for the Text property. Otherwise the current culture's list separator is used,
         // which is not always a comma.
         string separator = isTabSeparator ? "\t" : CultureInfo.CurrentCulture.TextInfo.ListSeparator;
         ElredorDataGridCell currentCell;
         ElredorDataGridRow currentRow;
         ElredorDataGridDisplayingColumns cols = allColumns.properties.DisplayingColumns;
         ElredorDataGridRowCollection arr = allColumns.rows;
         ArrayList myRows = new ArrayList();

         ElredorDataGridSelectedRowCollection iRows=null;
         GetBounderies(ref iRow1,ref iRow2,ref iCol1,ref iCol2,ref iRows,myRows);
         if(iRow1 > -1 && iRow2 > -1 && iCol1 > -1 && iCol2 > -1)
         {
            bool selected = false;            
            bool selOverride = myRows.Count > 0;
            string displayText="";            
            // Headers are considered only for a non-empty row range or for gathered node rows.
            if(iRow1 < iRow2 || selOverride)
            {
               if(columnHeaders)
               {
                  for(int col = iCol1;col<iCol2;col++)
                  {
                     displayText = cols[col].Text;
                     // Header text containing a line break is wrapped in double quotes so the
                     // break stays inside one field.
                     if(displayText.IndexOf("\r\n") > -1 || displayText.IndexOf("\n") >-1) displayText = "\"" + displayText + "\"";
                     retVal.Append(col == iCol1 ? displayText : separator + displayText);
                  }
                  // The line break after the header is added only when some header text was
                  // written.
                  if(!ElredorString.IsEmpty(retVal.ToString())) retVal.Append("\r\n");
               }
            }

            for(int row = iRow1;row<iRow2;row++)
            {
               // The row source follows the lists filled by GetBounderies; at most one of them is
               // set.
               if ( iRows != null ) currentRow = iRows[row];              
               else if(selOverride) currentRow = (ElredorDataGridRow)myRows[row];
                  else currentRow = arr.GetRowAtVisibleIndex(row);
                  
               for(int col = iCol1;col<iCol2;col++)
               {
                  displayText="";
                  currentCell = currentRow.Cells[(long)col];
                  selected = currentRow.selected;
                  if(!selected) selected = cols[col].selected;
                  if(!selected) selected = currentCell.selected;
                  // Selected cells take their text from GetCsvTabText. Unselected cells in the
                  // range add an empty field so the columns stay aligned.
                  if(selected || selOverride) displayText = currentCell.GetCsvTabText();
                  retVal.Append(col == iCol1 ? displayText : separator + displayText);
               }
               // Rows are joined with CRLF, and no break follows the last row.
               if(row != iRow2-1) retVal.Append("\r\n");               
            }
         }
         return retVal;
      }

      /// <summary>
      /// Returns the text corresponding to the selection in the clipboard format.
      /// </summary>
      internal string GetClipboardText()
      {
         int iRow1 = -1;
         int iRow2 = -1;
         int iCol1 = -1;
         int iCol2 = -1;         
         ElredorDataGridCell currentCell;
         ElredorDataGridRow currentRow;
         ElredorDataGridDisplayingColumns cols = allColumns.properties.DisplayingColumns;
         ElredorDataGridRowCollection arr = allColumns.rows;
         ArrayList myRows = new ArrayList();
         ElredorDataGridSelectedRowCollection iRows=null;
         GetBounderies(ref iRow1,ref iRow2,ref iCol1,ref iCol2,ref iRows,myRows);
         if(iRow1 > -1 && iRow2 > -1 && iCol1 > -1 && iCol2 > -1)
         {
            bool selected = false;            
            bool selOverride = myRows.Count > 0;
            object cellData = null;            
            // Collects one entry per cell. Unselected cells carry a null value but still pass
            // their formatted text.
            ElredorDataGrid.ClipboardRows clpData = new ElredorDataGrid.ClipboardRows();
            ElredorDataGrid.ClipboardRow clpRow = null;
            for(int row = iRow1;row<iRow2;row++)
            {
               if(iRows != null)
                  currentRow = iRows[row];
               else if(selOverride)
                  currentRow = (ElredorDataGridRow)myRows[row];
               else
                  currentRow = arr.GetRowAtVisibleIndex(row);
               clpRow = clpData.AddRow();
               for(int col = iCol1;col<iCol2;col++)
               {                  
                  currentCell = currentRow.Cells[(long)col];                  
                  selected = currentRow.selected;
                  if(!selected) selected = cols[col].selected;
                  if(!selected) selected = currentCell.selected;
                  cellData = null;
                  if(selected || selOverride) cellData = currentCell.Value;
                  clpRow.Add(cellData,currentCell.FormattedText);
               }               
            }
            // The clipboard string comes from ClipboardRows.ToString. An empty range returns an
            // empty string instead.
            return clpData.ToString();
         }
         return "";
      }

      /// <summary>
      /// Returns the rtf text corresponding to the selection.
      /// </summary>
      internal StringBuilder GetRtf(bool columnHeaders)
      {
         StringBuilder retVal = new StringBuilder();
         int iRow1 = -1;
         int iRow2 = -1;
         int iCol1 = -1;
         int iCol2 = -1;         
         ElredorDataGridCell currentCell;
         ElredorDataGridRow currentRow;
         ElredorDataGridDisplayingColumns cols = allColumns.properties.DisplayingColumns;
         ElredorDataGridRowCollection arr = allColumns.rows;
         ArrayList myRows = new ArrayList();

         ElredorDataGridSelectedRowCollection iRows=null;
         GetBounderies(ref iRow1,ref iRow2,ref iCol1,ref iCol2,ref iRows,myRows);
         if(iRow1 > -1 && iRow2 > -1 && iCol1 > -1 && iCol2 > -1)
         {
            bool selected = false;            
            bool selOverride = myRows.Count > 0;
            // The graphics object is created only to read the horizontal DPI and is disposed
            // straight away.
            Graphics grp = this.ctrl.CreateGraphics();
            // fx is pixels per twip (1440 twips per inch), so dividing a pixel width by it gives
            // twips. Example: at 96 DPI fx is about 0.0667, and a 100-pixel column becomes 1500
            // twips.
            double fx = (float)grp.DpiX / (float)1440;
            grp.Dispose();
            string cData = "";
            string rowHeadCmd = "";
            string columnData="";
            // Opens the RTF document with a one-entry font table whose font f0 is the grid's font.
            retVal.Append("{\\rtf1\\ansi\\ansicpg1252\\deff0{\\fonttbl{\\f0\\fnil\\fprq2\\fcharset0 " + this.ctrl.Font.Name + ";}}\r\n\\viewkind4\\uc1");
            rowHeadCmd = "\\trowd\\trgaph30\\trleft-30\\trrh68\\trpaddl30\\trpaddr30\\trpaddfl3\\trpaddfr3\r\n";
            int cPer = 0;
            // Each cellx value is a cell's right edge, so widths are summed. Columns of 100 and 50
            // pixels at 96 DPI give cellx1500 then cellx2250, each truncated to whole twips.
            for(int i = iCol1;i<iCol2;i++) 
            {
               cPer+=(int)(cols[i].width/fx);
               rowHeadCmd+="\\cellx" + cPer;

            }
            rowHeadCmd +="\\pard\\intbl";
            // fs18 sets 9-point text, because RTF font sizes count half-points.
            rowHeadCmd += "\\f0\\fs18";

            if(iRow1 < iRow2 || selOverride)
            {
               if(columnHeaders)
               {
                  for(int col = iCol1;col<iCol2;col++)
                  {
                     // Header and cell text get a backslash before each backslash or brace, so
                     // RTF reads them as text.
                     columnData += " " + ElredorDataGridRowCollection.RtfText(cols[col].Text) + "\\cell";
                  }
                  // The header row reuses the same row definition as the data rows.
                  retVal.Append(rowHeadCmd + columnData + "\\row");
               }
            }

            for(int row = iRow1;row<iRow2;row++)
            {
               if(iRows != null) 
                  currentRow = iRows[row];
               else if(selOverride)
                  currentRow = (ElredorDataGridRow)myRows[row];
               else
                  currentRow = arr.GetRowAtVisibleIndex(row);
               
               columnData="";               
               for(int col = iCol1;col<iCol2;col++)
               {
                  cData="";
                  currentCell = currentRow.Cells[(long)col];
                  selected = currentRow.selected;
                  if(!selected) selected = cols[col].selected;
                  if(!selected) selected = currentCell.selected;
                  // Selected text goes through RtfText. Unselected cells stay empty but still end
                  // with a cell mark, so every row has the same cell count.
                  if(selected || selOverride) cData = ElredorDataGridRowCollection.RtfText(currentCell.DisplayingText);
                  columnData += " " + cData + "\\cell";
               }
               retVal.Append(rowHeadCmd + columnData + "\\row");
            }
         }
         // Closes the group opened by the document header.
         retVal.Append("}\r\n");
         return retVal;
      }

      /// <summary>
      /// Checks the row and column is in any of the selection groups.
      /// </summary>
      /// <param name="row">Given row</param>
      /// <param name="column">Given column</param>
      internal bool IsInGroup(int row,int column, bool select)
      {                  
         // Groups are tried in the order cells, rows, columns, nodes, and || stops at the first
         // match, so with select set only that group becomes active. Nodes are tested in row mode.
         return (CheckItem(0,cells,row,column,select) || CheckItem(1,rows,row,column,select) || CheckItem(2,columns,row,column,select)
         || CheckItem(1,nodes,row,column,select));
      }

      private bool CheckItem(int mode,ElredorDataGridSelectionBase arr,int row,int column,bool select)
      {
         // A group without subgroups is tested against its own range. Otherwise only its subgroups
         // are tested below.
         if(arr.groups.Count == 0)
         {
            if(Check(mode,arr,row,column))
            {               
               if(select)
               {                  
                  // With select set, the matching range becomes both the group's default group and
                  // the active group.
                  arr.defaultGroup = arr;
                  selectedGroup = arr;
               }               
               return true;
            }
         }

         ElredorDataGridSelectionBase sg = null;
         for(int i = 0;i<arr.groups.Count;i++)
         {
            sg = (ElredorDataGridSelectionBase)arr.groups[i];
            if(Check(mode,sg,row,column))
            {
               if(select)
               {                        
                  arr.defaultGroup = sg;
                  selectedGroup = sg;
               }
               return true;
            }
         }              

         // Row mode falls back to the selected rows themselves, comparing each one's IndexOf(row,
         // true) with the given row. This reads the rows group even when nodes are checked, and a
         // hit leaves the active group unchanged.
         if(mode == 1)
         {
            for(int i = 0;i<rows.Count;i++)
            {
               if(this.allColumns.rows.IndexOf(rows[i],true) == row) return true;
            }
         }
         return false;         
      }

      private bool Check(int mode,ElredorDataGridSelectionBase arr,int row,int column)
      {
         switch(mode)
         {
            case 0://in cells
               // Inclusive rectangle. Example: colLeft 2 with colCount 3 covers columns 2 to 4,
               // and rowTop 5 with rowCount 1 covers only row 5.
               if(arr.colLeft <= column && (arr.colLeft + arr.colCount-1 >= column) && (arr.rowTop <= row && (arr.rowTop + arr.rowCount-1 >= row))) return true;
               break;
            case 1://in rows
               // The upper bound is inclusive, as in the cell and column cases. The last row counted
               // by rowCount is therefore matched here.
               if(arr.rowTop <= row && (arr.rowTop + arr.rowCount-1 >= row)) return true;
               break;
            // Any mode other than 0 and 1 tests columns only. IsInGroup passes 2.
            default://in columns
               if(arr.colLeft <= column && (arr.colLeft + arr.colCount-1 >= column)) return true;
               break;
         }
         return false;
      }

      /// <summary>
      /// Returns the active selection group
      /// </summary>
      public ElredorDataGridSelectionBase SelectedGroup
      {
         get
         {           
            // Computed lazily and cached. A group's default group wins first, checked in the order
            // cells, rows, columns, nodes. Failing that, the first non-empty group in the same
            // order is used.
            if(selectedGroup == null)
            {
               if(cells.defaultGroup != null)
                  selectedGroup = cells.defaultGroup;
               else if(this.rows.defaultGroup != null)
                  selectedGroup = this.rows.defaultGroup;
               else if(this.columns.defaultGroup != null)
                  selectedGroup = this.columns.defaultGroup;
               else if(this.nodes.defaultGroup != null)
                  selectedGroup = this.nodes.defaultGroup;
               if(selectedGroup == null)
               {
                  if(this.cells.Count > 0)
                     selectedGroup = this.cells;
                  else if(this.rows.Count>0)
                     selectedGroup = this.rows;
                  else if(this.columns.Count> 0)
                     selectedGroup = this.columns;
                  else if(this.nodes.Count > 0)
                     selectedGroup = this.nodes;
               }
            }          
            // Null when every group is empty and none has a default group.
            return selectedGroup;
         }         
      }

      /// <summary>
      /// Returns the column selection group
      /// </summary>
      public ElredorDataGridSelectedFieldCollection Columns
      {
         get{return this.columns;}
      }

      /// <summary>
      /// Returns the row selection group
      /// </summary>
      public ElredorDataGridSelectedRowCollection Rows
      {
         get{return rows;}
      }

      /// <summary>
      /// Returns the cell selection group
      /// </summary>
      public ElredorDataGridSelectedCellCollection Cells
      {
         get{return cells;}
      }
      
      /// <summary>
      /// Returns the node selection group
      /// </summary>
      public ElredorDataGridSelectedNodeCollection Nodes
      {
         get{return nodes;}
      }

      /// <summary>
      /// Returns the number of selected cells in the grid
      /// </summary>
      public int Count
      {
         get
         {
            // Each row counts as one cell per default column, and each column as one cell per
            // visible row. Example: 2 cells, 3 rows with 5 default columns and 1 column over 10
            // visible rows give 2 + 15 + 10 = 27.
            return cells.Count + rows.Count * allColumns.properties.defaultColumns.Count + columns.Count * allColumns.rows.visibleRows.Count;
         }
      }

      /// <summary>
      /// Indexes the flattened order that Count uses: selected cells first, then each selected
      /// row's default-column cells, then the selected columns' cells row by row.
      /// </summary>
      public ElredorDataGridCell this[int index] 
      { 
         get
         {
            DefaultColumnCollection dCols = this.allColumns.properties.defaultColumns;
            int allColsC = dCols.Count;
            int cellCount = cells.Count;
            int iVal = 0,rem=0;            
            if(index < cells.Count) return cells[index];
            // In the row block the quotient picks the selected row and the remainder the cell.
            // Example with the numbers above: index 9 gives offset 7, which is row 1, cell 2.
            iVal = Math.DivRem(index-cellCount,dCols.Count,out rem);
            if(iVal > -1 && iVal < rows.Count) return rows[iVal].cells[(long)rem];
            
            // In the column block the quotient is the visible row and the remainder picks the
            // selected column. Example: with 2 selected columns, offset 5 gives visible row 2 and
            // the second column.
            iVal = Math.DivRem(index-cellCount-rows.Count*allColsC,columns.Count,out rem);
            if(rem > -1 && rem < columns.Count) return this.allColumns.rows.GetVisibleRow(iVal).cells[columns[rem].index];
            return null;
         } 
      }

      public override string ToString()
      {
         return CommarSeparatedText;
      }

      /// <summary>
      /// Separated by the current culture's list separator, without a header row.
      /// </summary>
      public string CommarSeparatedText
      {
         get{return GetSeparatedText(false,false).ToString();}
      }

      public string Text
      {
         // Tab-separated text without a header row.
         get{return GetSeparatedText(true,false).ToString();}
      }

      /// <summary>
      /// RTF and SpreadsheetML exports. The RTF has no header row, and the XML adds headers only
      /// for row selections.
      /// </summary>
      public string Rtf{get{return GetRtf(false).ToString();}}
      public string SpreadSheetXml{get{return GetXml();}}
      /// <summary>
      /// Which single kind of group holds the selection. None covers both an empty and a mixed
      /// selection.
      /// </summary>
      internal enum SelectionMode
      {
         None,
         Cell,
         Row,
         Column
      }
      internal SelectionMode SelectionType
      {
         get
         {
            // Recomputed only while resetSelectionMode is true, then cached. Clear and Select here
            // don't set the flag, so it has to be set again before a changed selection shows up.
            if(resetSelectionMode)
            {
               selectionMode = SelectionMode.None;
               // A mode other than None requires exactly one of cells, rows or columns to be
               // non-empty and no nodes to be selected.
               if(nodes.Count == 0 && rows.Count == 0 && columns.Count == 0 && cells.Count > 0) selectionMode = SelectionMode.Cell;
               else if(nodes.Count == 0 && cells.Count == 0 && columns.Count == 0 && rows.Count > 0) selectionMode = SelectionMode.Row;
               else if(nodes.Count == 0 && rows.Count == 0 && cells.Count == 0 && columns.Count > 0) selectionMode = SelectionMode.Column;
               resetSelectionMode = false;
            }
            return selectionMode;
         }
      }
   }   
}
