/*
 * A user control that edits the repeaters of one design row through a grid whose columns are, by
 * index, field id (0), field picker button (1), start (2), stop (3), basic-data checkbox (4), sort
 * order (5) and advanced settings button (6). SetDesignRow fills the grid from
 * mDesignRow.Repeaters, and SaveGui writes the grid back into that list by position, skipping
 * empty rows, then recalculates the parent. Most handlers call SaveGui before they open a dialog
 * or read the list, so grid rows and repeaters line up. The fields mDesignRow, mRow (the row last
 * clicked or dropped on) and isDragedDroped are shared between handlers: a drop sets the flag, and
 * CellValueChanged consumes it.
 */
namespace Weltador.Application.ExcelReporter.ReportDesigner
{
   using System;
   using System.Drawing;
   using System.Collections;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Windows.Forms;
   using System.Text.RegularExpressions;
   using Weltador.Application.Br.Util;
   using Weltador.Application.Br.Core;
   using Weltador.Application.Br.Core.DesignModel;
   using Weltador.Application.Br.Server;
   using Weltador.Application.Br.Core.Enumerations;
   using Weltador.Application.Br.Core.UiHelpers;
   using Weltador.Application.ExcelReporter.CommonControls;
   using Weltador.Application.Br.Core.ErrorHandling;
   using Weltador.Application.ExcelReporter.StructureRepeaters;
   using Weltador.Application.ExcelReporter.ReportDesigner.Controls;
   using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
   using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
   using Weltador.Application.Br.Core.ContainerObjects;
   using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
   using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
   using Weltador.Application.Br.Core.DesignModel.Interfaces;
   using SortOrder = Weltador.Application.Br.Core.Enumerations.SortOrder;

   #region public partial class RepeaterForm : UserControl

   /// <summary>
   /// Summary description for RepeaterForm.
   /// </summary>
   public partial class RepeaterForm : UserControl
   {

      #region Private Variables

      /// <summary>
      /// Design row being edited; while it is null, SaveGui, Validating and ValidateForms write
      /// nothing back.
      /// </summary>
      private IDesignRow mDesignRow;
      /// <summary>
      /// Grid row last acted on by a click or drop, -1 until one happens; SetSelectedItem, the
      /// advanced dialog and the drop reset in CellValueChanged all index rows with it.
      /// </summary>
      private int mRow = -1;
      /// <summary>
      /// Field picker, built on each column 1 click and set back to null once it closes, so
      /// SetSelectedItem only writes a value while a picker is open.
      /// </summary>
      private SelectFieldDialog mDialog;
      /// <summary>
      /// Set to null after each LoadStructureInformation call and rebuilt by that method's null
      /// check on the next call.
      /// </summary>
      private StructureDetails structureDetailsDialog = new StructureDetails();

      /// <summary>
      /// Tooltip that CellFormatting puts on every cell of column columnIndexSel.
      /// </summary>
      private string toolTipTextSelectField;
      /// <summary>
      /// Column of the "..." field picker button.
      /// </summary>
      private int columnIndexSel = 1;
      /// <summary>
      /// Set by DragDrop just before the dropped id is written, so the CellValueChanged raised by
      /// that write knows the field came from a drop; DragOver, Clear and SetDesignRow clear it.
      /// </summary>
      private bool isDragedDroped = false;

      /// <summary>
      /// Field id of the active row, filled by ValidateVirtualDimensionRepeater and handed to the
      /// fact map variant of AdvancedRepeater.
      /// </summary>
      private string selectedMetaDataItemId = string.Empty;
      /// <summary>
      /// Fact maps found in the design row's cells, keyed by fact map id; rebuilt from empty on
      /// each ValidateVirtualDimensionRepeater call.
      /// </summary>
      private Hashtable usedFactMapsPerDesignRow = new Hashtable();
      #endregion

      #region Properties
      /// <summary>
      /// 
      /// </summary>
      public DataGridView RepeaterTable
      {
         get
         {
            return mRepeaterTable;
         }
      }
      #endregion

      #region Constructor
      /// <summary>
      /// 
      /// </summary>
      public RepeaterForm()
      {
         // The designer call creates every column and handler, so it must come before any of the
         // column settings below.
         InitializeComponent(); 

         // Repeater sort settings.
         mSort.Items.Clear();
         // The designer's Asc/Desc items are replaced by these two localized strings; SaveGui maps
         // the first to SortOrder.Asc and any other value to SortOrder.Desc, so column 5 cells
         // must hold one of these exact strings.
         mSort.Items.Add(Weltador.Application.ExcelReporter.Properties.Resources.MSGREPEATERSORTODERASC);
         mSort.Items.Add(Weltador.Application.ExcelReporter.Properties.Resources.MSGREPEATERSORTODERDSC);

         toolTipTextSelectField = Weltador.Application.ExcelReporter.Properties.Resources.MSGREPEATERSELECTFIELDTOOLTIP;

         // The grid stays disabled until SetDesignRow receives a non-null design row.
         mRepeaterTable.Enabled = false;
         // Reordering is enabled only after SetDesignRow loads at least one repeater, or after a
         // drop leaves exactly one row without a field.
         changeOrderToolStripMenuItem.Enabled = false;
         mRepeaterTable.SetDefaultHeaderStyle();
      }
      #endregion

      #region CellChanged Functions
      /// <summary>
      ///  Convert the characters in the defined columns to upper case
      /// </summary>
      /// <param name="columnName">columnName of FirstLine and LastLine</param>
      private void SetColumnInUpperCase(ref string columnName)
      {
         // Upper-cases the whole string when it contains any ASCII letter, so "c" becomes "C",
         // while a digits-only value such as "12" is left as it is.
         Regex alpha = new Regex("[a-zA-Z]");
         if (alpha.IsMatch(columnName))
         {
            columnName = columnName.ToUpper();
         }
      }

      /// <summary>
      /// 
      /// </summary>
      /// <param name="formula"></param>
      /// <returns></returns>
      public static string GetDragField(string formula)
      {
         // Accepts only text that starts with =IFSREPITEM(" and returns the id between that quote
         // and the next one. The prefix is 13 characters, so for =IFSREPITEM("X1") the closing
         // quote is found at 15 and Substring(13, 2) gives "X1".
         if(formula == null) return null;
         if(!formula.StartsWith("=IFSREPITEM(\""))return null;
         // The search starts right after the opening quote; text with no closing quote is
         // rejected.
         int pos = formula.IndexOf('"', 13);
         if(pos == -1) return null;
         string field = formula.Substring(13, pos - 13);
         // An id that the template does not know is rejected, so DragOver shows no drop effect for
         // it.
         if(BrSystemTemplate.Instance.GetMetaDataItem(field) == null)return null;
         return field;
      }
      #endregion

      #region Drag and Drop Code
      /// <summary>
      /// 
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void mRepeaterTable_DragDrop(object sender, DragEventArgs e)
      {
         // Handles a drop on the field column: it stores the dropped id in the target row, fills
         // missing bounds from the row above, and locks the basic checkbox for fact items.
         string field = null;
         // Drag coordinates are screen based and HitTest needs client coordinates.
         System.Drawing.Point clientPoint = (sender as DataGridView).PointToClient(new System.Drawing.Point(e.X, e.Y));
         DataGridView.HitTestInfo hitTestInfo = (sender as DataGridView).HitTest(clientPoint.X, clientPoint.Y);

         // Only existing rows of column 0 take a drop, the same test DragOver uses to show the
         // Copy effect.
         if(hitTestInfo.ColumnIndex != 0 || hitTestInfo.RowIndex == -1) return;
         field = GetDragField(e.Data.GetData(DataFormats.Text)as string);
         if(field == null) return;

         // mRow and the flag must be set before the cell value is written below, because that
         // write raises CellValueChanged, which reads both.
         mRow = hitTestInfo.RowIndex;
         isDragedDroped = true;

         // A drop on the bottom placeholder row first adds a real row; Rows.Add inserts it above
         // the placeholder, so the same index now points at the added row.
         if((sender as DataGridView).Rows[hitTestInfo.RowIndex].IsNewRow)
         {
            (sender as DataGridView).Rows.Add();
         }
         // When a row below the first has neither start nor stop, it takes start, stop, basic flag
         // and sort order from the row above. For example, dropping on row 2 when row 1 spans "5"
         // to "8" gives row 2 the same "5" to "8".
         if(mRow > 0 && mRepeaterTable.Rows[mRow].Cells[2].Value == null && mRepeaterTable.Rows[mRow].Cells[3].Value == null)
         {
            mRepeaterTable.Rows[mRow].Cells[2].Value = mRepeaterTable.Rows[mRow-1].Cells[2].Value;
            mRepeaterTable.Rows[mRow].Cells[3].Value = mRepeaterTable.Rows[mRow-1].Cells[3].Value;
            mRepeaterTable.Rows[mRow].Cells[4].Value = mRepeaterTable.Rows[mRow-1].Cells[4].Value;
            mRepeaterTable.Rows[mRow].Cells[5].Value = mRepeaterTable.Rows[mRow-1].Cells[5].Value;
         }
         (sender as DataGridView).Rows[hitTestInfo.RowIndex].Cells[hitTestInfo.ColumnIndex].Value = field;

         // Fact items can't be basic repeaters, so their checkbox is cleared and locked; other
         // items get it unlocked with the value it already had.
         if(BrSystemTemplate.Instance.GetMetaDataItem(field) is FactItem)
         {
            mRepeaterTable.Rows[mRow].Cells[4].Value = false;
            mRepeaterTable.Rows[mRow].Cells[4].ReadOnly = true;
         }
         else
         {
            mRepeaterTable.Rows[mRow].Cells[4].ReadOnly = false;
         }
         // Rows whose field cell is null are counted, the placeholder row included. Exactly one
         // means every other row has a field, so reordering is enabled; this method never disables
         // it.
         int emptyCellCount = 0; 
         foreach(DataGridViewRow row in mRepeaterTable.Rows)
         {
            if(row.Cells[0].Value == null)
            {
               emptyCellCount ++; 
            }
         }
         if(emptyCellCount == 1)
         {
            changeOrderToolStripMenuItem.Enabled = true;
         }
      }

