/*
 * Draws a small round error marker for a grid and shows its error text as a tooltip on mouse move.
 * The grid reference ctrl must be set before the control paints, because painting draws the grid's
 * error image through the grid's current view.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
   internal class UiClueCtrl : UserControl
   {
      internal ElredorDataGrid ctrl;
      private Container components = null;
      private string error = "";

      public UiClueCtrl()
      {
         SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer , true);
         InitializeComponent();
         BackColor = Color.Transparent;
         GraphicsPath clipPath = new System.Drawing.Drawing2D.GraphicsPath();
         // The ellipse starts at -1 and is one pixel larger than the 10 by 10 control, so the
         // visible region is a circle that fills the control with the corners cut away.
         Rectangle rect = new Rectangle(-1, -1, 11, 11);
         clipPath.AddEllipse(rect);
         this.Region = new Region(clipPath);   
      }

      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if (components != null) 
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      public override Color BackColor
      {
         get
         {
            return Color.Transparent;
         }
         set
         {
         }
      }
      [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      internal string Error
      {
         get
         {
            return error;
         }
         set
         {
            error = value;
         }
      }
      [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      new public Size Size
      {
         get
         {
            return base.Size;
         }
         set
         {
            base.Size = value;
         }
      }

      protected override void OnPaint(PaintEventArgs e)
      {
         base.OnPaint(e);
         // The error image is drawn into a 9 by 9 area between calls to ReinitGraphics and
         // DisposeGraphics on the grid's current view.
         ctrl.currentGrid.ReinitGraphics();
         ctrl.currentGrid.DrawErrorImage(new ElredorRTLGraphics(e.Graphics, this), new Rectangle(0, 0, 9, 9));
         ctrl.currentGrid.DisposeGraphics();
      }

      protected override void OnMouseMove(MouseEventArgs e)
      {
         base.OnMouseMove (e);
         this.Cursor = Cursors.Default;
         // The tooltip is set only when an error text exists and the control has a parent; the
         // parent's height is passed as the vertical offset.
         if (!ElredorString.IsEmpty(error) && this.Parent != null)
         {
            ctrl.ToolTip.SetToolTip(this, error, new Point(0, this.Parent.Height));
         }
      }

      private void InitializeComponent()
      {
         this.Name = "UiClueCtrl";
         Size = new Size(10,10);
      }
   }
}
