/*
 * Restores a saved dialog size when the form loads and saves the current size when it closes, both
 * through the application's user profile options. Each step is skipped when no application
 * instance is set, and restoring is also skipped in design mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Weltador.Elredor.Windows.Forms.CommonControls
{
   public class ElredorPersistentSizeForm : ElredorLocalizedForm
   {
      private System.ComponentModel.IContainer components;

      public ElredorPersistentSizeForm()
      {
         InitializeComponent();
      }

      protected override void OnLoad(EventArgs e)
      {
         // The base handler runs first, so Load subscribers see the form before the saved size is
         // applied.
         base.OnLoad(e);
         if (!DesignMode && Explorer.Interfaces.IElredorApplication.ElredorApplication != null)
         {
            Explorer.Interfaces.IElredorApplication.ElredorApplication.UserProfileOptions.ApplySavedDialogSize(this);
         }
      }

      protected override void OnClosing(CancelEventArgs e)
      {
         // The size is saved after the Closing event has run, even if a handler set e.Cancel.
         base.OnClosing(e);

         if (Explorer.Interfaces.IElredorApplication.ElredorApplication != null)
         {
            Explorer.Interfaces.IElredorApplication.ElredorApplication.UserProfileOptions.SaveDialogSize(this);
         }
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Text = "ElredorPersistentSizeForm";
      }
      #endregion

   }
}
