/*
 * A GroupBox that pushes a read-only state down to its direct children and, once themed, paints
 * its own caption and border. Updatable is the inverse of ReadOnly, and a real change to either
 * runs OnReadOnlyChanged, which updates the children and raises ReadOnlyChanged. Until SetTheme
 * runs, OnPaint defers to the standard GroupBox rendering. After that, it draws a bold caption and
 * border lines in the theme colors. OnHandleCreated mirrors child positions when RightToLeft is
 * Yes and then applies the theme.
 */
using Weltador.Elredor.Core;
using Weltador.Elredor.Data;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Windows.Forms.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// Groups a set of controls in an undelined box.
   /// </summary>
   [ToolboxItem(true), ToolboxBitmap(typeof(ElredorGroupBox),"ElredorGroupBox.gif")]
   public class ElredorGroupBox : GroupBox, IElredorUpdatable, IElredorThemeable
   {
      /// <summary>
      /// Gap in pixels around the caption; the left border stub is two margins long and the gap
      /// after the caption includes one margin.
      /// </summary>
      private const int textMargin = 4;
      private System.ComponentModel.Container components = null;

      private const int radius = 16;

      public ElredorGroupBox()
      {
         InitializeComponent();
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

      #region "IElredorReadOnly Members"

      private bool readOnly = false;
      public event EventHandler ReadOnlyChanged;

      /// <summary>
      /// Gets or sets (after design-time) a value indicating whether this ElredorGroupBox is read-only.
      /// </summary>
      [DefaultValue(false), RefreshProperties(RefreshProperties.All), Category("Behavior"), Description("Indicates whether the group box is read-only.")]
      public bool ReadOnly
      {
         get
         {
            return readOnly;
         }
         set
         {
            // Assigning the current value does nothing, so children are not revisited and no event
            // is raised.
            if (this.readOnly != value)
            {
               readOnly = value;
               OnReadOnlyChanged(EventArgs.Empty);
            }
         }
      }

      protected virtual void OnReadOnlyChanged(EventArgs e)
      {
         // In design mode the children keep their own state, but ReadOnlyChanged is still raised
         // below.
         if (!DesignMode)
         {
            this.SuspendLayout();
            int n = Controls.Count;
            bool b = this.ReadOnly;
            for (int i = 0; i < n; i++)
            {
               // Only direct children are visited; a nested IElredorUpdatable container passes the
               // state on to its own children.
               Control c = Controls[i];
               IElredorUpdatable u = c as IElredorUpdatable;
               PropertyDescriptor p = TypeDescriptor.GetProperties(c)["ReadOnly"];
               // Children that implement IElredorUpdatable get the inverted flag, others get their
               // ReadOnly property set, and the rest have Enabled cleared.
               if (u != null)
                  u.Updatable = !b;
               else if (p != null)
                  p.SetValue(c, b);
               else
                  c.Enabled = !b;
            }
            this.ResumeLayout(false);
         }
         if (ReadOnlyChanged != null)
            ReadOnlyChanged(this, e);
      }

      #endregion

      /// <summary>
      /// This method is used to initialize the design-time properties of the component. 
      /// This method is not intended to be manually called by the user.
      /// </summary>
      private void InitializeComponent()
      {
      }

      protected override void OnHandleCreated(EventArgs e)
      {
         base.OnHandleCreated(e);

         if (this.RightToLeft == System.Windows.Forms.RightToLeft.Yes)
         {
            // Sets the contained controls to have appearance as they would on a left-to-right site by specifying that a left-to-right site should be emulated.
            for (int i = 0, n = Controls.Count; i < n; i++)
            {
               // Mirrors each child horizontally inside the box: with Width 200, a child at Left
               // 10 and Width 50 moves to Left 200 - 60 = 140.
               Controls[i].Left = this.Width - (Controls[i].Left + Controls[i].Width);
         }
      }

         if (!DesignMode)
         {
            if (!DesignMode)
            {
               Weltador.Elredor.ThemeManager.ElredorThemeManager.ApplyThemeOnControl(this);
            }
         }
      }

      /// <summary>
      /// Stays false until SetTheme, so an unthemed box is painted by the base class.
      /// </summary>
      bool customPaint = false;
      Color themedBorderColor = SystemColors.ActiveBorder;

      protected override void OnPaint(PaintEventArgs e)
      {
         if (!customPaint)
         {
            base.OnPaint(e);
            return;
         }

         // Nothing is drawn into an empty client area.
         if (this.ClientRectangle.IsEmpty || this.ClientRectangle.Width ==0 || this.ClientRectangle.Height == 0)
            return;

         ElredorRTLGraphics fg = new ElredorRTLGraphics(e.Graphics, this);

         string text = this.Text;
         Font f = new Font(this.Font, FontStyle.Bold);

         // The whole client area is filled first because the user-paint styles set in SetTheme
         // leave background painting to this method.
         fg.FillRectangle(new SolidBrush(BackColor), ClientRectangle);

         Point p = this.ClientRectangle.Location;
         // The caption starts 12 pixels in from the left edge.
         p.Offset(12, 0);

         Size s = System.Windows.Forms.TextRenderer.MeasureText(e.Graphics, text, f);

         TextFormatFlags fl = TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak | TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.PreserveGraphicsTranslateTransform;

         if (!this.ShowKeyboardCues)
            fl |= TextFormatFlags.HidePrefix;

         // The caption is drawn on e.Graphics directly, so its right-to-left position is computed
         // here: with Width 200 and caption width 60 it starts at X 132.
         if (RightToLeft == RightToLeft.Yes)
            p.X = this.ClientRectangle.Location.X + this.ClientRectangle.Width - 8 - s.Width;

         Color c = Enabled ? ElredorThemedStyles.Common.Foreground : ElredorThemedStyles.Common.DisabledLight;
         TextRenderer.DrawText(e.Graphics, text, f, p, c, fl);

         Rectangle r = ClientRectangle;
         // One pixel is taken off the width so the right border line falls inside the client area.
         r.Width = r.Width - 1;

         // The border's top edge runs through the middle of the caption: a caption 16 pixels high
         // puts it 8 pixels down.
         r.Y = r.Y + s.Height / 2;

         if (r.Width <= 0 || r.Height <= 0)
            return;

         Pen pen = new Pen(themedBorderColor);
         // The short top segment to the left of the caption, 2 * textMargin = 8 pixels long.
         fg.DrawLine(pen, r.X, r.Y, r.X + textMargin + textMargin, r.Y);

         // Second line.
         int x = r.X + s.Width + 8 + textMargin;
         // Despite its name, this is the x coordinate of the right edge, where the second top
         // segment ends.
         int width = r.X + r.Width;
         // The segment after the caption is skipped when the caption reaches past the right edge.
         if (width >= x)
            fg.DrawLine(pen, x, r.Y, width, r.Y);

         // Main box
         Point[] ps = new Point[]{new Point(r.X, r.Y), new Point(r.X, r.Y + r.Height - ElredorDPIUtilities.Scale(8)),
                                     new Point(r.X + r.Width, r.Y + r.Height - ElredorDPIUtilities.Scale(8)), new Point(r.X + r.Width, r.Y)};
         // Draws the left, bottom and right sides as one polyline; the bottom is raised by a
         // DPI-scaled 8 pixels.
         fg.DrawLines(pen, ps);
      }

      #region "IElredorUpdatable Members"

      /// <summary>
      /// Gets or sets (after design-time) a value indicating whether editing is enabled in the control.
      /// </summary>
      [DefaultValue(true), RefreshProperties(RefreshProperties.All), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("Behavior"), Description("Determines whether the controls is updatable or not.")]
      public bool Updatable
      {
         get
         {
            return !ReadOnly;
         }
         set
         {
            // Only acts when the requested value disagrees with the current state: with ReadOnly
            // true, assigning true sets ReadOnly to false.
            if (ReadOnly == value)
               this.ReadOnly = !value;
         }
      }

      /// <summary>
      /// Indicates whether updatable state should be handled automatically or not.
      /// </summary>
      [DefaultValue(true), Category("Behavior"), Description("Determines whether the updatable state of the control is automatically handled or not.\r\nNote that this is only valid when the control is data bound.")]
      public bool AutoHandleUpdatable
      {
         get { return autoHandleUpdatable; }
         set
         {
            if (value != autoHandleUpdatable)
            {
               autoHandleUpdatable = value;
            }
         }
      }

      bool autoHandleUpdatable = true;

      #endregion

      #region IElredorThemeable Members

      /// <summary>
      /// Switches the box to custom painting; no code here switches it back.
      /// </summary>
      public void SetTheme()
      {
         customPaint = true;
         // UserPaint makes OnPaint draw everything, and ResizeRedraw repaints the whole control on
         // every resize, so the border is redrawn to the new size.
         SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

         themedBorderColor = ElredorThemedStyles.Common.GroupBoxBorderColor;
         this.ForeColor = ElredorThemedStyles.Common.Foreground;


         // Repaints so the new colors and drawing path take effect at once.
         Invalidate();
      }

      #endregion
   }
}