      /// <summary>
      /// 
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void mRepeaterTable_DragOver(object sender, DragEventArgs e)
      {
         // The flag is cleared on each drag-over, so only a completed drop leaves it set.
         isDragedDroped = false;
         // The mouse locations are relative to the screen, so they must be
         // converted to client coordinates.
         System.Drawing.Point clientPoint = (sender as DataGridView).PointToClient(new System.Drawing.Point(e.X, e.Y));

         // Get the row and column index of the cell at the given point
         DataGridView.HitTestInfo hitTest = (sender as DataGridView).HitTest(clientPoint.X, clientPoint.Y);
         if(hitTest.ColumnIndex != 0 || hitTest.RowIndex == -1)
         {
            e.Effect = DragDropEffects.None;
            return;
         }

         // Text that GetDragField rejects gets no drop effect, which keeps DragDrop from firing
         // for it.
         if(GetDragField(e.Data.GetData(DataFormats.Text)as string) == null)
         {
            e.Effect = DragDropEffects.None;
            return;
         }

         e.Effect = DragDropEffects.Copy;
      } 
      #endregion

      #region Miscellaneous functions
      /// <summary>
      /// 
      /// </summary>
      public void Clear()
      {
         // Returns the control to its unbound state; with mDesignRow null, the following SaveGui
         // calls do nothing.
         mDesignRow = null;
         mRepeaterTable.Enabled = false;
         isDragedDroped = false;

         mRepeaterTable.Rows.Clear();
      }

      /// <summary>
      /// 
      /// </summary>
      /// <param name="item"></param>
      private void SetSelectedItem(MetaDataItem item)
      {
         // The check is true only while the picker opened in CellContentClick is still held in
         // mDialog.
         if(mDialog != null)
         {
            // Writing column 0 raises CellValueChanged, which updates the structure panel for the
            // new item.
            mRepeaterTable.Rows[mRow].Cells[0].Value = item.Id;

            // Same fact item rule as DragDrop: fact items get an unchecked and locked basic
            // checkbox.
            if(item is FactItem)
            {
               mRepeaterTable.Rows[mRow].Cells[4].Value = false;
               mRepeaterTable.Rows[mRow].Cells[4].ReadOnly = true;
            }
            else
            {
               mRepeaterTable.Rows[mRow].Cells[4].ReadOnly = false; 
            }
            mDialog.Hide();
         }
         // Saves at once, so the picked field reaches the repeater without waiting for the grid to
         // lose focus.
         if(mDesignRow != null)
         {
            SaveGui(false);
         }
      }

      /// <summary>
      /// 
      /// </summary>
      /// <param name="row"></param>
      /// <returns></returns>
      private bool IsRowEmpty(DataGridViewRow row)
      {
         // A row is empty when its field, start and stop cells are all null or zero-length text;
         // the checkbox and sort cells are not looked at, so a row blanked by RemoveFirstDuplicate
         // (empty strings, false, Asc) counts as empty.
         object cellValue = row.Cells[0].Value;
         if(cellValue != null && cellValue.ToString().Length > 0) return false;

         //check row bounderies
         cellValue = row.Cells[2].Value;
         if(cellValue != null && cellValue.ToString().Length > 0) return false;
         cellValue = row.Cells[3].Value;
         if(cellValue != null && cellValue.ToString().Length > 0) return false;
         return true;
      }

      /// <summary>
      /// Returns the repeater position of a grid row, skipping the rows SaveGui skips.
      /// </summary>
      private int GetRepeaterIndex(int gridRow)
      {
         // Counts the rows above gridRow that SaveGui would keep, which gives the row's position
         // in mDesignRow.Repeaters after a save. For example, with row 0 empty and rows 1 and 2
         // filled, grid row 2 maps to repeater 1.
         int index = 0;
         for(int i = 0; i < gridRow; i++)
         {
            DataGridViewRow row = mRepeaterTable.Rows[i];
            // Same skip rule as SaveGui: an empty row is skipped unless InsertRowInMiddle tagged
            // it "<new_row>", and a tagged row keeps its place even while empty.
            if(((string)row.Tag != "<new_row>" || row.Tag == null) && IsRowEmpty(row)) continue;
            index++;
         }
         return index;
      }
      #endregion

      #region Events

