/*
 * Draws control borders in two ways. DrawBorder paints a rectangle outline straight onto a
 * Graphics. SetBorder instead adds a one-pixel SystemLine child, docked on each edge, that paints
 * its own segment. Light and dark shades come from the control's back colour through HLSColor,
 * which converts RGB to a 0-240 hue, luminosity and saturation scale and back using integer
 * arithmetic. When visual styles are supported, SystemFlat and System3D use the system text-box
 * border colour instead of the derived shades.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using Weltador.Elredor.ThemeManager;

namespace Weltador.Elredor.Windows.Forms
{
   [ToolboxItem(false)]
   public abstract class ElredorSystemBorder
   {
      /// <summary>
      /// None draws nothing and removes edge lines. FixedSingle draws one dark outline. Fixed3D
      /// puts the light shade on the top and left edges and the dark shade on the bottom and right.
      /// SystemFlat and System3D switch to the visual-style border colour when it is available.
      /// </summary>
      public enum ElredorBorderStyle
      {
         None,
         FixedSingle,
         System3D,
         SystemFlat,
         Fixed3D
      }

      public static void DrawBorder(Graphics g, Control ctrl, ElredorBorderStyle borderStyle)
      {
         /// Get colors from the control's background color.
         HLSColor hls = new HLSColor(ctrl.BackColor); 
         // The rectangle is shrunk by one pixel because DrawRectangle covers Right and Bottom. A
         // 100x20 client area gives a 99x19 rectangle whose outline stays within pixels 0-99 and
         // 0-19.
         Rectangle rect = ctrl.ClientRectangle;
         rect.Width--;
         rect.Height--;
         
         DrawBorder(g, rect, borderStyle, hls.Light, hls.Dark);
      }
      
      public static void DrawBorder(Graphics g, Rectangle rect, ElredorBorderStyle borderStyle, Color light, Color dark)
      {
         Pen pen = null;

         switch (borderStyle)
         {
            case ElredorBorderStyle.FixedSingle:
               g.DrawRectangle(new Pen(dark), rect);
               break;

            case ElredorBorderStyle.Fixed3D:
               // The left and top edges are drawn in the light shade first, then the same pen is
               // recoloured dark for the right and bottom edges.
               pen = new Pen(light);
               g.DrawLine(pen, rect.X, rect.Bottom, rect.X, rect.Y);
               g.DrawLine(pen, rect.X, rect.Y, rect.Right, rect.Y);
               pen.Color = dark;
               g.DrawLine(pen, rect.Right, rect.Y, rect.Right, rect.Bottom);
               g.DrawLine(pen, rect.Right, rect.Bottom, rect.X, rect.Bottom);
               break;

            case ElredorBorderStyle.SystemFlat:
               // draw "flat" border
               g.DrawRectangle(new Pen(System.Windows.Forms.VisualStyles.VisualStyleRenderer.IsSupported ? System.Windows.Forms.VisualStyles.VisualStyleInformation.TextControlBorder : dark), rect);
               break;

            case ElredorBorderStyle.System3D:
               // With visual styles supported, a single outline in the system colour is drawn and
               // the method returns early. Otherwise it draws the same two-tone frame as Fixed3D.
               if(System.Windows.Forms.VisualStyles.VisualStyleRenderer.IsSupported)
               {
                  g.DrawRectangle(new Pen(System.Windows.Forms.VisualStyles.VisualStyleInformation.TextControlBorder), rect);
                  return;
               }

               pen = new Pen(light);
               g.DrawLine(pen, rect.X, rect.Bottom, rect.X, rect.Y);
               g.DrawLine(pen, rect.X, rect.Y, rect.Right, rect.Y);
               pen.Color = dark;
               g.DrawLine(pen, rect.Right, rect.Y, rect.Right, rect.Bottom);
               g.DrawLine(pen, rect.Right, rect.Bottom, rect.X, rect.Bottom);
               break;
         }
      }

      /// <summary>
      /// Each of the four edges is handled independently, so a control ends up with up to four
      /// SystemLine children.
      /// </summary>
      public static void SetBorder(Control ctrl, ElredorBorderStyle borderStyle)
      {
         SetBorder(ctrl, borderStyle, DockStyle.Left);
         SetBorder(ctrl, borderStyle, DockStyle.Top);
         SetBorder(ctrl, borderStyle, DockStyle.Right);
         SetBorder(ctrl, borderStyle, DockStyle.Bottom);
      }

      static void SetBorder(Control ctrl, ElredorBorderStyle borderStyle, DockStyle dockStyle)
      {
         SystemLine border = GetBorder(ctrl, dockStyle);
         // A line is created only when none exists for this edge. Later calls reuse it and only
         // update its visibility and style.
         if (borderStyle != ElredorBorderStyle.None)
         {
            if (border == null)
            {
               // The line derives its light shade from the control's current back colour, which is
               // captured at creation.
               border = new SystemLine(ctrl.BackColor); 
               border.Name = "systemLine"+dockStyle;
               border.Dock = dockStyle;
               border.LineVertical = dockStyle == DockStyle.Left || dockStyle == DockStyle.Right;
               border.Parent = ctrl;
               border.TabStop = false;
            }
            border.Visible = true;
            border.BorderStyle = borderStyle;
            // Brought to the front of the z-order so the line draws above the control's other
            // children.
            border.BringToFront();
         }
         else
            if (border != null)
            border.Parent = null;
      }

      /// Get the system line for the specified dock style. Currently, only one line 
      /// per dock style is possible.
      static SystemLine GetBorder(Control ctrl, DockStyle dockStyle)
      {
         SystemLine sLine = null;
         for (int i=0; i<ctrl.Controls.Count; i++)
         {
            sLine = ctrl.Controls[i] as SystemLine;
            if (sLine != null && sLine.Dock == dockStyle)
               return sLine;
         }
         return null;
      }

      /// <summary>
      /// Converts an RGB colour to hue, luminosity and saturation, each on a 0-240 scale. Integer
      /// arithmetic with added half-divisor terms rounds each division to the nearest value. It
      /// then derives lighter, darker and contrasting shades from the result.
      /// </summary>
      class HLSColor
      {
         internal int hue;
         internal int saturation;
         internal int luminosity;

         private Color light = Color.Empty;
         private Color dark = Color.Empty;

         public HLSColor(Color color)
         {
            int r = color.R;
            int g = color.G;
            int b = color.B;

            int max = Math.Max(Math.Max(r, g), b);
            int min = Math.Min(Math.Min(r, g), b);

            int sum = max + min;

            /// Luminosity is easy.
            luminosity = (sum * 240 + 255) / 510;

            int diff = max - min;
            /// achromatic case, because r=g=b
            if (diff == 0) 
            {
               saturation = 0; 
               hue = 160; /// 160 by convention
            }
            else
            {
               /// Saturation...
               if (luminosity <= 120) 
                  saturation = (diff * 240 + sum / 2) / sum; 
               else 
                  saturation = (diff * 240 + (510 - sum) / 2) / (510 - sum);

               /// Hue...  
               int diffR = ((max - r) * 40 + diff / 2) / diff; /// 40 = 240/6
               int diffG = ((max - g) * 40 + diff / 2) / diff;
               int diffB = ((max - b) * 40 + diff / 2) / diff;

               // For pure red, diffG and diffB are both 40 and r is the maximum, so hue = 40 - 40
               // = 0.
               if (r == max) 
                  hue = diffB - diffG; 
               else if (g == max) 
                  hue = 80 + diffR - diffB; 
               else 
                  hue = 160 + diffG - diffR;

               // The sector offsets can push hue outside 0-240, so it is wrapped back by one full
               // turn.
               if (hue < 0) 
                  hue += 240;

               if (hue > 240) 
                  hue -= 240;
            }
         }

         public Color ForeColor
         {
            // White is used on anything darker than luminosity 200. Lighter backgrounds get a
            // mid-luminosity shade of the same hue.
            get {return luminosity < 200 ? Color.White : ColorFromHLS(hue, 150, saturation);}
         }

         public Color Light
         {
            get
            {
               // Color.Empty marks a shade that has not been computed yet, so each shade is
               // computed once per instance.
               if (light.IsEmpty) 
               {        
                  // Darker colours get a fixed light luminosity of 210, mid-light colours get 230,
                  // and very light colours get pure white.
                  if (luminosity < 180) 
                     light = ColorFromHLS(210); 
                  else 
                     if (luminosity < 200) 
                        light = ColorFromHLS(230); 
                     else
                        light = Color.White; 
               }
               return light;
            }
         }

         public Color Dark
         {
            get
            {
               if (dark.IsEmpty) 
               {
                  // Light and mid colours are darkened to luminosity 100 or 70, and already dark
                  // colours get black.
                  if (luminosity > 130) 
                     dark = ColorFromHLS(100); 
                  else 
                     if (luminosity > 100) 
                        dark = ColorFromHLS(70); 
                     else 
                        dark = Color.Black; 
               }
               return dark;
            }
         }

         public Color ColorFromHLS(int luminosity)
         {
            return ColorFromHLS(hue, luminosity, saturation);
         }

         public Color ColorFromHLS(int hue, int luminosity, int saturation)
         {
            // Luminosity is clamped to 0-235 before converting, so shades never reach full white
            // through this path.
            if (luminosity > 235) 
               luminosity = 235; 
            else
               if (luminosity < 0) 
               luminosity = 0;

            byte red;
            byte green;
            byte blue;

            if (saturation == 0)
            {
               /// Achromatic case
               byte lum = (byte)((luminosity * 255) / 240);
               red = lum;
               green = lum;
               blue = lum; 
            }
            else
            {    
               int magic1;
               int magic2;

               // magic2 is the upper bound of the channel range and magic1 the lower. For example,
               // luminosity 120 and saturation 240 give magic2 = (120*480+120)/240 = 240 and
               // magic1 = 0.
               if (luminosity <= 120)
                  magic2 = (luminosity * (240 + saturation) + 120) / 240; 
               else 
                  magic2 = luminosity + saturation - (luminosity * saturation + 120) / 240;

               magic1 = 2 * luminosity - magic2;

               // The channels sample the hue circle 80 apart, a third of 240, and each 0-240
               // result is scaled to 0-255 with rounding.
               blue = (byte)((HueToRGB(magic1, magic2, hue + 80) * 255 + 120) / 240);
               green = (byte)((HueToRGB(magic1, magic2, hue) * 255 + 120) / 240); 
               red = (byte)((HueToRGB(magic1, magic2, hue - 80) * 255 + 120) / 240);
            }    
            return Color.FromArgb(blue, green, red);        
         }
         
         int HueToRGB(int n1, int n2, int hue)
         {
            // Returns a piecewise level for one channel. It rises from n1 to n2 over hue 0-40,
            // holds at n2 up to 120, falls back over 120-160, and stays at n1 after that.
            if (hue < 0) 
               hue += 240;

            if (hue > 240) 
               hue -= 240;

            if (hue < 40) 
               return n1 + ((n2 - n1) * hue + 20) / 40;

            if (hue < 120) 
               return n2;

            if (hue < 160) 
               return n1 + ((n2 - n1) * (160 - hue) + 20) / 40;

            return n1;
         }
      }

      protected ElredorSystemBorder()
      {
      }

      /// <summary>
      /// A borderless child control, one pixel thick, that paints one edge of a SetBorder frame.
      /// </summary>
      class SystemLine : UserControl
      {
         ElredorBorderStyle borderStyle;
         bool vertical = true;
         Color light = Color.White;
         Color dark = Color.Black;
         
         public SystemLine(Color backColor)
         {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
               ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            
            HLSColor hls = new HLSColor(backColor); 
            light = hls.Light;
            // The dark shade comes from the themed data-grid border colour, not from the back
            // colour, while the light shade is still derived.
            dark = ElredorThemedStyles.DataGrid.Border;
            LineVertical = vertical;
         }

         protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
         {
            /// make sure the line is only a pixel
            if (vertical)
               width = 1; 
            else 
               height = 1; 

            base.SetBoundsCore (x, y, width, height, specified);
         }

         protected override void OnPaint(PaintEventArgs e)
         {
            base.OnPaint (e);
            // The line runs from the origin to p2 along the control's length.
            RectangleEx rect = new RectangleEx(vertical, Size);
            
            switch (borderStyle)
            {
               case ElredorBorderStyle.FixedSingle:
                  e.Graphics.DrawLine(new Pen(dark), rect.rect.Location, rect.p2);
                  break;

               case ElredorBorderStyle.Fixed3D:
                  // A bottom or right line is dark and a top or left line is light, matching the
                  // raised frame DrawBorder paints for Fixed3D.
                  e.Graphics.DrawLine(new Pen(
                     Dock == DockStyle.Bottom 
                     || Dock == DockStyle.Right ? dark : light), 
                     rect.rect.Location, 
                     rect.p2);
                  break;

               case ElredorBorderStyle.SystemFlat:
                  // draw "flat" border
                  Color lightColor = System.Windows.Forms.VisualStyles.VisualStyleRenderer.IsSupported ? System.Windows.Forms.VisualStyles.VisualStyleInformation.TextControlBorder : dark;                  
                  e.Graphics.DrawLine(new Pen(lightColor), rect.rect.Location, rect.p2);
                  break;

               case ElredorBorderStyle.System3D:
                  Color borderColor;
                  if(System.Windows.Forms.VisualStyles.VisualStyleRenderer.IsSupported)
                  {                    
                     borderColor = System.Windows.Forms.VisualStyles.VisualStyleInformation.TextControlBorder;
                  }
                  else
                  {
                     // Without visual styles this falls back to the same per-edge shading as
                     // Fixed3D.
                     borderColor = (Dock == DockStyle.Bottom || Dock == DockStyle.Right) ? dark : light;
                  }
                  e.Graphics.DrawLine(new Pen(borderColor), rect.rect.Location, rect.p2);
                  break;
            }
         }

         class RectangleEx
         {
            internal Rectangle rect;
            internal Point p2;

            /// <summary>
            /// p2 is the far end of a line along the left or top edge, spanning the full height or
            /// width.
            /// </summary>
            public RectangleEx(bool vertical, Size size)
            {
               if (vertical)
               {
                  rect = new Rectangle(0, 0, 3, size.Height); 
                  p2 = new Point(0, size.Height);
               }
               else
               {
                  rect = new Rectangle(0, 0, size.Width, 3); 
                  p2 = new Point(size.Width, 0);
               }
            }
         }

         [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),EditorBrowsable(EditorBrowsableState.Never)]
         public new ElredorBorderStyle BorderStyle
         {
            get {return borderStyle;}
            set 
            {
               borderStyle = value; 
               // Refresh repaints right away so the new style shows without waiting for the next
               // invalidation.
               Refresh();
            }
         }            

         public bool LineVertical
         {
            get {return vertical;}
            set 
            {
               // Only the painting direction changes here. The one-pixel thickness is applied on
               // the next bounds change.
               vertical = value; 
               Refresh();
            }
         }
      }
   }
}
