/*
 * Hosts a floating pop-up editor for a multiline text box. Its floating control is either a rich
 * text box or a plain multiline text box, depending on SetEditor. Key commands go to the owning
 * control first and reach the window's normal handling only if the owner does not process them.
 */
using System;
using System.Windows.Forms;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
   /// <summary>
   /// Floating pop-up editor for ElredorDataGridMultilineTextBox; keys go to the owner first.
   /// </summary>
   internal class MultilineTextBoxEditor : FloatingWindowBase
   {
      private ElredorDataGridMultilineTextBox ownerControl;

      //-------------------------------------------------------------------------
      // Constructor
      //-------------------------------------------------------------------------
      public MultilineTextBoxEditor(ElredorDataGridMultilineTextBox ownerControl):
         base()
      {
         this.ownerControl = ownerControl;
         this.TopMost = true;
         this.ShowMaximizer = true;
      }

      //-------------------------------------------------------------------------
      // Public methods
      //-------------------------------------------------------------------------
      public void SetEditor(bool rtfEnable)
      {
         // SetEditor must run before the window is activated, because OnActivated casts any
         // control that is not a rich text box to TextBox.
         if (rtfEnable)
         {
            Weltador.Elredor.Windows.Forms.ElredorRichTextBox richtext = new Weltador.Elredor.Windows.Forms.ElredorRichTextBox();
            richtext.BorderStyle = BorderStyle.None;
            richtext.ScrollBars = RichTextBoxScrollBars.Both;
            this.FloatingControl = richtext;
         }
         else
         {
            TextBox ctrlText = new TextBox();
            ctrlText.BorderStyle = BorderStyle.None;
            ctrlText.Multiline = true;
            // The plain text box does not wrap lines; the rich text box keeps its default
            // wrapping.
            ctrlText.WordWrap = false;
            ctrlText.ScrollBars = ScrollBars.Both;
            this.FloatingControl = ctrlText;
         }
      }

      protected override void OnActivated(EventArgs e)
      {
         base.OnActivated (e);
         Weltador.Elredor.Windows.Forms.ElredorRichTextBox isRichText = this.FloatingControl as Weltador.Elredor.Windows.Forms.ElredorRichTextBox;
         if (isRichText != null)
         {
            // On each activation the caret moves to the end of the text.
            isRichText.SelectionStart = isRichText.Text.Length;
         }
         else
         {
            TextBox textBx = (TextBox)this.FloatingControl;
            textBx.SelectionStart = textBx.Text.Length;
         }
      }

      protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
      {
         // A true return marks the key as handled, so the base window never sees keys that the
         // owner consumed.
         if(ownerControl != null && ownerControl.ProcessCommands(keyData))
         {
            return true;
         }
         else
            return base.ProcessCmdKey (ref msg, keyData);
      }
   }
}
