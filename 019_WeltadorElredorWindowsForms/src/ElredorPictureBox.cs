/*
 * Picture box that draws its own single-line or sunken 3D border instead of the native one. It
 * keeps the caller's padding separately and gives the base control that padding widened by the
 * border thickness, so the image stays clear of the border. Setting BorderStyle or Padding
 * recomputes the effective padding, and OnPaint then draws the border over the full control
 * rectangle. Updatable is mapped onto Enabled.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Weltador.Elredor.Windows.Forms.Interfaces;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// Summary description for ElredorPictureBox.
   /// </summary>
   public class ElredorPictureBox : PictureBox, IElredorUpdatable
   {
      private System.ComponentModel.Container components = null;
      /// <summary>
      /// Kept here instead of in the base property, so the native border stays off and only OnPaint
      /// draws one.
      /// </summary>
      private System.Windows.Forms.BorderStyle borderStyle;
      private bool autoHandleUpdatable = true;
      /// <summary>
      /// Padding requested by the caller, without the border allowance that CreateBorderPadding
      /// adds.
      /// </summary>
      private Padding padding = new Padding(0);

      public ElredorPictureBox()
      {
         // This call is required by the Windows.Forms Form Designer.
         InitializeComponent();

         // Both fields are still at their defaults here, so the base padding starts at zero on
         // every side.
         base.Padding = CreateBorderPadding();
      }

      private void Parent_Paint(object sender, PaintEventArgs e)
      {
         OnPaint(e);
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

      [Category("Behavior"),
      Description("Determines whether the controls is updatable or not."),
      RefreshProperties(RefreshProperties.All),
      DefaultValue(true),
      DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public bool Updatable
      {
         get
         {
            // Updatable is just another view of Enabled, so disabling the control makes it
            // non-updatable.
            return Enabled;
         }
         set
         {
            if (Enabled != value)
            {
               Enabled = value;
            }
         }
      }

      [Category("Behavior"),
    Description("Determines whether the updatable state of the control is automatically handled or not.\r\n" +
    "Note that this is only valid when the control is data bound."),
    DefaultValue(true)]
      public bool AutoHandleUpdatable
      {
         get
         {
            return autoHandleUpdatable;
         }
         set
         {
            if (value != autoHandleUpdatable)
            {
               autoHandleUpdatable = value;
            }
         }
      }

      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
      }

      /// <summary>
      /// Adds one pixel per side for FixedSingle and two for Fixed3D to the caller's padding. For
      /// example, Padding(2) with Fixed3D yields Padding(4), and any other style returns the
      /// padding unchanged.
      /// </summary>
      private Padding CreateBorderPadding()
      {
         Padding retval;
         if (borderStyle == System.Windows.Forms.BorderStyle.FixedSingle)
            retval = new Padding(padding.Left + 1, padding.Top + 1, padding.Right + 1, padding.Bottom + 1);
         else if (borderStyle == System.Windows.Forms.BorderStyle.Fixed3D)
            retval = new Padding(padding.Left + 2, padding.Top + 2, padding.Right + 2, padding.Bottom + 2);
         else
            retval = new Padding(padding.Left, padding.Top, padding.Right, padding.Bottom);
         return retval;
      }

      [DefaultValue(System.Windows.Forms.BorderStyle.None)]
      public new System.Windows.Forms.BorderStyle BorderStyle
      {
         set
         {
            borderStyle = value;
            // Recomputed on every assignment so the reserved inset always matches the border being
            // drawn.
            base.Padding = CreateBorderPadding();
            // Forces an immediate repaint so the new border shows without waiting for another
            // invalidation.
            Refresh();
         }
         get
         {
            return borderStyle;
         }
      }

      [DefaultValue(typeof(Padding), "0,0,0,0")]
      public new Padding Padding
      {
         set
         {
            padding = value;
            base.Padding = CreateBorderPadding();
         }
         get
         {
            return padding;
         }
      }

      protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
      {
         base.OnPaint(pe);
         // The border is painted after the image and only at run time, so the designer shows the
         // control without it.
         if (!DesignMode)
         {
            if (borderStyle == System.Windows.Forms.BorderStyle.FixedSingle)
            {
               // Insets must be compensated.
               ControlPaint.DrawBorder(pe.Graphics, new Rectangle(0, 0, Width, Height),
                  System.Windows.Forms.VisualStyles.VisualStyleInformation.TextControlBorder, ButtonBorderStyle.Solid);
            }
            else if (borderStyle == System.Windows.Forms.BorderStyle.Fixed3D)
            {
               // Insets must be compensated.
               ControlPaint.DrawBorder3D(pe.Graphics, new Rectangle(0, 0, Width, Height),
                  Border3DStyle.Sunken);
            }
         }
      }
   }
}
