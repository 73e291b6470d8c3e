/*
 * Shows a grid cell's text in a floating multiline text box placed just below the cell.
 * ShowDialog(cell) works out the screen position and the read-only state, then hands off to the
 * general ShowDialog, which normalises line endings, sizes the window from the column's saved
 * editor size and shows it. Edits raise CellValueChanged and are written back to the cell with a
 * grid refresh, except while isInternal is set during loading. Escape or loss of activation closes
 * the window, and a manual resize is saved to the column's EditorSize on closing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Weltador.Elredor.Core;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
   public class ElredorCellValueEventArgs : EventArgs
   {
      private string value;

      public ElredorCellValueEventArgs(string value)
      {
         this.value = value;
      }

      public string Value
      {
         get { return value; }
      }
   }

   public class MultilineEditWindow : FloatingWindowBase
   {
      private const int DefaultEditWindowWidth = 160;
      private const int DefaultEditWindowHeight = 100;
      private bool isInternal;
      private TextBox ctrlText;
      private ElredorDataGridCell cell;
      private IElredorMultilineEditorControl ownerControl;
      private bool trackSizeChanges = false;
      private bool sizeChangedManually = false;
      public event System.EventHandler CellValueChanged;
   

      //-------------------------------------------------------------------------
      //Specified constructor
      //-------------------------------------------------------------------------
      public MultilineEditWindow() 
      {
         this.TopMost = true;
         ShowMaximizer = true;
         ctrlText = new TextBox();
         ctrlText.BorderStyle = BorderStyle.None;
         ctrlText.Multiline = true;
         ctrlText.WordWrap = true;
         ctrlText.ScrollBars = ScrollBars.Both;
         ctrlText.TextChanged+=new EventHandler(ctrlText_TextChanged);
         FloatingControl = ctrlText;
      }

      public void ShowDialog(ElredorDataGridCell oCell)
      {
         ElredorDataGrid grid = oCell.column.columns.properties.ctrl;
         cell = oCell;
         isInternal = true;

         this.OwnerHeight = cell.Row.height;

         string txt = "";

         // A read-only cell shows its display text; an editable cell shows its raw text.
         if (!cell.IsEditable())
         {
            txt = cell.DisplayingText;
         }
         else
         {
            txt = cell.Text;
         }

         // Find out y position
         int y = grid.currentGrid.bounds.Y + cell.row.startPos + cell.row.height + 1;
         // Example: a grid bounds Y of 0, a row start of 40 and a row height of 20 give 61. A
         // caption of 18 and a column caption of 20 raise this to 99, one pixel below the cell.
         if (grid.captionMode != ElredorDataGridCaptionMode.None)
         {
            y += grid.captionHeight;
         }
         if (oCell.column.columns.properties.showColumnsCaption)
         {
            y += oCell.column.columns.properties.columnsCaptionHeight;
         }
         ctrlText.CharacterCasing = cell.column.Editor.properties.CharacterCasing;
         // The x position is two pixels left of the column start, the column acts as the size
         // owner, and a max length of 0 leaves MaxLength unchanged.
         this.ShowDialog(!cell.IsEditable(), txt, grid.PointToScreen(new Point(cell.column.startPos-2, y)), oCell.Column.Width, (IElredorMultilineEditorControl)oCell.column, 0);
         isInternal = false;
      }

      public void ShowDialog(bool readOnly, string text, Point location, int cellWidth, IElredorMultilineEditorControl col, int maxLength)
      {
         isInternal = true;
         ctrlText.ReadOnly = readOnly;
         // The two replacements together give "\r\n" everywhere without doubling existing pairs,
         // so "a\nb\r\nc" becomes "a\r\nb\r\nc".
         text = text.Replace("\r\n", "\n"); // Convert to
         text = text.Replace("\n", "\r\n"); // \r\n all the time
         ctrlText.Text = text;
         isInternal = false;
         if (maxLength > 0)
         {
            ctrlText.MaxLength = maxLength;
         }
         this.Location = location;
         ownerControl = col;
         int width = 0, height = 0;
         if (ownerControl.EditorSize.IsEmpty)
         {
            // Neither side is allowed below the defaults. With no saved size, a 200 pixel cell
            // gives 200 by 100; a saved size of 120 by 300 gives 160 by 300.
            width = (cellWidth > DefaultEditWindowWidth) ? cellWidth : DefaultEditWindowWidth;
            height = DefaultEditWindowHeight;
         }
         else
         {
            width = ownerControl.EditorSize.Width > DefaultEditWindowWidth ? ownerControl.EditorSize.Width : DefaultEditWindowWidth;
            height = ownerControl.EditorSize.Height > DefaultEditWindowHeight ? ownerControl.EditorSize.Height : DefaultEditWindowHeight;
         }
         this.Size = new Size(width, height);
         base.ShowDialog(Utilities.FindElredorExplorer(ownerControl.ParentForm.FindForm()));
         // This is set only after base.ShowDialog returns, so the Size assignment above does not
         // count as a manual resize on the first showing.
         trackSizeChanges = true;
      }

      private void ctrlText_TextChanged(object sender, EventArgs e)
      {  
         if(CellValueChanged != null)
            CellValueChanged(sender, new ElredorCellValueEventArgs(ctrlText.Text));
         // CellValueChanged fires for every change, but the cell is written and the grid refreshed
         // only for user edits, not while the text is being loaded.
         if(!isInternal)
         {
            cell.Text = ctrlText.Text;
            cell.column.columns.properties.ctrl._Refresh();
         }
      }

      protected override bool ProcessDialogKey(Keys keyData)
      {
         if (keyData == Keys.Escape)
         {
            this.Close();
         }
         return base.ProcessDialogKey(keyData);
      }

      protected override void OnActivated(EventArgs e)
      {
         base.OnActivated (e);
         ctrlText.SelectionStart = ctrlText.Text.Length; 
      }

      protected override void OnDeactivate(EventArgs e)
      {
         base.OnDeactivate (e);
         // Losing activation closes the window, just as Escape does in ProcessDialogKey.
         this.Close();
      }

      protected override void OnSizeChanged(EventArgs e)
      {
         base.OnSizeChanged (e);
         if (ownerControl != null)
         { 
            if (trackSizeChanges)
            { 
               sizeChangedManually = true;
            } 
         } 
      }

      protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
      {
         base.OnClosing (e);
         // The saved size is used again by the next ShowDialog for this owner.
         if (sizeChangedManually)
         {
            ownerControl.EditorSize = this.Size;
         }
      }
   }

}
