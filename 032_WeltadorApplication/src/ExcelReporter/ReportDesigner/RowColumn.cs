/*
 * A Windows Forms control for editing the design rows or design columns of one section of the
 * active report sheet. It holds a combo box that lists the section's rows, buttons to add and
 * remove a row, and a FilterCriteriaTabs control with two extra tabs: a repeater form and row
 * options. Select takes a location, picks the section and row, saves the edits of the row it
 * leaves and calls Update to load the new one. SaveGui writes the GUI back into the row and
 * removes the row when it has no repeaters. Select or ActiveSheetChanged must set mDesignSection
 * before FillCombo, Update or CreateDesignRowColumn run, because all three read it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.Br.Util;
using Weltador.Application.ExcelReporter.ReportDesigner.Controls;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.Br.Core.Enumerations;
using Res   = Weltador.Application.ExcelReporter.Properties.Resources;
using Excel = Microsoft.Office.Interop.Excel;

namespace Weltador.Application.ExcelReporter.ReportDesigner
{
   public partial class RowColumn : UserControl
   {
       private String toolTipNewDesignRow;
      private String toolTipNewDesignColumn;
      private String toolTipDeleteSelectedRepeaters;

      /// <summary>
      /// Chooses between row mode and column mode. It decides which section ActiveSheetChanged
      /// uses, how sheet ranges are built and which name prefix new rows get.
      /// </summary>
      private DesignType mType;
      private IReportSheet reportSheet;
      /// <summary>
      /// The section whose DesignRows fill the combo box. Select sets it from the location, and
      /// ActiveSheetChanged sets it from mType.
      /// </summary>
      private IDesignSectionRoot mDesignSection;
      /// <summary>
      /// The row now shown in the tabs, or null. Update is the main place that sets it, and
      /// RemoveDesignRow and SaveGui clear it.
      /// </summary>
      private IDesignRow mDesignRow;
      private RepeaterForm mRepeaterForm;
      /// <summary>
      /// While true, SelectedIndexChanged ignores combo changes, and the next SaveGui copies the
      /// combo text into the row name and then resets it.
      /// </summary>
      private bool nameChanged = false;
      private DesignRowOptions mDesignRowOptions;
      private MainWorkbook mMainCtrl;

      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Panel panel1;
      private System.Windows.Forms.Button buttonNewDesignColumn;
      private System.Windows.Forms.ToolTip toolTip;
      private FilterCriteriaTabs mFilterCriteriaTabs;
      private System.Windows.Forms.Panel panel2;
      private System.Windows.Forms.Label labelDesignRow;
      private System.Windows.Forms.ComboBox comboBoxSelectDesignRowColumn;
      private System.Windows.Forms.Button buttonRemoveRow;
      
      #region Constructor
      /// <summary>
      /// Builds the repeater form and the options control and adds each one as an extra tab of
      /// mFilterCriteriaTabs, in that order. It then wires the LOV and basic-repeater events.
      /// </summary>
      public RowColumn()
      {
         InitializeComponent();
         toolTipNewDesignRow                = Res.MSGREPEATERROWTOOLTIP;
         toolTipNewDesignColumn             = Res.MSGREPEATERCOLUMNTOOLTIP;
         toolTipDeleteSelectedRepeaters     = Res.MSGREPEATERDELETE;

         mRepeaterForm = new RepeaterForm();
         mRepeaterForm.Dock = DockStyle.Fill;
         mRepeaterForm.Location = new System.Drawing.Point(3, 3);
         mRepeaterForm.Margin = new System.Windows.Forms.Padding(0);
         mRepeaterForm.Name = "repeaterForm1";
         mRepeaterForm.Size = new System.Drawing.Size(440, 269);
         mRepeaterForm.TabIndex = 0;

         // AddTab takes a ref parameter, so a local is passed and its result is ignored.
         TabPage dummy = null;
         mFilterCriteriaTabs.AddTab(Res.MSGREPEATERTABNAME,mRepeaterForm, ref dummy);

         mDesignRowOptions = new DesignRowOptions();
         mDesignRowOptions.Dock = System.Windows.Forms.DockStyle.Fill;
         mDesignRowOptions.Location = new System.Drawing.Point(3, 3);
         mDesignRowOptions.Margin = new System.Windows.Forms.Padding(0);
         mDesignRowOptions.Name = "designRowOptions1";
         mDesignRowOptions.Size = new System.Drawing.Size(440, 269);
         mDesignRowOptions.TabIndex = 1;

         dummy = null;
         mFilterCriteriaTabs.AddTab(Res.MSGOPTIONS, mDesignRowOptions, ref dummy);

         mFilterCriteriaTabs.LovClicked +=new FilterCriteriaTabs.LovClickEventHandler(filterCriteriaGridColumn_LovClicked);
         mRepeaterForm.BasicRepeaterClicked += new RepeaterForm.BasicRepeaterClickHandler(mRepeaterForm_BasicRepeaterClicked);
      }
      #endregion

      /// <summary>
      /// A basic repeater turns off the advanced criteria. The criteria tabs are then saved at once
      /// so their stored state matches what is enabled.
      /// </summary>
      void mRepeaterForm_BasicRepeaterClicked(bool basicRepeater)
      {
         mFilterCriteriaTabs.EnableAdvancedCriteria(!basicRepeater);
         mFilterCriteriaTabs.SaveGui();
      }

      /// <summary>
      /// Records in ReportController.LovLocation whether the LOV was opened from a design row's
      /// criteria or a design column's criteria, with the current row's id. It reads mDesignRow.Id,
      /// so a row must be loaded.
      /// </summary>
      void filterCriteriaGridColumn_LovClicked()
      {
          if (mType == DesignType.DesignRows)
         {
            ReportController.LovLocation.Type = LocationType.CriteriaDesignRow;
            ReportController.LovLocation.DesignRow = mDesignRow.Id;
         }
         else
         {
            ReportController.LovLocation.Type = LocationType.CriteriaDesignCol;
            ReportController.LovLocation.DesignCol = mDesignRow.Id;
         }
      }

       /// <summary>
       /// The attribute only sets the designer default; the value reads and writes the label text.
       /// </summary>
       [System.ComponentModel.DefaultValue("Design Row:")]
       public String LableText
       {
           get
           {
               return labelDesignRow.Text;
           }
           set
           {
               labelDesignRow.Text = value;
           }
       }

      public DesignType DesignType
      {
         get
         {
            return mType;
         }
         // Setting the type also swaps the add/remove button images and the tooltip of the add
         // button.
         set
         {
            mType = value;
            UpdateToolTips(mType);
         }
      }

      public FilterCriteriaTabs FilterCriteriaTabs
      {
         get
         {
            return mFilterCriteriaTabs;
         }
      }

      #region Update display when selection has changed
      /// <summary>
      /// Uses the line range kept from the last location passed to Select; -1 there means no range,
      /// and nothing is created.
      /// </summary>
      private void buttonNewDesignColumn_Click(object sender, EventArgs e)
      {
         CreateDesignRowColumn(mSelectStart, mSelectStop);
      }
     
      /// <summary>
      /// Creates a row for lines startLine..stopLine, names it, adds it to the section and fills
      /// its repeaters. It then labels the repeaters from IFSREPITEM formulas found in the sheet,
      /// loads the row and shows tab index 2.
      /// </summary>
      public void CreateDesignRowColumn(int startLine, int stopLine)
      {
         if (startLine > -1 && stopLine > -1)
         {
            IDesignRow designRow = CoreUtil.CreateSerializableObject(typeof(IDesignRow), new DesignRowConstructorArgs(0, null, mDesignSection, startLine, false, stopLine)) as IDesignRow;
            designRow.Name = GetNextDesignRowColumnName();
            mDesignSection.Add(designRow);
            mRepeaterForm.SetRepeaters(designRow, mType);
            // The combo is refilled before Update so that the new row is in the list at the same
            // index Update computes from the section.
            FillCombo();
            Dictionary<string, string> displayItems = IdentifyDisplayItemsInDesign(startLine, stopLine);
            // Runs after SetRepeaters, so the repeater table already has rows to label.
            SetRepeaterFieldName(displayItems);
            this.Update(designRow);
            mFilterCriteriaTabs.TabControl.SelectedIndex = 2;
         }
      }

      /// <summary>
      /// Returns the prefix for rows or columns followed by one more than the highest number found
      /// after a '#' in matching names. For example, numbers 1 and 3 give the prefix followed by 4,
      /// and no matches give 1.
      /// </summary>
      private String GetNextDesignRowColumnName()
      {
         int nr;
         int maxNr = 0;
         String designRowColName = null;
         if (mType == DesignType.DesignRows)
            designRowColName = Res.MSGDESIGNROWPREFIX;
         else
            designRowColName = Res.MSGDESIGNCOLUMNPREFIX;

         Regex regexp = new Regex("^" + designRowColName + "[0-9]*");
         foreach (IDesignRow row in mDesignSection.DesignRows)
         {
            if (regexp.IsMatch(row.Name))
            {
               try
               {
                  // When a name has no '#', IndexOf gives -1 and Substring(0) takes the whole
                  // name. A text that is not a number throws FormatException, and the catch below
                  // skips that name.
                  nr = Convert.ToInt16(row.Name.Substring(row.Name.IndexOf("#") + 1));
                  if (nr >= maxNr)
                     maxNr = nr;
               }
               catch(System.FormatException)
               {  }
            }
         }
         return designRowColName + (maxNr + 1);
      }

      /// <summary>
      /// Maps each line label (a row number such as "5", or a column letter from
      /// FormulaUtil.ToColumnName) to the element reference of the first IFSREPITEM formula on that
      /// line. Lines without one get no entry.
      /// </summary>
      private Dictionary<string,string> IdentifyDisplayItemsInDesign(int startLine, int stopLine)
      {
         Dictionary<Int32, String> keyMap = new Dictionary<int, string>();
         Dictionary<string, string> displayItems = new Dictionary<string, string>();
         String displayNameRef = null;
         int nrOfLines = 0;
         int rowStart;
         int colStart;
         int rowStop;
         int colStop;

         Excel.Worksheet sheet = (Excel.Worksheet)ReportController.ActiveSheet;
         Excel.Range range = sheet.UsedRange;

         // For rows, the block covers lines startLine..stopLine across columns 1 to the last used
         // column. For example, a used range that starts at column 3 and is 4 columns wide ends at
         // column 6. Column mode swaps the two axes.
         if (mType == DesignType.DesignRows)
         {
            nrOfLines = range.Column + range.Columns.Count -1 ;
            rowStart = startLine;
             colStart = 1;
             rowStop = stopLine;
             colStop = nrOfLines;
         }
         else
         {
            nrOfLines = range.Row + range.Rows.Count - 1;
            rowStart = 1;
            colStart = startLine;
            rowStop = nrOfLines;
             colStop = stopLine;
         }

         Excel.Range testRange = sheet.Range[sheet.Cells[rowStart, colStart], sheet.Cells[rowStop, colStop]];
         
         // A null Value2 means every cell of the block is empty, so an empty dictionary is
         // returned.
         if (testRange.Value2 != null)
         {
            int keyNr = 1;
            String lineLabel;
            for (int i = startLine; i <= stopLine; i++)
            {
               if (mType == DesignType.DesignColumns)
               {
                  lineLabel = FormulaUtil.ToColumnName(i);
               }
               else
               {
                  lineLabel = i.ToString();
               }
               // keyMap turns the 1-based position of a line within the block into its label, so
               // startLine 7 becomes key 1.
               keyMap.Add(keyNr, lineLabel);
               keyNr++;
            }
             

            int nrOfElements = stopLine - startLine + 1;

            for (int i = 1; i <= nrOfElements; i++)
            {
               for (int j = 1; j <= nrOfLines; j++)
               {
                    // A single-cell range returns Formula as one string instead of a 2-D array, so
                    // it cannot be indexed.
                    if (nrOfElements == 1 && nrOfLines == 1)
                    {
                        displayNameRef = GetDisplayField(testRange.Formula);
                    }
                    else if (mType == DesignType.DesignRows)
                    {
                        // Formula[i, j] is 1-based row, then column, within testRange. In row mode
                        // i walks the lines and j walks across them; column mode swaps them.
                        displayNameRef = GetDisplayField(testRange.Formula[i, j]);
                    }
                    else
                    {
                        displayNameRef = GetDisplayField(testRange.Formula[j, i]);
                    }
                  if (!String.IsNullOrEmpty(displayNameRef))
                  {
                     displayItems.Add(keyMap[i], displayNameRef);
                     // Only the first matching cell of a line counts. Each label is added at most
                     // once, so Add cannot meet a duplicate key.
                     break;
                  }
               }
            }
         }


         return displayItems;
      }

      /// <summary>
      /// Returns the quoted first argument of a formula that starts with =IFSREPITEM(". Those 13
      /// prefix characters put the argument at index 13, so =IFSREPITEM("Abc",1) gives "Abc". It
      /// returns null when the formula has another shape, when the reference is not in the
      /// template, or when the item is a FactItem whose IsFact is true.
      /// </summary>
      private String GetDisplayField(String formula)
      {
         if (formula == null)
            return null;

         if (!formula.StartsWith("=IFSREPITEM(\""))
            return null;

         int endIndex = formula.IndexOf('\"', 13);
         if (endIndex == -1)
            return null;

         String elementRefStr = formula.Substring(13, endIndex - 13);
         MetaDataItem item;


         item = BrSystemTemplate.Instance.GetMetaDataItem(elementRefStr);


         if (item == null) //Reference not found in template
         {
            return null;
         }

         //Check if the facts are in use
         if (item is FactItem && ((FactItem)item).IsFact)
            return null;
            
         return elementRefStr;
      }

      /// <summary>
      /// Cell 2 of each repeater table row holds a line label. When that label is a key in
      /// displayItems, cell 0 of the same row gets the element reference.
      /// </summary>
      private void SetRepeaterFieldName(Dictionary<string,string> displayItems)
      {
         // rowNr runs alongside the foreach, so the Rows indexer reaches the same row being read.
         int rowNr = 0;
         string exprssion = "";
         //Sets displayname
         try
         {
            foreach (DataGridViewRow row in mRepeaterForm.RepeaterTable.Rows)
            {
               if (row.Cells[2].Value == null || row.Cells[2].Value.ToString() == "")
               {
                  rowNr++;
                  continue;
               }

               exprssion = row.Cells[2].Value.ToString();

               
               
               foreach (KeyValuePair<String, String> pair in displayItems)
               {
                  if (exprssion.Equals(pair.Key))
                  {
                     mRepeaterForm.RepeaterTable.Rows[rowNr].Cells[0].Value = pair.Value;
                     break;
                  }
               }

               rowNr++;
            }
         }
         catch (Exception)
         {
         }

         // Runs even after an exception was swallowed above, so the repeater form always saves
         // what was set so far.
         mRepeaterForm.SaveGui(false);
         
      }

      /// <summary>
      /// Saves the row being left unless a report is running, because SaveGui throws then. It then
      /// loads the chosen row and selects its lines in Excel.
      /// </summary>
      private void comboBoxSelectDesignRowColumn_SelectedIndexChanged(object sender, EventArgs e)
      {
         if( nameChanged )
            return;

         if( comboBoxSelectDesignRowColumn.SelectedIndex == -1 )
            return;

         IDesignRow newRow = comboBoxSelectDesignRowColumn.SelectedItem as IDesignRow;

         if( !BrStateUtil.ReportInProgress)
            SaveGui();

         Update(newRow);

         SelectExcelRow(newRow);
      }

      /// <summary>
      /// Selects entire sheet rows (or entire columns) from FirstLine to LastLine. It does this
      /// only when both lines are positive and the active sheet is a worksheet.
      /// </summary>
      private void SelectExcelRow( IDesignRow row )
      {
         if(row.FirstLine > 0 && row.LastLine > 0 && ReportController.ActiveSheet is Excel.Worksheet )
         {
            Excel.Worksheet sheet = (Excel.Worksheet)ReportController.ActiveSheet;
            object firstCell;
            object lastCell;

            if( row.DesignType == DesignType.DesignColumns)
            {
               firstCell = sheet.Cells[1,row.FirstLine];
               // sheet.Rows.Count is the total row count of the sheet, so the range reaches the
               // bottom edge.
               lastCell = sheet.Cells[sheet.Rows.Count,row.LastLine];
            }
            else
            {
               firstCell = sheet.Cells[row.FirstLine,1];
               lastCell = sheet.Cells[row.LastLine,sheet.Columns.Count];
            }

            ((Excel.Worksheet)ReportController.ActiveSheet).Range[firstCell,lastCell].Select();
         }
      }
      #endregion

      /// <summary>
      /// The images and tooltip are refreshed only when the button becomes enabled.
      /// </summary>
      private void buttonNewDesignColumn_EnabledChanged(object sender, EventArgs e)
      {
         if (buttonNewDesignColumn.Enabled)
            UpdateToolTips(DesignType);
      }

      private int startPosition = -1;

      /// <summary>
      /// Renames the loaded row as the user types. The row is stored again in Items so the list
      /// shows the new name, and the caret position kept in startPosition is then restored.
      /// </summary>
      private void comboBoxSelectDesignRowColumn_TextUpdate(object sender, EventArgs e)
      {
         if( mDesignRow != null)
         {
            startPosition = comboBoxSelectDesignRowColumn.SelectionStart;
            mDesignRow.Name = comboBoxSelectDesignRowColumn.Text;
            int selected = comboBoxSelectDesignRowColumn.Items.IndexOf( mDesignRow );
            comboBoxSelectDesignRowColumn.Items[selected] = mDesignRow;
            comboBoxSelectDesignRowColumn.SelectionStart = startPosition;
         }
      }

      #region Valid
      /// <summary>
      /// The criteria tabs are checked first. If they fail, the repeater form is not validated.
      /// </summary>
      public bool ValidateForms()
      {
         if (!mFilterCriteriaTabs.ValidateForms())
             return false;
         if (!mRepeaterForm.ValidateForms())
             return false;

         return true;
      }

      #endregion





      int mSelectStart = -1;
      int mSelectStop = -1;

      private void comboBoxSelectDesignRowColumn_Click(object sender, EventArgs e)
      {
         if (!comboBoxSelectDesignRowColumn.Focused)
         {
            this.Focus();
         }
      }

      #region Management repeater & save Gui
      public void SetRepeaters(IDesignRow designRowCol, DesignType designType)
      {
         mRepeaterForm.SetRepeaters(designRowCol, designType);
      }

      public void SetCtrl(MainWorkbook mainCtrl)
      {
         mMainCtrl = mainCtrl;
      }

      #endregion

      private void buttonRemoveRow_Click(object sender, EventArgs e)
      {
         RemoveDesignRow();
      }

      /// <summary>
      /// Keeps the row's lines and type before the row is cleared. It empties and removes the row,
      /// resets both forms and the combo, and sets the buttons so a new row can be added. It then
      /// selects the freed lines in Excel.
      /// </summary>
      public void RemoveDesignRow()
      {
         int firstLine = 0;
         int lastLine = 0; ;
         Excel.Worksheet sheet;
         object firstCell;
         object lastCell;
         DesignType type = DesignType.DesignRows;


         if (mDesignRow != null)
         {
            firstLine = mDesignRow.FirstLine;
            lastLine = mDesignRow.LastLine;
            type = mDesignRow.DesignType;
            mDesignRow.Repeaters.Clear();
            mDesignSection.DesignRows.Remove(mDesignRow);
            // The forms are detached before mDesignRow is set to null, so they no longer point at
            // the removed row.
            mRepeaterForm.SetDesignRow(null);
            mFilterCriteriaTabs.SetCriterias(null, null);
            mDesignRow = null;
            mDesignSection.OrderDesignRows();
            FillCombo();
            comboBoxSelectDesignRowColumn.Text = "";
            comboBoxSelectDesignRowColumn.SelectedIndex = -1;
            buttonNewDesignColumn.Enabled = true;
            buttonRemoveRow.Enabled = false;
         }

         if (firstLine > 0 && lastLine > 0 && ReportController.ActiveSheet is Excel.Worksheet)
         {
            sheet = (Excel.Worksheet)ReportController.ActiveSheet;
            if (type == DesignType.DesignColumns)
            {
               firstCell = sheet.Cells[1, firstLine];
               lastCell = sheet.Cells[sheet.Rows.Count, lastLine];
            }
            else
            {
               firstCell = sheet.Cells[firstLine, 1];
               lastCell = sheet.Cells[lastLine, sheet.Columns.Count];
            }
            sheet.Cells[firstLine, 1].Select();
            ((Excel.Worksheet)ReportController.ActiveSheet).Range[firstCell, lastCell].Select();
         }
      }


      #region Recieve events, need Gui update
      /// <summary>
      /// Column location types use the column section and DesignCol, and row types use the row
      /// section and DesignRow. Data source types leave the section as it is and load no row, as
      /// does an index outside DesignRows.
      /// </summary>
      public void Select(Location location)
      {
         int designRow = -1;

         switch (location.Type)
         {
            case LocationType.DesignColumn:
            case LocationType.CriteriaDesignCol:
            case LocationType.RepeaterCol:
               mDesignSection = location.Sheet.DesignSectionColumns;
               designRow      = location.DesignCol;
               break;
            case LocationType.DesignRow:
            case LocationType.CriteriaDesignRow:
            case LocationType.RepeaterRow:
               mDesignSection = location.Sheet.DesignSectionRows;
               designRow      = location.DesignRow;
               break;
            
            case LocationType.DataSourceRow:
               break;
            case LocationType.DataSourceCol:
               break;
         }

         // Kept for the add button, which creates a row from this range.
         mSelectStart = location.StartIndex;
         mSelectStop = location.StopIndex;
         IDesignRow newRow;

         if (designRow == -1 || designRow >= mDesignSection.DesignRows.Count)
            newRow = null;
         else
            newRow = mDesignSection.DesignRows[designRow];

         // The row being left is saved only when a different row replaces a loaded one. With
         // nothing loaded there is nothing to save.
         if (newRow != mDesignRow && mDesignRow != null)
         {
            if (!BrStateUtil.ReportInProgress)
               SaveGui();
            Update(newRow);
         }
         else
         {
            Update(newRow);

            // Excel is selected only when the location has no line range of its own. A location
            // that carries one already has its selection in the sheet.
            if (newRow != null && location.StartIndex == -1 && location.StopIndex == -1)
               SelectExcelRow(newRow);
         }

         // Repeater and design locations move focus into the repeater form. Criteria locations
         // open the criteria tab at index 0 first.
         switch (location.Type)
         {
            case LocationType.DesignColumn:
            case LocationType.DesignRow:
            case LocationType.RepeaterCol:
            case LocationType.RepeaterRow:
               mRepeaterForm.SetFocus(location);
               break;
            case LocationType.CriteriaDesignCol:
            case LocationType.CriteriaDesignRow:
               mFilterCriteriaTabs.TabControl.SelectedIndex = 0;
               mFilterCriteriaTabs.SetFocus(location);
               break;
         }
         // Applies only when the location has a line range. Adding is allowed only when no row is
         // loaded and MainCtrl reports no design rows selected for that direction, and removing is
         // its opposite.
         switch (location.Type)
         {
            case LocationType.DesignColumn:
            case LocationType.CriteriaDesignCol:
            case LocationType.RepeaterCol:
               if (location.StartIndex > -1 && location.StopIndex > -1)
               {
                  buttonNewDesignColumn.Enabled = mDesignRow == null && ReportController.MainCtrl.NoDesignRowsSelected(DesignType.DesignColumns);
                  buttonRemoveRow.Enabled = !buttonNewDesignColumn.Enabled;
               }
               break;
            case LocationType.DesignRow:
            case LocationType.CriteriaDesignRow:
            case LocationType.RepeaterRow:
               if (location.StartIndex > -1 && location.StopIndex > -1)
               {
                  buttonNewDesignColumn.Enabled = mDesignRow == null && ReportController.MainCtrl.NoDesignRowsSelected(DesignType.DesignRows);
                  buttonRemoveRow.Enabled = !buttonNewDesignColumn.Enabled;
               }
               break;

            case LocationType.DataSourceRow:
            case LocationType.DataSourceCol:
                break;
         }
      }

      /// <summary>
      /// Throws ReportException while a report is running, so callers check
      /// BrStateUtil.ReportInProgress first. Otherwise it copies the name, repeaters, criteria,
      /// group-by flag and cell style into the loaded row.
      /// </summary>
      public void SaveGui()
      {
         if (BrStateUtil.ReportInProgress)
         {
            throw new ReportException();
         }

         if (mDesignRow == null)
            return;


        if( nameChanged )
        {
            mDesignRow.Name = comboBoxSelectDesignRowColumn.Text;
            int selected = comboBoxSelectDesignRowColumn.SelectedIndex;
            comboBoxSelectDesignRowColumn.Items[selected] = mDesignRow;
            nameChanged = false;
        }

        mRepeaterForm.SaveGui(false);
        mFilterCriteriaTabs.SaveGui();
        mDesignRow.SkipGroupBy = mDesignRowOptions.SkipGroupby;
        mDesignRow.CellStyle = mDesignRowOptions.CellStyle;
        
        // A row without repeaters is taken out of the section, and the control returns to the
        // state for adding a new row.
        if (mDesignRow.Repeaters.Count == 0)
        {
               mDesignSection.DesignRows.Remove(mDesignRow);
               FillCombo();
               mFilterCriteriaTabs.TabControl.SelectedIndex = -1;
               mRepeaterForm.SetDesignRow(null);
               mDesignRow = null;
               buttonNewDesignColumn.Enabled = true;
               buttonRemoveRow.Enabled = false;
        }
      }

      /// <summary>
      /// Clears both forms and picks the section for the new sheet by mType. The combo ends with no
      /// selection and only the add button enabled.
      /// </summary>
      public void ActiveSheetChanged(IReportSheet sheet)
      {
         mFilterCriteriaTabs.SetCriterias(null, null);
         mRepeaterForm.Clear();
         mDesignRow = null;
         mDesignSection = mType == DesignType.DesignColumns ? sheet.DesignSectionColumns : sheet.DesignSectionRows;
         FillCombo();
         comboBoxSelectDesignRowColumn.Text = "";
         comboBoxSelectDesignRowColumn.SelectedIndex = -1;
         buttonNewDesignColumn.Enabled = true;
         buttonRemoveRow.Enabled = false;
      }

      /// <summary>
      /// Sorting the section first makes each combo index equal the row's index in DesignRows,
      /// which Update relies on when it sets SelectedIndex. BeginUpdate and EndUpdate hold back
      /// redrawing while the items are replaced.
      /// </summary>
      public void FillCombo()
      {
         mDesignSection.OrderDesignRows();
         comboBoxSelectDesignRowColumn.BeginUpdate();
         comboBoxSelectDesignRowColumn.Text = "";
         comboBoxSelectDesignRowColumn.Items.Clear();

         foreach (IDesignRow row in mDesignSection.DesignRows)
         {
            comboBoxSelectDesignRowColumn.Items.Add( row );
         }

         comboBoxSelectDesignRowColumn.EndUpdate();
      }

      /// <summary>
      /// The forms and buttons are rebound only when the row changes, while the options and the
      /// combo position are refreshed every time. mDesignRow is set before SelectedIndex, so a
      /// nested SelectedIndexChanged sees this row as already loaded.
      /// </summary>
      public void Update(IDesignRow newRow)
      {
         if (newRow != mDesignRow)
         {
            mRepeaterForm.SetDesignRow(newRow);            
            if (newRow != null)
               mFilterCriteriaTabs.SetCriterias(newRow.Criterias,newRow.GetCombinedCriterias());
            else
               mFilterCriteriaTabs.SetCriterias(null, null);

            buttonNewDesignColumn.Enabled = newRow == null;
            buttonRemoveRow.Enabled = !buttonNewDesignColumn.Enabled;
         }         

         mDesignRowOptions.SetDesignRowOptions(newRow);
         mDesignRow = newRow;

         int i = 0;
         int position = -1;
         // Finds the row by reference; position stays -1 for null or for a row not in the section,
         // which clears the combo selection.
         foreach (IDesignRow designRow in mDesignSection.DesignRows)
         {
            if (designRow == mDesignRow)
            {
               position = i;
            }
            i++;
         }

         if (comboBoxSelectDesignRowColumn.SelectedIndex != position)
             comboBoxSelectDesignRowColumn.SelectedIndex = position;

         // When the previous Update also came from a design row, the tab then open is shown again
         // if its index is 0 to 2, and index 2 is shown otherwise. The index chosen is saved for
         // the next call.
         if (ReportController.LastControl == LocationType.DesignRow)
         {
             if (ReportController.LastTabIndex >= 0 && ReportController.LastTabIndex <= 2)
             {
                 mFilterCriteriaTabs.TabControl.SelectedIndex = ReportController.LastTabIndex;
             }
             else
             {
                 mFilterCriteriaTabs.TabControl.SelectedIndex = 2;
             }
         }

         ReportController.LastControl = LocationType.DesignRow;
         ReportController.LastTabIndex = mFilterCriteriaTabs.TabControl.SelectedIndex;
      }

      #endregion

      /// <summary>
      /// For any other DesignType, the tooltip is cleared and the images stay as they were.
      /// </summary>
      private void UpdateToolTips(DesignType designType)
      {
         if (designType.Equals(DesignType.DesignRows))
         {
            toolTip.SetToolTip(buttonNewDesignColumn, toolTipNewDesignRow);
            buttonNewDesignColumn.Image = Res.new_design_row;
            buttonRemoveRow.Image = Res.remove_design_row;
         }
         else if (designType.Equals(DesignType.DesignColumns))
         {
            toolTip.SetToolTip(buttonNewDesignColumn, toolTipNewDesignColumn);
            buttonNewDesignColumn.Image = Res.add_design_column;
            buttonRemoveRow.Image = Res.remove_design_column;
         }
         else
         {
            toolTip.SetToolTip(buttonNewDesignColumn, "");
         }
      }
      public void ReplaceCriteriaItem(String item, bool isParameter)
      {
         mFilterCriteriaTabs.ReplaceCriteriaItem(item,isParameter);
      }

      /// <summary>
      /// components owns the ToolTip, so disposing it frees the tooltip too.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Builds the child controls and wires their events. Sizes, positions and texts come from the
      /// control's resource file through ApplyResources.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RowColumn));
         this.panel1 = new System.Windows.Forms.Panel();
         this.panel2 = new System.Windows.Forms.Panel();
         this.buttonNewDesignColumn = new System.Windows.Forms.Button();
         this.buttonRemoveRow = new System.Windows.Forms.Button();
         this.comboBoxSelectDesignRowColumn = new System.Windows.Forms.ComboBox();
         this.labelDesignRow = new System.Windows.Forms.Label();
         this.toolTip = new System.Windows.Forms.ToolTip(this.components);
         this.mFilterCriteriaTabs = new FilterCriteriaTabs();
         this.panel1.SuspendLayout();
         this.panel2.SuspendLayout();
         this.SuspendLayout();
         // 
         // panel1
         // 
         this.panel1.Controls.Add(this.panel2);
         resources.ApplyResources(this.panel1, "panel1");
         this.panel1.Name = "panel1";
         // 
         // panel2
         // 
         resources.ApplyResources(this.panel2, "panel2");
         this.panel2.Controls.Add(this.buttonNewDesignColumn);
         this.panel2.Controls.Add(this.buttonRemoveRow);
         this.panel2.Controls.Add(this.comboBoxSelectDesignRowColumn);
         this.panel2.Controls.Add(this.labelDesignRow);
         this.panel2.Name = "panel2";
         // 
         // buttonNewDesignColumn
         // 
         resources.ApplyResources(this.buttonNewDesignColumn, "buttonNewDesignColumn");
         this.buttonNewDesignColumn.FlatAppearance.BorderColor = System.Drawing.Color.White;
         this.buttonNewDesignColumn.FlatAppearance.BorderSize = 0;
         this.buttonNewDesignColumn.Image = Res.new_design_row;
         this.buttonNewDesignColumn.Name = "buttonNewDesignColumn";
         this.toolTip.SetToolTip(this.buttonNewDesignColumn, resources.GetString("buttonNewDesignColumn.ToolTip"));
         this.buttonNewDesignColumn.UseVisualStyleBackColor = true;
         this.buttonNewDesignColumn.EnabledChanged += new System.EventHandler(this.buttonNewDesignColumn_EnabledChanged);
         this.buttonNewDesignColumn.Click += new System.EventHandler(this.buttonNewDesignColumn_Click);
         // 
         // buttonRemoveRow
         // 
         resources.ApplyResources(this.buttonRemoveRow, "buttonRemoveRow");
         this.buttonRemoveRow.FlatAppearance.BorderSize = 0;
         this.buttonRemoveRow.Image = Res.remove_design_row;
         this.buttonRemoveRow.Name = "buttonRemoveRow";
         this.toolTip.SetToolTip(this.buttonRemoveRow, resources.GetString("buttonRemoveRow.ToolTip"));
         this.buttonRemoveRow.UseVisualStyleBackColor = true;
         this.buttonRemoveRow.Click += new System.EventHandler(this.buttonRemoveRow_Click);
         // 
         // comboBoxSelectDesignRowColumn
         // 
         resources.ApplyResources(this.comboBoxSelectDesignRowColumn, "comboBoxSelectDesignRowColumn");
         this.comboBoxSelectDesignRowColumn.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
         this.comboBoxSelectDesignRowColumn.FormattingEnabled = true;
         this.comboBoxSelectDesignRowColumn.Name = "comboBoxSelectDesignRowColumn";
         this.comboBoxSelectDesignRowColumn.SelectedIndexChanged += new System.EventHandler(this.comboBoxSelectDesignRowColumn_SelectedIndexChanged);
         this.comboBoxSelectDesignRowColumn.TextUpdate += new System.EventHandler(this.comboBoxSelectDesignRowColumn_TextUpdate);
         this.comboBoxSelectDesignRowColumn.Click += new System.EventHandler(this.comboBoxSelectDesignRowColumn_Click);
         // 
         // labelDesignRow
         // 
         resources.ApplyResources(this.labelDesignRow, "labelDesignRow");
         this.labelDesignRow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.labelDesignRow.Name = "labelDesignRow";
         // 
         // mFilterCriteriaTabs
         // 
         resources.ApplyResources(this.mFilterCriteriaTabs, "mFilterCriteriaTabs");
         this.mFilterCriteriaTabs.Name = "mFilterCriteriaTabs";
         // 
         // RowColumn
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.mFilterCriteriaTabs);
         this.Controls.Add(this.panel1);
         this.Name = "RowColumn";
         this.panel1.ResumeLayout(false);
         this.panel2.ResumeLayout(false);
         this.panel2.PerformLayout();
         this.ResumeLayout(false);
      }

   }
}
