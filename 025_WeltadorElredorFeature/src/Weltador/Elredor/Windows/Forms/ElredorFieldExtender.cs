/*
 * Design-time extender that gives each ElredorTextBox a FieldLabel property linking it to an
 * ElredorLabel. Each text box has a Properties entry holding its label and its handler flags, and
 * each label points back to its box through OwnerControl. SetFieldLabel keeps both links in step
 * and breaks any earlier link of either control. In design mode it places the label directly above
 * the box and hooks Move events, so dragging either control repositions the other. A
 * ControlRemoved handler on the label's parent drops the link when either control is removed.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Collections;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// Extender for ElredorTextBox.
   /// </summary>
   [ProvideProperty("FieldLabel", typeof(ElredorTextBox))]
   public class ElredorFieldExtender : Component, IExtenderProvider
   {
      /// <summary>
      /// Keyed by text box. Entries are created on demand, even by the GetFieldLabel getter, and
      /// are removed only when a text box leaves the parent being watched.
      /// </summary>
      private Hashtable properties;

      public ElredorFieldExtender()
      {
         this.properties = new Hashtable();
      }

      public ElredorFieldExtender(IContainer container)
         : this()
      {
        if (container == null)
        {
            throw new ArgumentNullException("container");
        }

        container.Add(this);
      }

      /// <summary>
      /// Return true if extendee can be extended, if not an instance of
      /// ElredorTextBox, then return false.
      /// </summary>
      public bool CanExtend(object extendee)
      {
         return extendee is ElredorTextBox;
      }

      /// <summary>
      /// Never returns null: a missing entry is created and stored before it is returned.
      /// </summary>
      private ElredorFieldExtender.Properties EnsurePropertiesExists(object key)
      {
        ElredorFieldExtender.Properties p = (ElredorFieldExtender.Properties)this.properties[key];
        if (p == null)
        {
           p = new ElredorFieldExtender.Properties();
           this.properties[key] = p;
        }
        return p;
      }

      private class Properties
      {
         public ElredorLabel ElredorLabel;
         /// <summary>
         /// Flags that stop the same Move handler from being attached twice to a control.
         /// </summary>
         public bool LabelEventHandler;
         public bool TextBoxEventHandler;

         public Properties()
         {
            this.ElredorLabel = null;
            this.LabelEventHandler = false;
            this.TextBoxEventHandler = false;
         }
      }

      private void AddEventHandlers(ElredorTextBox textBox, ElredorLabel label)
      {
         // At run time no Move handlers are attached, so the two controls move independently.
         if (this.DesignMode)
         {
            ElredorFieldExtender.Properties p = this.EnsurePropertiesExists(textBox);

            if (!p.TextBoxEventHandler)
            {
               textBox.Move += new EventHandler(textBox_Move);
               p.TextBoxEventHandler = true;
            }
            // SetFieldLabel stores the label in p before calling this method, so p.ElredorLabel
            // and label are the same object here.
            if (!p.LabelEventHandler && p.ElredorLabel != null)
            {
               label.Move += new EventHandler(label_Move);
               p.LabelEventHandler = true;
            }
         }
      }

      private void RemoveEventHandlers(ElredorTextBox textBox, ElredorLabel label)
      {
         if (this.DesignMode)
         {
            ElredorFieldExtender.Properties p = this.EnsurePropertiesExists(textBox);

            if (p.TextBoxEventHandler)
            {
               textBox.Move -= new EventHandler(textBox_Move);
               p.TextBoxEventHandler = false;
            }
            if (p.LabelEventHandler && p.ElredorLabel != null)
            {
               // Detaches from the stored label rather than from the argument.
               p.ElredorLabel.Move -= new EventHandler(label_Move);
               p.LabelEventHandler = false;
            }
         }
      }

      /// <summary>
      /// Return the label associated with the control.
      /// </summary>
      [Description("Field Label association."),
      Category("Field label")]
      public ElredorLabel GetFieldLabel(ElredorTextBox tb)
      {
        // Reading the label creates an empty entry for a text box that has none.
        return this.EnsurePropertiesExists(tb).ElredorLabel;
      }

      /// <summary>
      /// Associate a ElredorLabel with the ElredorTextBox and add handlers controls.
      /// When called with null, clean up the associated label.
      /// </summary>
      public void SetFieldLabel(ElredorTextBox c, ElredorLabel value)
      {
         // Linking takes four steps: release c's current label, detach value from any box it
         // belonged to (through a recursive call with null), position it, then record the link
         // both ways.
         if (value != null)
         {
            ElredorLabel label = this.GetFieldLabel(c);
            if (label != null)
            {
               label.OwnerControl = null;
            }
            if (value.OwnerControl != null)
            {
               // This cast assumes the label's owner is always an ElredorTextBox, which holds for
               // owners set by this class.
               SetFieldLabel((ElredorTextBox)value.OwnerControl, null);
            }
            // Positioning happens before the Move handlers are attached, so this move does not
            // start the follow logic.
            if (this.DesignMode)
            {
               SetLabelPosition(c, value);
            }
            value.OwnerControl = c;
            this.EnsurePropertiesExists(c).ElredorLabel = value;
            this.AddEventHandlers(c, value);
            Control parent = value.Parent;
            if (parent != null)
            {
               parent.ControlRemoved += new ControlEventHandler(parent_ControlRemoved);
            }
         }
         else
         {
            // Clearing removes handlers and the back-reference only if a label was linked; the
            // entry stays and now holds null.
            ElredorLabel label = this.GetFieldLabel(c);
            if (label != null)
            {
               this.RemoveEventHandlers(c, label);
               label.OwnerControl = null;
            }
            this.EnsurePropertiesExists(c).ElredorLabel = value;
         }
      }

      /// <summary>
      /// The label sits directly above the owner, clamped at the top edge. For example, owner Top
      /// 10 and label Height 20 give -10, which is clamped to 0, so the label then overlaps the
      /// owner.
      /// </summary>
      private void SetLabelPosition(Control owner, Control label)
      {
         label.Left = owner.Left;
         label.Top = owner.Top - label.Height;
         label.Top = label.Top < 0 ? 0 : label.Top;
      }

      private void SetTextBoxPosition(Control textBox, Control label)
      {
         textBox.Left = label.Left;
         // Unlike SetLabelPosition, this has no clamp; the box always sits exactly one label
         // height below the label.
         textBox.Top = label.Top + label.Height;
      }

      private void parent_ControlRemoved(object sender, ControlEventArgs e)
      {
         if (e.Control is ElredorLabel)
         {
            // Remove association between ElredorLabel and ElredorTextBox
            ElredorLabel label = (ElredorLabel)e.Control;

            if (label.OwnerControl != null)
            {
               // The handlers are removed before SetFieldLabel(null), which then finds the label
               // still linked and clears OwnerControl.
               this.RemoveEventHandlers((ElredorTextBox)label.OwnerControl, label);
               this.SetFieldLabel((ElredorTextBox)label.OwnerControl, null);
            }
         }
         else if (e.Control is ElredorTextBox)
         {
            // Clean up
            ElredorTextBox t = (ElredorTextBox)e.Control;
            this.SetFieldLabel(t, null);
            // The entry is dropped only after SetFieldLabel has used it to detach the label.
            this.properties.Remove(t);
         }
      }

      private void textBox_Move(object sender, EventArgs e)
      {
         ElredorTextBox textBox = sender as ElredorTextBox;
         ElredorLabel label = this.GetFieldLabel(textBox);
         if (label != null)
         {
            // Moving the label here raises label_Move, which puts the box back directly below the
            // label. When the label was clamped at 0, the box ends up at the label's height.
            this.SetLabelPosition(textBox, label);
         }
      }

      private void label_Move(object sender, EventArgs e)
      {
         ElredorLabel label = sender as ElredorLabel;
         if (label.OwnerControl != null)
         {
            this.SetTextBoxPosition(label.OwnerControl, label);
         }
      }
   }
}
