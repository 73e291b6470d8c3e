using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// Combo box of the Elredor controls. Adds a ReadOnly mode: the value is shown but the user can neither
   /// drop the list down nor change the selection.
   /// </summary>
   [ToolboxItem(true)]
   public class ElredorComboBox : ComboBox
   {
      private bool readOnly;

      /// <summary>
      /// Gets or sets whether the user can change the value.
      /// </summary>
      [Category("Behavior")]
      [DefaultValue(false)]
      [Description("Gets or sets whether the user can change the value.")]
      public virtual bool ReadOnly
      {
         get { return readOnly; }
         set
         {
            if (readOnly != value)
            {
               readOnly = value;
               BackColor = readOnly ? SystemColors.Control : SystemColors.Window;
               OnReadOnlyChanged(EventArgs.Empty);
            }
         }
      }

      /// <summary>
      /// Occurs when the ReadOnly property is changed.
      /// </summary>
      public event EventHandler ReadOnlyChanged;

      protected virtual void OnReadOnlyChanged(EventArgs e)
      {
         if (ReadOnlyChanged != null)
            ReadOnlyChanged(this, e);
      }

      protected override void OnDropDown(EventArgs e)
      {
         if (readOnly)
         {
            BeginInvokeCloseDropDown();
            return;
         }
         base.OnDropDown(e);
      }

      private void BeginInvokeCloseDropDown()
      {
         if (IsHandleCreated)
            BeginInvoke(new MethodInvoker(delegate { DroppedDown = false; }));
      }

      protected override void OnKeyDown(KeyEventArgs e)
      {
         // Navigation keys stay free; keys that change the value are swallowed in read-only mode.
         if (readOnly && e.KeyCode != Keys.Tab && e.KeyCode != Keys.Escape && !e.Control)
         {
            e.Handled = true;
            e.SuppressKeyPress = true;
            return;
         }
         base.OnKeyDown(e);
      }

      protected override void OnKeyPress(KeyPressEventArgs e)
      {
         if (readOnly)
         {
            e.Handled = true;
            return;
         }
         base.OnKeyPress(e);
      }

      protected override void OnMouseWheel(MouseEventArgs e)
      {
         if (readOnly)
         {
            HandledMouseEventArgs handled = e as HandledMouseEventArgs;
            if (handled != null)
               handled.Handled = true;
            return;
         }
         base.OnMouseWheel(e);
      }
   }
}
