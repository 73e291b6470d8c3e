/*
 * Edits a data grid cell's text in a resizable multiline dialog. ShowDialogEx fills the box from
 * the cell, applies the column editor's character casing and then shows the dialog modally. After
 * that, every change in the box is written straight back to the cell and the grid is refreshed.
 * The isInternal flag keeps the initial load from counting as an edit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Weltador.Elredor.Windows.Forms.Interfaces;
using Weltador.Elredor.Windows.Forms.CommonControls;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Core.Logging;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    internal class TextFieldEditorFrm : ElredorDialog
   {
       private ElredorTextBox textBox1;
       /// <summary>
       /// True only while ShowDialogEx fills the box, so the TextChanged event raised by loading is
       /// not written back to the cell.
       /// </summary>
       private bool isInternal = false;
      private System.ComponentModel.Container components = null;
      private ElredorDataGridCell cell;

      private TextFieldEditorFrm()
         : this((IElredorExplorer)null)
      {
      }

      /// <summary>
      /// Follows the form's size and screen position as they change, through OnResize and
      /// OnLocationChanged.
      /// </summary>
      internal Rectangle textEditorRect = Rectangle.Empty;
       
      public TextFieldEditorFrm(IElredorExplorer explorer)
         : base(explorer)
      {         
          InitializeComponent();
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
          if (disposing)
          {
              if (components != null)
              {
                  components.Dispose();
              }
          }
          base.Dispose(disposing);
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
          this.textBox1 = new Weltador.Elredor.Windows.Forms.ElredorTextBox();
          this.panelBase.SuspendLayout();
          this.SuspendLayout();
          // 
          // panelBase
          // 
          this.panelBase.Controls.Add( this.textBox1 );
          this.panelBase.Size = new System.Drawing.Size( 307, 242 );
          // 
          // dialogButtonsPanel
          // 
          this.dialogButtonsPanel.Location = new System.Drawing.Point( 0, 332 );
          this.dialogButtonsPanel.Size = new System.Drawing.Size( 643, 42 );
          // 
          // textBox1
          // 
          this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
          this.textBox1.Location = new System.Drawing.Point( 0, 0 );
          this.textBox1.Multiline = true;
          this.textBox1.Name = "textBox1";
          this.textBox1.Size = new System.Drawing.Size( 307, 242 );
          this.textBox1.TabIndex = 0;
          this.textBox1.TextChanged += new System.EventHandler( this.textBox1_TextChanged );
          // 
          // TextFieldEditorFrm
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
          this.ButtonStyle = Weltador.Elredor.Windows.Forms.ElredorButtonStyle.OKCancel;
          this.ClientSize = new System.Drawing.Size( 307, 242 );
          this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
          this.HelpButton = false;
          this.IsResizable = true;
          this.MaximizeBox = true;
          this.MinimumSize = new System.Drawing.Size( 287, 132 );
          this.Name = "TextFieldEditorFrm";
          this.ShowButtonPanel = false;
          this.Text = "Text Editor - WELTADOR Applications";
          this.panelBase.ResumeLayout( false );
          this.panelBase.PerformLayout();
          this.ResumeLayout( false );

      }
      #endregion
      protected override void OnResize(EventArgs e)
      {
         base.OnResize( e );
         textEditorRect.Size = Size;
      }
      protected override void OnLocationChanged(EventArgs e)
      {
         base.OnLocationChanged( e );
         textEditorRect.Location = Location;
      }
      protected override bool ProcessDialogKey(Keys keyData)
      {
          // Escape closes the dialog, and the key is still passed on to the base handling
          // afterwards.
          if( keyData == Keys.Escape )
          {
              Close();
          }
         return base.ProcessDialogKey( keyData );
      }
      public ElredorDialogResult ShowDialogEx(ElredorDataGridCell cell)
      {
          this.isInternal = true;
          this.cell = cell;
          this.textBox1.ReadOnly = !cell.IsEditable();
          string text = "";
          // A read-only cell shows its display text, while an editable cell shows its raw Text,
          // which is what gets edited and stored.
          if( this.textBox1.ReadOnly )
          {
              text = cell.DisplayingText;
          }
          else
          {
              text = cell.Text;
          }

          // Turning CRLF into LF first and then every LF into CRLF makes mixed endings uniform
          // without doubling the CR, so "a\r\nb\nc" becomes "a\r\nb\r\nc".
          text = text.Replace("\r\n", "\n");
          text = text.Replace("\n", "\r\n");
          this.textBox1.Text = text;
          this.textBox1.CharacterCasing = cell.column.Editor.properties.CharacterCasing;
          this.isInternal = false;
          return ShowDialog(Utilities.FindElredorExplorer(cell.column.columns.properties.ctrl.FindForm()));
      }
      private void textBox1_TextChanged(object sender, EventArgs e)
      {
          // Changes reach the cell on each keystroke, not on OK.
          if( !this.isInternal )
          {
              cell.Text = this.textBox1.Text;
              cell.column.columns.properties.ctrl._Refresh();
          }
      }
   }
}
