/*
 * Draws a fixed 5 by 5 pixel marker whose picture is the background image loaded from this
 * control's resources. Its background always reports as transparent and ignores assignments. The
 * user-paint, transparency and double-buffer styles set in the constructor let that transparent
 * background be drawn.
 */
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
   internal class MandatoryCtrl : UserControl
   {
      private Container components = null;

      public MandatoryCtrl()
      {
         SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer , true);
         InitializeComponent();
         BackColor = Color.Transparent;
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
            // The setter discards every value, so the constructor's assignment and any later one
            // have no effect.
            return Color.Transparent;
         }
         set
         {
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

      private void InitializeComponent()
      {
         ResourceManager resources = new ResourceManager(typeof(MandatoryCtrl));
         this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
         this.Name = "MandatoryCtrl";
         Size = new Size(5,5);
      }
   }
}
