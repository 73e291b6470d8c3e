using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Windows.Forms.Interfaces;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// A caption label that can be tied to a field through OwnerControl.
   /// </summary>
   [ToolboxItem(true), ToolboxBitmap(typeof(ElredorHelpLabel), "ElredorLabel.gif")]
   public class ElredorHelpLabel : Label, IElredorUpdatable
   {
      private System.ComponentModel.Container components = null;
      private Control ownerControl = null;

      public ElredorHelpLabel()
      {
         InitializeComponent();
         // This matches DefaultValue(true) on the AutoSize override, so the designer does not
         // serialize the default.
         AutoSize = true;
      }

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

      /// <summary>
      /// Gets a value indicating whether this ElredorHelpLabel provides a description for a data bound field.
      /// </summary>
      public bool IsFieldLabel
      {
         // This is true only while an owner control is assigned.
         get { return ownerControl != null; }
      }

      /// <summary>
      /// Gets or sets the bounds control for this help label. This property is applicable only if the help label
      /// is to be associated with a control.
      /// </summary>
      public Control OwnerControl
      {
         get { return ownerControl; }
         set
         {
            if (ownerControl != value)
            {
               ownerControl = value;
            }
         }
      }

      [DefaultValue(true)]
      public override bool AutoSize
      {
         get
         {
            return base.AutoSize;
         }
         set
         {
            base.AutoSize = value;
         }
      }

      private void InitializeComponent()
      {
      }

      #region "IElredorUpdatable Members"

      private bool autoHandleUpdatable = true;

      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
      public bool AutoHandleUpdatable
      {
         get { return autoHandleUpdatable; }
         set { autoHandleUpdatable = value; }
      }

      [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
      public bool Updatable
      {
         get
         {
            // This always reports false and ignores assignments. A read-only change coming from
            // ElredorForm or ElredorGroupBox therefore takes this branch and leaves the label's Enabled
            // state untouched.
            return false;
         }
         set
         {
         }
      }
      #endregion
   }
}
