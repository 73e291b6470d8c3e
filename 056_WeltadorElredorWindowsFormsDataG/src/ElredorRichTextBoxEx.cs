using System;
using System.Windows.Forms;
using System.Reflection;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
   // This class delegates events to it's parent, normally a DataGridCell. 
   // This makes it possible for the cell to control this textbox.
   internal class ElredorRichTextBoxEx : Weltador.Elredor.Windows.Forms.ElredorRichTextBox
   {
      private object parent;
      private MethodInfo parentMouseDown, parentTextChanged, parentLostFocus, parentKeyUp, parentKeyDown;

      //----------------------------------------------------------------------
      // Constructor
      //----------------------------------------------------------------------
      public ElredorRichTextBoxEx()
      {
         // Same forwarding as TextBoxEx.
         UseThemes = false;
      }

      //----------------------------------------------------------------------
      // Delegation
      //----------------------------------------------------------------------
      protected override void OnParentChanged(EventArgs e)
      {
         base.OnParentChanged (e);
         // Only the first non-null parent is captured; later parent changes keep the original
         // target.
         if(parent == null)
         {
            // All events should go first (i.e going from a parent control)
            // to it's child. Due to this we have attached to the parents
            // event and propagate the event down to it's child
            parent = Parent;
            if (parent != null)
            {
               parentKeyUp = parent.GetType().GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic);
               parentKeyDown = parent.GetType().GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
               parentMouseDown = parent.GetType().GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
               parentTextChanged = parent.GetType().GetMethod("OnTextChanged", BindingFlags.Instance | BindingFlags.NonPublic); 
               parentLostFocus = parent.GetType().GetMethod("OnLostFocus", BindingFlags.Instance | BindingFlags.NonPublic); 
            }
         }
      }

      protected override void OnKeyUp(KeyEventArgs e)
      {
         base.OnKeyUp (e);
         if(parentKeyUp != null)
            parentKeyUp.Invoke(parent, new object[]{e});
      }

      protected override void OnKeyDown(KeyEventArgs e)
      {
         base.OnKeyDown (e);
         if(parentKeyDown != null)
            parentKeyDown.Invoke(parent, new object[]{e});
      }

      protected override void OnLostFocus(EventArgs e)
      {
         base.OnLostFocus (e);
         if(parentLostFocus != null)
            parentLostFocus.Invoke(parent, new object[]{e});
      }

      protected override void OnMouseDown(MouseEventArgs e)
      {
         base.OnMouseDown (e);
         if(parentMouseDown != null)
            parentMouseDown.Invoke(parent, new object[]{e});
      }
    
      protected override void OnTextChanged(EventArgs e)
      {
         base.OnTextChanged (e);
         // The null check matters because OnTextChanged can fire before a parent is attached.
         if(parentTextChanged != null)
            parentTextChanged.Invoke(parent, new object[]{e});
      }
   }
}
