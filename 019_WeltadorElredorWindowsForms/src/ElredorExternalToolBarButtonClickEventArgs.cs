using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// Provides data for <see cref="ElredorRichTextBoxBase.ExternalToolBarButtonClick"/> event.
   /// </summary>
   public class ElredorExternalToolBarButtonClickEventArgs : EventArgs
   {
      private ElredorRichTextBox richTextBox;
      private ToolStripItem button;

      /// <summary>
      /// Only this assembly can create these arguments. Both values are stored exactly as passed
      /// in, with no null check, and the properties below return them unchanged.
      /// </summary>
      internal ElredorExternalToolBarButtonClickEventArgs(ElredorRichTextBox richTextBox, ToolStripItem button)
      {
         this.button = button;
         this.richTextBox = richTextBox;
      }

      /// <summary>
      /// Specifies the Rich Text Box which raised this event
      /// </summary>
      [Description("Specifies the Rich Text Box which raised this event")]
      public ElredorRichTextBox RichTextBox
      {
         get { return this.richTextBox; }
      }

      /// <summary>
      /// Specifies the ToolStripItem which raised this event.
      /// </summary>
      [Description("Specifies the ToolStripItem which raised this event.")]
      public ToolStripItem Button
      {
         get { return this.button; }
      }
   }
}