      #region RepeaterTable_CellContentClick
      /// <summary>
      /// 
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void mRepeaterTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
      {
         // Dispatches clicks on button and checkbox content by column: 1 opens the field picker, 4
         // handles the basic repeater checkbox and 6 opens the advanced settings; header clicks
         // give row -1 and are ignored.
         mRow = e.RowIndex;
         if(mRow != -1)
         {
            if(e.ColumnIndex == 1)
            {
               if(mDialog == null)
               {
                  mDialog = new SelectFieldDialog();
               }
               // Puts the picker at this control's Location converted to screen coordinates, with
               // no tree node preselected.
               mDialog.Location = this.PointToScreen(this.Location);
               mDialog.GetTreeView().SelectedNode = null;
               if(mDialog.ShowDialog(this) == DialogResult.OK)
               {
                  // SetSelectedItem runs while mDialog is still set, which its own null check
                  // relies on.
                  SetSelectedItem(mDialog.SelectedItem.MetaItem);
               }
               mDialog = null;
               return;
            }
            else if(e.ColumnIndex == 4) // Basic Repeater selected.
            {
               // CurrentCell is used here as the clicked checkbox; cells locked for fact items are
               // ignored.
               if(!mRepeaterTable.CurrentCell.ReadOnly)
               {
                  bool chkBoxChecked = false;
                  MetaDataItem metaItem = null;

                  if(mRepeaterTable.CurrentCell.Value != null)
                  {
                     // A checkbox that has never held a value ends the handling here, as does a
                     // row with no field.
                     chkBoxChecked = (bool)mRepeaterTable.CurrentCell.Value;
                  }
                  else
                  {
                     return;
                  }

                  if((mRepeaterTable.Rows[mRow].Cells[0].Value) != null)
                  {
                     metaItem = BrSystemTemplate.Instance.GetMetaDataItem(mRepeaterTable.Rows[mRow].Cells[0].Value.ToString());
                  }
                  else
                  {
                     return;
                  }

                  /* If basic repeater not allowed for the given directive do not show the 
                  "Form/Section Template Basic Repeater" checkbox.  chkBoxChecked should be false */
                  if(!mDesignRow.BasicRepeaterAllowed)
                  {
                     /* if the user has not checked the check box before and basic repeaters aren't
                     allowed display the error message. */
                     if(!chkBoxChecked)
                     {
                        MessageBox.Show(Properties.Resources.MSGBASICREPEATERNOTALLOWED, ReportController.ApplicationName,
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                     }

                     mRepeaterTable.Rows[mRow].Cells[4].Value = false;
                     return;
                  }

                  /* Currently basic repeaters allows for only Basic Repeaters in single level repeaters (FormTemplate),
                  that is there can be only one Basic Repeater in a Form/Section Template */
                  if(metaItem != null)
                  {
                     // A structure field, or a design row that already uses structure repeaters,
                     // forces the box back off with no save and no event.
                     if(metaItem.IsStructureItem() || mDesignRow.IsStructureRepeaterUsed)
                     {
                        // structure repeaters are only for list repeaters and structure repeaters 
                        mRepeaterTable.Rows[mRow].Cells[4].Value = false;
                        return;
                     }
                  }

                  /* The check box 'Form/Section Template Basic Repeater' in RepeaterPage is set only from RFD. */
                  SaveGui(false);
                  // SaveGui above has already stored the checkbox in the repeater's BasicData
                  // before subscribers receive the design row's BasicRepeaterDesignRow value.
                  OnBasicRepeaterClicked(mDesignRow.BasicRepeaterDesignRow);
                  return;
               }
            }
            else if(e.ColumnIndex == 6)
            {
               // The save makes the repeater list match the grid, so GetRepeaterIndex can map this
               // row to its repeater; empty rows and rows past the list end get no dialog.
               SaveGui(false);

               IDesignSectionRepeater rep = null;
               int repIndex = GetRepeaterIndex(mRow);
               if(repIndex < mDesignRow.Repeaters.Count && !IsRowEmpty(mRepeaterTable.Rows[mRow]))
                  rep = mDesignRow.Repeaters[repIndex];

               if(rep != null && rep.Item != null)
               {
                  // When the check is false, the plain dialog is shown; when it is true, the
                  // dialog is built with the selected id and the fact maps found in the design
                  // row.
                  if(!ValidateVirtualDimensionRepeater())
                  {
                     AdvancedRepeater advRepeater = new AdvancedRepeater(rep);
                     if(advRepeater.ShowDialog(this) == DialogResult.OK)
                     {
                        // On OK the empty value text and the insert flag are copied back; turning
                        // the flag on also turns it on for every deeper repeater.
                        rep.DefaultRepeaterValue = advRepeater.EmptyValueText;
                        rep.WbInsertNewValue = advRepeater.EnableWbInsertNewValue;
                        if(advRepeater.EnableWbInsertNewValue)
                        {
                           EnableLowLevelRepeatersForWb(rep);
                        }
                        // The button cell is bold and carries a tooltip while the repeater has
                        // advanced settings, and is reset to the default style otherwise.
                        if(rep.AdvancedSettingsAvailable)
                        {
                           SetCellStyleForAdvancedRepeaterSettings(mRow, false);
                        }
                        else
                        {
                           SetCellStyleForAdvancedRepeaterSettings(mRow, true);
                        }
                     }
                  }
                  else
                  {
                     AdvancedRepeater advRepeater = new AdvancedRepeater(selectedMetaDataItemId, rep, usedFactMapsPerDesignRow);
                     // Y is set to minus half the dialog height, so the dialog's vertical middle
                     // lines up with the top of this control's client area.
                     Point location = this.Location;
                     location.Y = -(advRepeater.Height / 2);
                     advRepeater.Location = this.PointToScreen(location);
                     if(advRepeater.ShowDialog(this) == DialogResult.OK)
                     {
                        rep.DefaultRepeaterValue = advRepeater.EmptyValueText;
                        rep.WbInsertNewValue = advRepeater.EnableWbInsertNewValue;

                        // The first criterion stored for this item is dropped, and one is added
                        // back from rep.VirtualRepeaters only if advanced settings remain.
                        VirtualCritera critera = mDesignRow.VirtualCriteraList.Find(item => item.MetaItem == rep.Item);
                        mDesignRow.VirtualCriteraList.Remove(critera);

                        if(advRepeater.EnableWbInsertNewValue)
                        {
                           EnableLowLevelRepeatersForWb(rep);
                        }

                        if(rep.AdvancedSettingsAvailable)
                        {
                           mDesignRow.VirtualCriteraList.Add(new VirtualCritera(rep.Item, rep.VirtualRepeaters));
                           SetCellStyleForAdvancedRepeaterSettings(mRow, false);
                        }
                        else
                        {
                           SetCellStyleForAdvancedRepeaterSettings(mRow, true);
                        }
                     }
                  }
               }
            }
         }
      } 
      #endregion

      #region SetRepeaters
      /// <summary>
      /// 
      /// </summary>
      /// <param name="designRow"></param>
      /// <param name="designType"></param>
      public void SetRepeaters(IDesignRow designRow, DesignType designType)
      {
         // Appends one new repeater for each pair that ReportController supplies, then loads the
         // grid from the design row and blanks row 0 when its bounds equal those of row 1.
         mDesignRow = designRow;

         Dictionary<int, int> validRepeatersDetails = new Dictionary<int, int>();
         ReportController.AddToValidRepeaterRow(designRow, designType, ref validRepeatersDetails);

         foreach(KeyValuePair<int, int> pair in validRepeatersDetails)
         {
            // Key and value of each pair go unchanged into the constructor arguments of the new
            // repeater.
            IDesignSectionRepeater repeater = CoreUtil.CreateSerializableObject(typeof(IDesignSectionRepeater), new DesignSectionRepeaterConstructorArgs(pair.Key, pair.Value)) as IDesignSectionRepeater;
            mDesignRow.Repeaters.Add(repeater);
         }

         this.SetDesignRow(designRow);

         // Check repeater duplicate
         if(designType == DesignType.DesignRows)
         {
            // Row designs compare bounds as integers and column designs as text. Convert.ToInt32
            // turns a null cell into 0 and Convert.ToString turns it into an empty string, so two
            // rows with no bounds also count as equal.
            if( System.Convert.ToInt32(mRepeaterTable.Rows[0].Cells[2].Value) ==  System.Convert.ToInt32(mRepeaterTable.Rows[1].Cells[2].Value) && 
               System.Convert.ToInt32(mRepeaterTable.Rows[0].Cells[3].Value) ==  System.Convert.ToInt32(mRepeaterTable.Rows[1].Cells[3].Value))
            {
               RemoveFirstDuplicate();
            }
         }
         else
         {
            if(System.Convert.ToString(mRepeaterTable.Rows[0].Cells[2].Value) ==  System.Convert.ToString(mRepeaterTable.Rows[1].Cells[2].Value) && 
               System.Convert.ToString(mRepeaterTable.Rows[0].Cells[3].Value) ==  System.Convert.ToString(mRepeaterTable.Rows[1].Cells[3].Value))
            {
               RemoveFirstDuplicate();
            }
         }
      }

      /// <summary>
      /// The first repeater is always a duplicate for some reason, so delete it
      /// </summary>
      private void RemoveFirstDuplicate()
      {
         // Blanks row 0 so that IsRowEmpty is true for it. The save with repeaterDeleted set then
         // shifts the later rows down one repeater, trims the surplus and lets moved repeaters
         // take over settings; the parent reorders its design rows afterwards.
         mRepeaterTable.Rows[0].Cells[0].Value = "";
         mRepeaterTable.Rows[0].Cells[2].Value = "";
         mRepeaterTable.Rows[0].Cells[3].Value = "";
         mRepeaterTable.Rows[0].Cells[4].Value = false;
         mRepeaterTable.Rows[0].Cells[5].Value = Weltador.Application.ExcelReporter.Properties.Resources.MSGREPEATERSORTODERASC;

         SaveGui(true);
         mDesignRow.Parent.OrderDesignRows();
      }

      /// <summary>
      /// 
      /// </summary>
      /// <param name="designRow"></param>
      public void SetDesignRow(IDesignRow designRow)
      {
         // Rebuilds the grid with one row per repeater, in list order; a null design row leaves
         // the grid empty and disabled.
         mDesignRow = designRow;
         isDragedDroped = false;
         mRepeaterTable.Rows.Clear();

         if(designRow == null)
         {
            mRepeaterTable.Enabled = false;
            isDragedDroped = false;
            mRepeaterTable.Rows.Clear();
            return;
         }

         mRepeaterTable.EndEdit();
         int i = 0;
         foreach(IDesignSectionRepeater repeater in mDesignRow.Repeaters)
         {
            // Rows were cleared above, so the row just added is always at index i.
            mRepeaterTable.Rows.Add(1);
            // Marks the advanced button of repeaters that already have advanced settings.
            if(repeater.AdvancedSettingsAvailable)
            {
               SetCellStyleForAdvancedRepeaterSettings(i, false);
            }
            mRepeaterTable.Rows[i].Cells[0].Value = repeater.FieldName;
            // -1 means no bound set, and the cell stays empty; column designs show
            // FormulaUtil.ToColumnName of the line, while row designs show the number itself.
            if(repeater.FirstLine != -1)
            {
               if(mDesignRow.DesignType == DesignType.DesignColumns)
               {
                  mRepeaterTable.Rows[i].Cells[2].Value = FormulaUtil.ToColumnName(repeater.FirstLine);
               }
               else
               {
                  mRepeaterTable.Rows[i].Cells[2].Value = repeater.FirstLine;
               }

            }
            if(repeater.LastLine != -1)
            {
               if(mDesignRow.DesignType == DesignType.DesignColumns)
               {
                  mRepeaterTable.Rows[i].Cells[3].Value = FormulaUtil.ToColumnName(repeater.LastLine);
               }
               else
               { 
                  mRepeaterTable.Rows[i].Cells[3].Value = repeater.LastLine;
               }
            }
            // Fact items keep a null checkbox value, which SaveGui stores as BasicData false.
            if(BrSystemTemplate.Instance.GetMetaDataItem(repeater.FieldName) is FactItem)
            {
               mRepeaterTable.Rows[i].Cells[4].ReadOnly = true;
            }
            else
            {
               mRepeaterTable.Rows[i].Cells[4].ReadOnly = false;
               mRepeaterTable.Rows[i].Cells[4].Value = repeater.BasicData;
            }
            // Any sort order other than Asc is shown as the descending string.
            if(repeater.SortOrder == SortOrder.Asc)
            {
               mRepeaterTable.Rows[i].Cells[5].Value =  Weltador.Application.ExcelReporter.Properties.Resources.MSGREPEATERSORTODERASC;
            }
            else
            {
               mRepeaterTable.Rows[i].Cells[5].Value = Weltador.Application.ExcelReporter.Properties.Resources.MSGREPEATERSORTODERDSC;
            }
            i++;
         }
         mRepeaterTable.Enabled = true;
         changeOrderToolStripMenuItem.Enabled = i > 0;
      }
      #endregion

      #region mRepeaterTable_Validating
      /// <summary>
      /// 
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void mRepeaterTable_Validating(object sender, CancelEventArgs e)
      {
         // Leaving the grid saves it, so edits reach the model without an explicit save.
         if(mDesignRow != null)
         {
            SaveGui(false);
         }
      }
      #endregion

      #region ParseRowCol
      /// <summary>
      /// 
      /// </summary>
      /// <param name="value"></param>
      /// <param name="rowNo"></param>
      /// <param name="location"></param>
      /// <returns></returns>
      private bool ParseRowCol(object value, ref int rowNo, Location location)
      {         
         // Turns a start or stop cell into a line number through ReportController. A null cell
         // reports the "required" error for the design's orientation and sets rowNo to -1; a parse
         // failure reports the illegal name error. Errors go to ErrorManager with the given
         // location rather than stopping the save.
         if(value == null)
         {
            ErrorMessage em;
            if(mDesignRow.DesignType == DesignType.DesignColumns)
            {
               em = new ErrorMessage(Weltador.Application.ExcelReporter.Properties.Resources.MSGREPEATERCOLUMNREQUIRD, this, location, false);
            }
            else
            {
               em = new ErrorMessage(Weltador.Application.ExcelReporter.Properties.Resources.MSGREPEATERROWREQUIRD, this, location, false);
            }
            ErrorManager.ReportError(em);
            rowNo = -1;
            return false;
         }

         string name = value.ToString();
         string msg = null;
         // Only row and column designs are parsed; any other type reaches the report below with a
         // null message.
         switch(mDesignRow.DesignType)
         {
            case DesignType.DesignRows:
               if(ReportController.ParseRowName(name, ref rowNo))
               {
                  return true;
               }
               else
               {
                  msg = Weltador.Application.ExcelReporter.Properties.Resources.MSGREPEATERILLEGALROWNAME;
               }
               break;
            case DesignType.DesignColumns:
               if(ReportController.ParseColumnName(name, ref rowNo))
               {
                  return true;
               }
               else
               {
                  msg = Weltador.Application.ExcelReporter.Properties.Resources.MSGREPEATERILLEGALCOLUMNNAME;
               }
               break;
         }
         // The message is followed by the rejected text in quotes, for example msg + " 'ZZ9'".
         ErrorMessage errorMessage = new ErrorMessage( msg + " '" + name + "'",  this, location, false);
         ErrorManager.ReportError(errorMessage);
         return false;
      } 
      #endregion

      #region SaveGui
      /// <summary>
      /// 
      /// </summary>
      /// <param name="repeaterDeleted"></param>
      public void SaveGui(bool repeaterDeleted)
      {
         // Writes the grid into mDesignRow.Repeaters by position. Nothing is written without a
         // design row or once structure repeaters were added automatically. Each kept row j
         // updates repeaters[j], or a new repeater when the grid has more kept rows than the list;
         // leftover repeaters are removed at the end.
         if(mDesignRow == null) return;
         if (mDesignRow.AutoStructureRepeatersAdded)
            return;
         int j = 0;
         int rowIndex = 0;
         int start = -1;
         int stop = -1;
         List<IDesignSectionRepeater> repeaters = mDesignRow.Repeaters;
         IDesignSectionRepeater repeater;
         string previousFieldName = null;

         // Commits a cell still being edited, so the values read below are current.
         mRepeaterTable.EndEdit();
         foreach(DataGridViewRow row in mRepeaterTable.Rows)
         {
            // Empty rows are skipped unless InsertRowInMiddle tagged them, so a skipped row
            // consumes no repeater.
            if(((string)row.Tag != "<new_row>" || row.Tag == null) && IsRowEmpty(row)) continue;

            if(j < repeaters.Count)
            {
               repeater = repeaters[j];
            }
            else
            {
               repeater = CoreUtil.CreateSerializableObject(typeof(IDesignSectionRepeater), null) as IDesignSectionRepeater;
               repeaters.Add(repeater);
            }

            j++;

            // The old field id is kept before the field is overwritten; if this repeater has no
            // field, previousFieldName keeps the id from an earlier row.
            if (repeater.Field != null)
            {
               previousFieldName = repeater.Field.Id;
               repeater.PreviousFieldName = previousFieldName;
            }
            object fieldCellValue = row.Cells[0].Value;
            string field;
            // A null field cell clears Field only; the structure settings are not touched in that
            // case.
            if(fieldCellValue == null)
            {
               repeater.Field = null;
               field = "";
            }
            else
            {
               field = fieldCellValue.ToString();
               SetRepeaterStructureItem(ref repeater, ref field);
            }
            // rowIndex counts saved rows and becomes the row index in error locations.
            DefineRepeaterStartAndStop(ref rowIndex, ref repeater, ref field, row, ref start, ref stop);

            // Must run before FirstLine and LastLine are assigned below, because it compares the
            // repeater's old bounds with the newly parsed ones.
            if (repeater.DesignRow != null && repeater.Field != null)
            {
               CopyDeletedRepeaterDetails(repeaterDeleted, ref start, ref stop, ref repeater, previousFieldName);
            }

            repeater.FirstLine = start;
            repeater.LastLine = stop;

            // A checkbox that has no value is stored as false.
            if(row.Cells[4] != null && row.Cells[4].Value != null)
            {
               repeater.BasicData = (bool)row.Cells[4].Value;
            }
            else
            {
               repeater.BasicData = false;
            }

            // A null sort cell or the localized Asc text gives Asc; any other text gives Desc.
            fieldCellValue = row.Cells[5].Value;
            if(fieldCellValue == null)
            {
               repeater.SortOrder = SortOrder.Asc;
            }
            else if(fieldCellValue.ToString().Equals(Weltador.Application.ExcelReporter.Properties.Resources.MSGREPEATERSORTODERASC))
            {
               repeater.SortOrder = SortOrder.Asc;
            }
            else
            {
               repeater.SortOrder = SortOrder.Desc;
            }
            rowIndex++;
         }

         // Removes repeaters with no kept row; for example, 4 repeaters and 3 kept rows give
         // RemoveRange(3, 1).
         if(j < repeaters.Count)
         {
            repeaters.RemoveRange(j, repeaters.Count - j);
         }

         // The structure panel follows the saved state, and the parent is recalculated only after
         // the list is final.
         ShowHideStructurePanel(mDesignRow.IsStructureRepeaterUsed, mDesignRow.DynamicStructureRepeatersUsed);
         mDesignRow.Parent.Calc();
      }

      /// <summary>
      /// Resolves the field id and keeps the structure item in step with it. A structure dimension
      /// gets the NodeId structure item of its parent; any other field, or an unknown id, clears
      /// the structure item and its details.
      /// </summary>
      private void SetRepeaterStructureItem(ref IDesignSectionRepeater repeater, ref string field)
      {
         MetaDataItem metaDataItem = BrSystemTemplate.Instance.GetMetaDataItem(field);
         repeater.Field = metaDataItem;
         if(metaDataItem != null && metaDataItem is DimensionItem && metaDataItem.IsStructureItem())
         {
            string metaDataItemParentId = metaDataItem.Parent.Id;
            MetaDataItem metaDataItemStructure = BrSystemTemplate.Instance.GetStructureTypeItem(metaDataItemParentId, StructureItemType.NodeId);
            if(repeater.StructureItem == null)
            {
               repeater.StructureItem = metaDataItemStructure;
            }
            else
            {
               // The same structure keeps its configured details; only a change of structure
               // resets them.
               if(repeater.StructureItem.Id != metaDataItemStructure.Id)
               {
                  repeater.StructureItem = metaDataItemStructure;
                  ClearRepeaterStructureDetails(repeater);
               }
            }
         }
         else
         {
            repeater.StructureItem = null;
            ClearRepeaterStructureDetails(repeater);
         }
      }

      /// <summary>
      /// Builds the error location for this row: the design row type, the count of kept rows as row
      /// index, and column 2 for start or 3 for stop.
      /// </summary>
      private void DefineRepeaterStartAndStop(ref int rowIndex, ref IDesignSectionRepeater repeater, ref string field, DataGridViewRow row, ref int start, ref int stop)
      {
         Location loc = new Location();
         loc.Type = LocationType.DesignRow;
         loc.RowIndex = rowIndex;
         loc.ColIndex = 0;
         loc.DataItemId = repeater.FieldName;
         loc.Repeater = repeater.Id;

         loc.ColIndex = 2;
         ParseRowCol(row.Cells[2].Value, ref start, loc);
         loc.ColIndex = 3;
         ParseRowCol(row.Cells[3].Value, ref stop, loc);
      }

      /// <summary>
      /// Runs only after a deletion, when the repeater's stored bounds or field differ from the new
      /// ones because it moved to another grid row. It then copies structure, default value, insert
      /// flag and virtual repeaters from each repeater in the design row whose stored bounds equal
      /// the new ones, and the last match wins.
      /// </summary>
      private void CopyDeletedRepeaterDetails(bool repeaterDeleted, ref int start, ref int stop, ref IDesignSectionRepeater repeater, string previousFieldName)
      {
         
         if (repeaterDeleted)
         {
            if(repeater.FirstLine != start || 
               repeater.LastLine  != stop ||
               repeater.Field.Id   != previousFieldName ) 
               {
                  foreach (IDesignSectionRepeater deletedRepeater in repeater.DesignRow.Repeaters)
                  {
                     if (deletedRepeater.FirstLine == start && deletedRepeater.LastLine == stop)
                     {
                        repeater.StructureItem = deletedRepeater.StructureItem;
                        repeater.StructureValue = deletedRepeater.StructureValue;
                        repeater.NodeCriteria = deletedRepeater.NodeCriteria;
                        repeater.NodeLevelValue = deletedRepeater.NodeLevelValue;
                        repeater.DefaultRepeaterValue = deletedRepeater.DefaultRepeaterValue;
                        repeater.StructureParentItems = deletedRepeater.StructureParentItems;
                        repeater.StructureRequestIdentity = deletedRepeater.StructureRequestIdentity;
                        repeater.StructureFilterMethod = deletedRepeater.StructureFilterMethod;
                        repeater.ConsiderOnlyTheNode = deletedRepeater.ConsiderOnlyTheNode;
                        repeater.StructLeafFilterMethod = deletedRepeater.StructLeafFilterMethod;
                        repeater.WbInsertNewValue = deletedRepeater.WbInsertNewValue;

                        // Filter nodes are added to the repeater's existing set, not swapped for
                        // it.
                        foreach (string selectedNode in deletedRepeater.SelectedFilterNodes)
                        {
                           repeater.SelectedFilterNodes.Add(selectedNode);
                        }

                        // The virtual repeaters go into a new dictionary, and the criterion stored
                        // under the previous field id is dropped.
                        repeater.VirtualRepeaters = new Dictionary<string, MetaDataItem>(deletedRepeater.VirtualRepeaters);
                        VirtualCritera critera = repeater.DesignRow.VirtualCriteraList.Find(item => item.MetaItem.Id == previousFieldName);
                        repeater.DesignRow.VirtualCriteraList.Remove(critera);
                     }
                  }
               }
         }
      }

      /// <summary>
      /// Resets only the structure node settings to their defaults; StructureItem,
      /// DefaultRepeaterValue, WbInsertNewValue and VirtualRepeaters stay as they are.
      /// </summary>
      private void ClearRepeaterStructureDetails(IDesignSectionRepeater repeater)
      {
         repeater.StructureValue = null;
         repeater.NodeCriteria = StructureRepeaterCriteria.AnyVersion;
         repeater.NodeLevelValue = null;
         repeater.StructureParentItems.Clear();
         repeater.StructureRequestIdentity = -1;
         repeater.SelectedFilterNodes.Clear();
         repeater.StructureFilterMethod = StructRepeaterFilterMethod.Na;
      }

      #endregion

      #region SetFocus
      /// <summary>
      /// 
      /// </summary>
      /// <param name="loc"></param>
      public void SetFocus(Location loc)
      {
         // Moves the current cell to the location's row and to the column mapped from its detail;
         // if setting it throws, for instance for an index out of range, the top-left cell is
         // used. It then updates the structure panel.
         if(loc.RowNo != -1)
         {
            try
            {
               if(loc.LocationTypeDetail != LocationTypeDetail.NotDefined)
               {
                  mRepeaterTable.CurrentCell = mRepeaterTable[GetColIndex(loc.LocationTypeDetail), loc.RowNo];
               }
               else
               {
                  mRepeaterTable.CurrentCell = mRepeaterTable[0, loc.RowNo];
               }
            }
            catch
            {
               mRepeaterTable.CurrentCell = mRepeaterTable[0, 0];
            }
         }

         if(mDesignRow == null)
         {
            ShowHideStructurePanel(false, false);
            return;
         }

         ShowHideStructurePanel(mDesignRow.IsStructureRepeaterUsed, mDesignRow.DynamicStructureRepeatersUsed);
      }

      /// <summary>
      /// Maps an error location detail to a grid column; details not listed here map to column 0.
      /// </summary>
      private int GetColIndex(LocationTypeDetail typeDetail)
      {
         switch(typeDetail)
         {
            case LocationTypeDetail.DataItemId:
               return 4;
            case LocationTypeDetail.RepeaterId:
               return 0;
            case LocationTypeDetail.RepeaterStart:
               return 2;
            case LocationTypeDetail.RepeaterStop:
               return 3;
            case LocationTypeDetail.SortOrder:
               return 6;
            default:
               return 0;
         }
      }
      #endregion

      #region ValidateForms

      /// <summary>
      /// 
      /// </summary>
      /// <returns></returns>
      public bool ValidateForms()
      {
         // Saving reports any bound errors through ErrorManager; the method itself always returns
         // true.
         if(mDesignRow != null)
         {
            SaveGui(false);	// Save all shomehow Validates.
         }
         return true;
      }
      #endregion // end ValidateForms

      #region  mRepeater_SelectionChanged
      private void mRepeaterTable_SelectionChanged(object sender, EventArgs e)
      {
         // Forwards the number of fully selected rows on each selection change.
         OnRepeaterRowsSelected(mRepeaterTable.SelectedRows.Count);
      }
      #endregion

      #region Event Triggers

      #region BasicRepeaterClick
      /// <summary>
      /// Raised after a basic checkbox click that passed every check, carrying the design row's
      /// BasicRepeaterDesignRow value.
      /// </summary>
      public delegate void BasicRepeaterClickHandler(bool basicRepeater);
      public event BasicRepeaterClickHandler BasicRepeaterClicked;

      private void OnBasicRepeaterClicked(bool basicRepeater)
      {
         if (BasicRepeaterClicked != null)
         {
            BasicRepeaterClicked(basicRepeater);
         }
      }
      #endregion

      /// <summary>
      /// Raised with the selected row count each time the grid selection changes.
      /// </summary>
      public event RepeaterRowsSelectHandler RepeaterRowsSelected;
      #region RepeaterTable_SelectionChanged

      /// <summary>
      /// 
      /// </summary>
      /// <param name="count"></param>
      public delegate void RepeaterRowsSelectHandler(int count);

      private void OnRepeaterRowsSelected(int count)
      {
         if(RepeaterRowsSelected != null)
         {
            RepeaterRowsSelected(count);
         }
      }
      #endregion
      #endregion

      #region Structure Information
      /// <summary>
      /// 
      /// </summary>
      /// <param name="designRowIn"></param>
      private void AddStructureInfo(IDesignRow designRowIn)
      {
         // Copies five structure fields from the dialog's repeaters into mDesignRow's repeaters by
         // position, so the dialog's row must not hold more repeaters than mDesignRow.
         int i = 0;
         foreach (IDesignSectionRepeater repeater in designRowIn.Repeaters)
         {
            mDesignRow.Repeaters[i].StructureItem    = repeater.StructureItem;
            mDesignRow.Repeaters[i].StructureValue   = repeater.StructureValue;
            mDesignRow.Repeaters[i].NodeCriteria     = repeater.NodeCriteria;
            mDesignRow.Repeaters[i].NodeLevelValue = repeater.NodeLevelValue;
            mDesignRow.Repeaters[i].DefaultRepeaterValue = repeater.DefaultRepeaterValue;
            i++;
         }
      }
      #endregion // End Structure Information

      #region Sort Order ToolTip
      /// <summary>
      /// Sets the field picker tooltip each time a cell in column columnIndexSel is formatted.
      /// </summary>
      private void mRepeaterTable_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
      {
         // Set the item selection tooltip
         DataGridViewCell cell = mRepeaterTable.Rows[e.RowIndex].Cells[e.ColumnIndex];
         if(e.ColumnIndex == columnIndexSel)
         {
            cell.ToolTipText = toolTipTextSelectField;
         }
      }
      #endregion

      #region mRepeaterTable_UserAddedRow
      private void mRepeaterTable_UserAddedRow(object sender, DataGridViewRowEventArgs e)
      {
         // A row the user adds starts unchecked and ascending, the same defaults used by
         // InsertRowInMiddle and RemoveFirstDuplicate.
         mRepeaterTable.CurrentRow.Cells[4].Value = false;
         mRepeaterTable.CurrentRow.Cells[5].Value =  Weltador.Application.ExcelReporter.Properties.Resources.MSGREPEATERSORTODERASC;
      }
      #endregion

      #region mRepeaterTable_KeyUp
      private void mRepeaterTable_KeyUp(object sender, KeyEventArgs e)
      {
         // Delete on the placeholder row only resets its cells to those defaults; other selected
         // rows go through the grid's own deletion and UserDeletedRow.
         if(e.KeyCode == Keys.Delete)
         {
            foreach(DataGridViewRow row in mRepeaterTable.SelectedRows)
            {
               if(row.IsNewRow)
               {
                  row.Cells[0].Value = "";
                  row.Cells[2].Value = "";
                  row.Cells[3].Value = "";
                  row.Cells[4].Value = false;
                  row.Cells[5].Value =  Weltador.Application.ExcelReporter.Properties.Resources.MSGREPEATERSORTODERASC;
               }
            }
         }
      }
      #endregion

      #region mRepeaterTable_CellValidated
      private void mRepeaterTable_CellValidated(object sender, DataGridViewCellEventArgs e)
      {
         // Start and stop text is upper-cased, so a column design entry such as "c" is stored as
         // "C"; numbers pass through unchanged.
         if(mRepeaterTable.CurrentCell.ColumnIndex == 2 || mRepeaterTable.CurrentCell.ColumnIndex == 3)
         {
            if(mRepeaterTable.CurrentCell.Value != null)
            {
               string columnString = mRepeaterTable.CurrentCell.Value.ToString();
               SetColumnInUpperCase(ref columnString);

               mRepeaterTable.CurrentCell.Value = columnString;
            }
         }
      } 
      #endregion

      #region mRepeaterTable_CurrentCellChanged
      /// <summary>
      /// Reacts only to field changes in real rows: it updates the structure panel and, after a
      /// drop, clears the repeater's advanced settings.
      /// </summary>
      private void mRepeaterTable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
      {
         if(e.ColumnIndex == 0 && e.RowIndex >= 0)
         {
            // A cleared field hides the panel without a save.
            if(mRepeaterTable.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
            {
               ShowHideStructurePanel(false, false);
               return;
            }
            
            MetaDataItem metaDataItem = BrSystemTemplate.Instance.GetMetaDataItem(mRepeaterTable.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());

            // A structure dimension shows the panel at once, before any save sets
            // IsStructureRepeaterUsed.
            if (metaDataItem != null && metaDataItem is DimensionItem && metaDataItem.IsStructureItem())
            {
               ShowHideStructurePanel(true, mDesignRow.DynamicStructureRepeatersUsed);
            }
            else
            {
               ShowHideStructurePanel(mDesignRow.IsStructureRepeaterUsed, mDesignRow.DynamicStructureRepeatersUsed);
            }

            // After a drop the row is saved, its button style is reset, and the repeater at index
            // mRow loses its virtual repeaters, criterion, default value and insert flag.
            if (isDragedDroped)
            {
               SaveGui(false);
                SetCellStyleForAdvancedRepeaterSettings(mRow, true);
                if (mDesignRow.Repeaters.Count > mRow)
                {
                    IDesignSectionRepeater repeater = mDesignRow.Repeaters[mRow];
                    repeater.VirtualRepeaters.Clear();
                    VirtualCritera critera = mDesignRow.VirtualCriteraList.Find(metaitem => metaitem.MetaItem == repeater.Item);
                    mDesignRow.VirtualCriteraList.Remove(critera);
                    repeater.DefaultRepeaterValue = "";
                    repeater.WbInsertNewValue = false;
                }
                // Cleared so later edits of this cell keep their advanced settings.
                isDragedDroped = false;
            }
         }
         this.mRepeaterTable.Invalidate();
      }
      #endregion

      #region mRepeaterTable_UserDeletedRow
      /// <summary>
      /// Removes the repeater at the grid's current row index after the deletion, then saves with
      /// repeaterDeleted set so moved repeaters can take over settings, and reorders the parent's
      /// design rows.
      /// </summary>
      private void mRepeaterTable_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
      {
         int rowIndex = ((DataGridView)sender).CurrentRow.Index;
         mDesignRow.Repeaters.RemoveAt(rowIndex);
         SaveGui(true);
         mDesignRow.Parent.OrderDesignRows();
      }
      #endregion

      #region ValidateVirtualDimensionRepeater

      /// <summary>
      /// Reads the design sheet into a VirtualSheet and scans only the cells inside the design
      /// row's lines: rows FirstLine to LastLine for row designs, columns for column designs. For
      /// example, a row design spanning 4 to 6 scans rows 4 to 6 across all columns. Each non-empty
      /// text cell that resolves to a fact item adds its fact map once, if the template lists it in
      /// UsedFactMaps.
      /// </summary>
      private void FindUsedFactMapsInDesignRow()
      {   
         bool allowCallback = false;  

         IReportSheet reportSheet = this.mDesignRow.ReportSheet;

         // Callbacks are off while the sheet is read and then restored to the state saved in
         // allowCallback.
         ReportController.DisableAllCallbacks(ref allowCallback );
         VirtualSheet virtualDesignSheet = new VirtualSheet(reportSheet.ExcelDesignSheet, true, -1, -1, false);
         ReportController.ReenableCallbacks(allowCallback);

         if (this.mDesignRow.DesignType == DesignType.DesignRows)
         {
            for (int row = 1; row <= virtualDesignSheet.RowCount; row++)
            {
               if (row >= this.mDesignRow.FirstLine && row <= this.mDesignRow.LastLine) // Only search in the design row.
               {
                  for (int col = 1; col <= virtualDesignSheet.ColCount; col++)
                  {
                     object value = virtualDesignSheet.UsedRange[row, col];

                     if (value is string && !String.IsNullOrEmpty(value.ToString()))
                     {
                        MetaDataItem metaDataItem = this.mDesignRow.ReportSheet.GetDisplayItem(value.ToString(), 0, 0, null);

                        if (metaDataItem is FactItem)
                        {
                           // The fact item's grandparent id is the key looked up in UsedFactMaps.
                           string factMapId = metaDataItem.Parent.Parent.Id;
                           if (BrSystemTemplate.Instance.UsedFactMaps.ContainsKey(factMapId) && !usedFactMapsPerDesignRow.ContainsKey(factMapId))
                           {
                              usedFactMapsPerDesignRow.Add(factMapId, BrSystemTemplate.Instance.UsedFactMaps[factMapId]);
                           }
                        }
                     }
                  }
               }
            }
         }
         else
         {
            for (int row = 1; row <= virtualDesignSheet.RowCount; row++)
            {
               for (int col = 1; col <= virtualDesignSheet.ColCount; col++)
               {
                  if (col >= this.mDesignRow.FirstLine && col <= this.mDesignRow.LastLine) // Only search in the design row.
                  {
                     object value = virtualDesignSheet.UsedRange[row, col];

                     if (value is string && !String.IsNullOrEmpty(value.ToString()))
                     {
                        MetaDataItem metaDataItem = this.mDesignRow.ReportSheet.GetDisplayItem(value.ToString(), 0, 0, null);

                        if (metaDataItem is FactItem)
                        {
                           string factMapId = metaDataItem.Parent.Parent.Id;

                           if (BrSystemTemplate.Instance.UsedFactMaps.ContainsKey(factMapId) && !usedFactMapsPerDesignRow.ContainsKey(factMapId))
                           {
                              usedFactMapsPerDesignRow.Add(factMapId, BrSystemTemplate.Instance.UsedFactMaps[factMapId]);
                           }
                        }
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Decides which AdvancedRepeater variant opens; true selects the one built with fact maps.
      /// False comes back early when several rows are selected, the template uses exactly one fact
      /// map, the row lacks a field, start or stop, or the field is unknown.
      /// </summary>
      private bool ValidateVirtualDimensionRepeater()
      {
         usedFactMapsPerDesignRow = new Hashtable();
         selectedMetaDataItemId = string.Empty;

         // Advance repeater dialog should be shown for the first time only if fact maps are already used and if only one row is selected.
         // mRow is the active row.
         if (mRepeaterTable.SelectedRows.Count > 1 || BrSystemTemplate.Instance.UsedFactMaps.Count == 1)
         {
            return false;
         }
         if (mRepeaterTable.Rows[mRow].Cells[0].Value == null || mRepeaterTable.Rows[mRow].Cells[2].Value == null
            || mRepeaterTable.Rows[mRow].Cells[3].Value == null)
         {
            return false;
         }

         selectedMetaDataItemId = mRepeaterTable.Rows[mRow].Cells[0].Value.ToString();
         if (selectedMetaDataItemId != string.Empty)
         {
            MetaDataItem selectedMetaDataItem = BrSystemTemplate.Instance.GetMetaDataItem(selectedMetaDataItemId);
            if (selectedMetaDataItem == null)
            {
               return false;
            }

            FindUsedFactMapsInDesignRow();

            // The caller saved just before, so GetRepeaterIndex maps the active row to its
            // repeater.
            IDesignSectionRepeater currentRepeater = this.mDesignRow.Repeaters[GetRepeaterIndex(mRow)];

            // A repeater that already has virtual repeaters always gets the fact map dialog, and a
            // design row with no fact maps never does.
            if (currentRepeater.VirtualRepeaters.Count > 0)
            {
               return true;
            }
            if (usedFactMapsPerDesignRow.Count == 0)
            {
               return false;
            }
            if (selectedMetaDataItem is FactItem)
            {
               // A fact item whose own map is the only one in the design row needs no virtual
               // repeaters; otherwise the result is true only when IsFact is false.
               if (usedFactMapsPerDesignRow.Count == 1 && currentRepeater.VirtualRepeaters.Count == 0 && usedFactMapsPerDesignRow.ContainsKey(selectedMetaDataItem.Parent.Parent.Id))
               {
                  return false;
               }

               if (!((FactItem)selectedMetaDataItem).IsFact)
               {
                  return true;
               }
               else
               {
                  return false;
               }
            }
            else
            {
               // The loop stops at the first map lacking the item, so itemCount is 0 or 1. With
               // maps A and B and a dimension found only in A, B's lookup is null and the result
               // is true.
               int itemCount = 0;
               foreach (DictionaryEntry entry in usedFactMapsPerDesignRow)
               {
                  FactMap factMap = (FactMap)entry.Value;
                  if (factMap.GetItem(selectedMetaDataItemId) == null)
                  {
                     itemCount++;
                     break;
                  }
               }

               if (itemCount > 0)
               {
                  return true;
               }
               else
               {
                  return false;
               }
            }
         }
         else
         {
            return false;
         }
      }

      #endregion 

      #region SetCellStyleForAdvancedRepeaterSettings

      /// <summary>
      /// Styles the advanced button cell of the given grid row: unless reset is set, a copy of the
      /// default style in bold 11 point, centred, with the advanced tooltip. A reset gives the
      /// plain default style and an empty tooltip.
      /// </summary>
      private void SetCellStyleForAdvancedRepeaterSettings(int repeaterIndex, bool reset)
      {
         DataGridViewCellStyle cellStyle = new DataGridViewCellStyle(this.mRepeaterTable.DefaultCellStyle);
         string advCellToolTip = string.Empty;
         if (!reset)
         {
            Font boldFont = new System.Drawing.Font(this.mRepeaterTable.Font.Name, 11.0F, System.Drawing.FontStyle.Bold);
            cellStyle.Font = boldFont;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            advCellToolTip = Weltador.Application.ExcelReporter.Properties.Resources.TOOLTIPADVANCED;
         }
         this.mRepeaterTable.Rows[repeaterIndex].Cells[6].Style = cellStyle;
         this.mRepeaterTable.Rows[repeaterIndex].Cells[6].ToolTipText = advCellToolTip;
      }
      #endregion 

      #region LoadStructureInformation
      /// <summary>
      /// 
      /// </summary>
      private void LoadStructureInformation()
      {
         // Shows the structure dialog for the design row, copies its structure fields back on OK,
         // and validates the design row either way.
         if (this.structureDetailsDialog == null)
         {
            structureDetailsDialog = new StructureDetails();
         }
         Point location = this.Location;
         // The dialog is placed so its vertical middle lines up with the top of this control's
         // client area.
         location.Y = -structureDetailsDialog.Height / 2;
         structureDetailsDialog.Location = this.PointToScreen(location);
         this.structureDetailsDialog.SetDesignRow(this.mDesignRow);

         if (structureDetailsDialog.ShowDialog(this) == DialogResult.OK)
         {
            AddStructureInfo(structureDetailsDialog.DesignRow);
         }
         // Dropped so the check at the top builds a fresh dialog next time.
         structureDetailsDialog = null;
         // If structure repeater are used in this design row and it was checked that it is OK, validate it.
         // The validation method should be called regardless of the validation succeeding or not.
         Location loc = new Location();
         // The location names the design row and its sheet, so validation errors point at them.
         loc.DesignRow = mDesignRow.Id;
         loc.Sheet = mDesignRow.ReportSheet;
         mDesignRow.Validate(loc);
      }
      #endregion End LoadStructureInformation


      /// <summary>
      /// The grid takes the full height, less the panel's height while the panel is shown. Setting
      /// Checked raises CheckedChanged when the state changes, which writes the same value back to
      /// the design row.
      /// </summary>
      private void ShowHideStructurePanel(bool isVisible, bool dynamicStructuresUsed)
      {
         if (isVisible)
         {
            mRepeaterTable.Height = this.Height - panelStructure.Height;
         }
         else
         {
            mRepeaterTable.Height = this.Height;
         }

         panelStructure.Visible = isVisible;
         checkBoxDynamicStructures.Checked = dynamicStructuresUsed;
      }

      #region linkLabelStructure_LinkClicked
      private void linkLabelStructure_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         // The save first, so IsStructureRepeaterUsed reflects the current grid.
         SaveGui(false);
         if (mDesignRow.IsStructureRepeaterUsed)         
         {
            LoadStructureInformation();
         }
      } 
      #endregion

      #region insertRowInMiddleToolStripMenuItem_Click
      private void insertRowToolStripMenuItem_Click(object sender, EventArgs e)
      {
         // The new row is inserted at the first selected row's index, which pushes that row down
         // by one; no row is inserted when nothing is selected.
         SaveGui(false);  // call validate to update the reapeter's first row and last row bounderies.
         int rowToInsert = mRepeaterTable.Rows.GetFirstRow(DataGridViewElementStates.Selected);  // insert after selected row
         if(rowToInsert != -1)
            InsertRowInMiddle(rowToInsert);
      } 

      #endregion

      #region mRepeaterTable_CellMouseDown
      private void mRepeaterTable_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
      {
         // A right-click allows inserting only with exactly one row selected and more than one
         // grid row, placeholder included.
         if(e.Button == MouseButtons.Right)
         {
            if(mRepeaterTable.SelectedRows.Count == 1)
            {
               if(mRepeaterTable.Rows.Count > 1)
               {
                  this.insertRowToolStripMenuItem.Enabled = true;
               }
               else
               {
                  this.insertRowToolStripMenuItem.Enabled = false;
               }
            }
            else
            {
               this.insertRowToolStripMenuItem.Enabled = false;
            }
         }
 
      } 
      #endregion

      #region InsertRowInMiddle
      /// <summary>
      /// Insert the new row in the middle, those cells  other than Repeater Item cell will be filled with same values as of the 
      /// selected row.
      /// </summary>
      /// <param name="indexDestination"></param>
      private void InsertRowInMiddle(int indexDestination)
      {
         // Fills the new row with the start and stop of the row it pushed down and with the
         // default checkbox and sort. It is tagged "<new_row>" so SaveGui and GetRepeaterIndex
         // keep it while empty, selected, and matched by a blank repeater inserted at the same
         // index in the list.
         mRepeaterTable.Rows.Insert(indexDestination, 1);         
         DataGridViewRow currentRow = mRepeaterTable.Rows[indexDestination];
         DataGridViewRow selectedRow = mRepeaterTable.Rows[indexDestination + 1];
         currentRow.Cells[2].Value = selectedRow.Cells[2].Value;
         currentRow.Cells[3].Value = selectedRow.Cells[3].Value; 
         // If repeater item is empty the change order should not be enabled. But if we check only the 
         // new line Repeater item we wont able to it becasue that will be copied from selected line.
         if(currentRow.Cells[0].Value == null)
         {
            changeOrderToolStripMenuItem.Enabled = false;
         }
         mRepeaterTable.Rows[indexDestination].Cells[4].Value = false;
         mRepeaterTable.Rows[indexDestination].Cells[5].Value =  Weltador.Application.ExcelReporter.Properties.Resources.MSGREPEATERSORTODERASC;
         mRepeaterTable.Rows[indexDestination].Tag = "<new_row>" ;
         mRepeaterTable.ClearSelection();
         mRepeaterTable.Rows[indexDestination].Selected = true;         
         mRepeaterTable.CurrentCell = mRepeaterTable[0,indexDestination];
         IDesignSectionRepeater repeater = CoreUtil.CreateSerializableObject(typeof(IDesignSectionRepeater), null) as IDesignSectionRepeater;
         mDesignRow.Repeaters.Insert(indexDestination, repeater);
      } 
      #endregion

      #region changeOrderToolStripMenuItem
      /// <summary>
      /// Turns on WbInsertNewValue for each repeater in the design row with a higher Level that
      /// lacks it, and marks grid row Level - 1. Levels start at 1, so levels 3 and 4 below a level
      /// 2 repeater mark rows 2 and 3.
      /// </summary>
      private void EnableLowLevelRepeatersForWb(IDesignSectionRepeater repeater)
      {
         foreach (IDesignSectionRepeater lowRepeater in repeater.DesignRow.Repeaters)
         {
            if (lowRepeater.Level > repeater.Level && !lowRepeater.WbInsertNewValue)
            {
               lowRepeater.WbInsertNewValue = true;
               SetCellStyleForAdvancedRepeaterSettings(lowRepeater.Level - 1, false);
            }
         }
      }
      /// <summary>
      /// Saves, then shows the reorder dialog; on OK each dialog row in its new order gives field,
      /// basic flag and sort to the grid row with the same index, while start and stop stay with
      /// their grid rows. Each dialog row's Tag holds the original list position, used to rebuild
      /// the repeater list in the new order.
      /// </summary>
      private void changeOrderToolStripMenuItem_Click(object sender, EventArgs e)
      {
         DataGridView changedOrderDGV = null;
         ArrayList repeaters = new ArrayList();
         int repeaterLevel = 1;

         SaveGui(false); // Call validate to update the repeater's sort order.   
         ChangeRepeaterOrder changeOrderDialog = new ChangeRepeaterOrder(mDesignRow.Repeaters);
         if (changeOrderDialog.ShowDialog(this) == DialogResult.OK)
         {
            changedOrderDGV = changeOrderDialog.ChangedRepeaters;
            foreach(DataGridViewRow row in changedOrderDGV.Rows)
            {            
               mRepeaterTable[0, row.Index].Value =  row.Cells[0].Value;
               mRepeaterTable[4, row.Index].Value =  row.Cells[2].Value; //second last column 
               if((SortOrder)row.Cells[3].Value == SortOrder.Asc)
               {
                  mRepeaterTable[5, row.Index].Value =  Weltador.Application.ExcelReporter.Properties.Resources.MSGREPEATERSORTODERASC;
               }
               else
               {
                  mRepeaterTable[5, row.Index].Value =  Weltador.Application.ExcelReporter.Properties.Resources.MSGREPEATERSORTODERDSC;
               }
            } 

            // Snapshot of the old order, kept because the list is cleared before it is rebuilt.
            repeaters.Clear();
            foreach(IDesignSectionRepeater repeater in mDesignRow.Repeaters)
            {
               repeaters.Add(repeater);
            }

            mDesignRow.Repeaters.Clear();
            foreach(DataGridViewRow row in changedOrderDGV.Rows)
            {
               int position = 0;
               foreach (IDesignSectionRepeater repeater in repeaters)
               {
                  // The repeater at the original position moves to the end of the rebuilt list
                  // with the next level. For example, tags 2, 0, 1 put old repeater 2 first at
                  // level 1, then repeater 0 at level 2, then repeater 1 at level 3.
                  if (position == (int)row.Tag)
                  {
                     repeater.Level = repeaterLevel++;
                     mDesignRow.Repeaters.Add(repeater);

                     if (repeater.AdvancedSettingsAvailable)
                     {
                        SetCellStyleForAdvancedRepeaterSettings(mDesignRow.Repeaters.IndexOf(repeater), false);
                     }
                     else
                     {
                        SetCellStyleForAdvancedRepeaterSettings(mDesignRow.Repeaters.IndexOf(repeater), true);
                     }

                     break;
                  }
                  position++;
               }
            }
            // Writes the reordered grid values into the rebuilt list.
            SaveGui(false);
         }
      } 
      #endregion

      #region linkLabelColorScheme
      private void linkLabelColorScheme_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         // Opens the colour scheme dialog for the current design row.
         StructureStyleDialog dialog = new StructureStyleDialog(this.mDesignRow);
         dialog.ShowDialog();
      } 
      #endregion

      #region checkBoxDynamicStructures_CheckedChanged
      private void checkBoxDynamicStructures_CheckedChanged(object sender, EventArgs e)
      {
         if (this.mDesignRow != null)
         {
            // Also runs when ShowHideStructurePanel changes Checked, passing the design row's own
            // value back to it.
            this.mDesignRow.SetDynamicStructureRepeatersUsed(checkBoxDynamicStructures.Checked);   
         }
      }
      #endregion

      #region removeToolStripMenuItem_Click
      /// <summary>
      /// Removes the selected rows from the grid only, the placeholder excepted; a removal from
      /// code doesn't raise UserDeletedRow, so the repeater list changes at the next SaveGui.
      /// </summary>
      private void removeToolStripMenuItem_Click(object sender, EventArgs e)
      {
         if (mRepeaterTable.SelectedRows.Count > 0)
         {
            foreach (DataGridViewRow row in mRepeaterTable.SelectedRows)
            {
               if (!row.IsNewRow)
               {
                  mRepeaterTable.Rows.Remove(row);
               }
            }
         }
      } 
      #endregion

      #region repeaterFormContextMenuStrip_Opening
      /// <summary>
      /// Remove is offered only while at least one row is selected.
      /// </summary>
      private void repeaterFormContextMenuStrip_Opening(object sender, CancelEventArgs e)
      {
         if (mRepeaterTable.SelectedRows.Count > 0)
         {
            removeToolStripMenuItem.Enabled = true;
         }
         else
         {
            removeToolStripMenuItem.Enabled = false;
         }
      } 
      #endregion
      #endregion
   }
   #endregion
}
