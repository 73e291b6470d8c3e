/*
 * Wraps a Graphics and a Control so that painting code using left-to-right coordinates also draws
 * correctly for a right-to-left control. Every x coordinate, point and rectangle passed in is
 * mirrored across the control's current client width before the call reaches Graphics. Sizes, y
 * coordinates and measured string sizes pass through unchanged. The wrapper owns the Graphics and
 * disposes it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Weltador.Elredor.Core
{
    /// <summary>
    /// Draws on a control's Graphics in the control's own coordinates. When the control is laid out
    /// right to left, every x coordinate is mirrored across the control's client width, so painting
    /// code written for left-to-right also serves the mirrored layout.
    /// </summary>
    public class ElredorRTLGraphics : IDisposable
    {
        /// <summary>
        /// Owned by this wrapper: Dispose disposes it.
        /// </summary>
        private Graphics graphics;
        /// <summary>
        /// May be null, in which case nothing is ever mirrored.
        /// </summary>
        private Control control;

        public ElredorRTLGraphics(Graphics graphics, Control control)
        {
            this.graphics = graphics;
            this.control = control;
        }

        public Graphics Graphics
        {
            get { return graphics; }
        }

        public SmoothingMode SmoothingMode
        {
            get { return graphics.SmoothingMode; }
            set { graphics.SmoothingMode = value; }
        }

        /// <summary>
        /// Read on every call, so a change to the control's RightToLeft takes effect on the next
        /// drawing call.
        /// </summary>
        private bool Mirrored
        {
            get { return control != null && control.RightToLeft == RightToLeft.Yes; }
        }

        private int X(int x)
        {
            // With a client width of 200, x 10 becomes 190; the width is read each time, so
            // drawing follows resizes.
            return Mirrored ? control.ClientSize.Width - x : x;
        }

        private float X(float x)
        {
            return Mirrored ? control.ClientSize.Width - x : x;
        }

        private Point P(Point p)
        {
            return new Point(X(p.X), p.Y);
        }

        private PointF P(PointF p)
        {
            return new PointF(X(p.X), p.Y);
        }

        private Point[] P(Point[] points)
        {
            return Array.ConvertAll(points, p => P(p));
        }

        private PointF[] P(PointF[] points)
        {
            return Array.ConvertAll(points, p => P(p));
        }

        private Rectangle R(Rectangle r)
        {
            // The mirrored rectangle starts at width minus the original right edge, so with width
            // 200 a rectangle at x 10 and width 30, right edge 40, moves to x 160 and covers 160
            // to 190, the mirror of 10 to 40.
            return Mirrored ? new Rectangle(control.ClientSize.Width - r.Right, r.Y, r.Width, r.Height) : r;
        }

        private RectangleF R(RectangleF r)
        {
            return Mirrored ? new RectangleF(control.ClientSize.Width - r.Right, r.Y, r.Width, r.Height) : r;
        }

        public void Clear(Color color)
        {
            graphics.Clear(color);
        }

        public void ResetTransform()
        {
            graphics.ResetTransform();
        }

        public void TranslateTransform(float dx, float dy, MatrixOrder order)
        {
            // A shift to the right becomes a shift to the left, matching the mirrored coordinates.
            graphics.TranslateTransform(Mirrored ? -dx : dx, dy, order);
        }

        public void DrawEllipse(Pen pen, Rectangle rect)
        {
            graphics.DrawEllipse(pen, R(rect));
        }

        public void DrawIcon(Icon icon, int x, int y)
        {
            // The icon's own size gives the rectangle, so the icon's right edge, not its left,
            // lands at the mirrored x.
            graphics.DrawIcon(icon, R(new Rectangle(x, y, icon.Width, icon.Height)));
        }

        public void DrawImage(Image image, Rectangle rect)
        {
            graphics.DrawImage(image, R(rect));
        }

        public void DrawImage(Image image, RectangleF rect)
        {
            graphics.DrawImage(image, R(rect));
        }

        public void DrawImage(Image image, int x, int y)
        {
            DrawImage(image, new Rectangle(x, y, image.Width, image.Height));
        }

        public void DrawImage(Image image, Point point)
        {
            DrawImage(image, point.X, point.Y);
        }

        public void DrawImage(Image image, int x, int y, int width, int height)
        {
            DrawImage(image, new Rectangle(x, y, width, height));
        }

        public void DrawLine(Pen pen, int x1, int y1, int x2, int y2)
        {
            graphics.DrawLine(pen, X(x1), y1, X(x2), y2);
        }

        public void DrawLine(Pen pen, float x1, float y1, float x2, float y2)
        {
            graphics.DrawLine(pen, X(x1), y1, X(x2), y2);
        }

        public void DrawLine(Pen pen, Point p1, Point p2)
        {
            graphics.DrawLine(pen, P(p1), P(p2));
        }

        public void DrawLine(Pen pen, PointF p1, PointF p2)
        {
            graphics.DrawLine(pen, P(p1), P(p2));
        }

        public void DrawLines(Pen pen, Point[] points)
        {
            graphics.DrawLines(pen, P(points));
        }

        public void DrawPolygon(Pen pen, Point[] points)
        {
            graphics.DrawPolygon(pen, P(points));
        }

        public void DrawRectangle(Pen pen, Rectangle rect)
        {
            graphics.DrawRectangle(pen, R(rect));
        }

        public void DrawString(string s, Font font, Brush brush, Rectangle layout)
        {
            // Only the layout rectangle moves; the text itself is drawn as the font and format lay
            // it out.
            graphics.DrawString(s, font, brush, R(layout));
        }

        public void DrawString(string s, Font font, Brush brush, RectangleF layout)
        {
            graphics.DrawString(s, font, brush, R(layout));
        }

        public void DrawString(string s, Font font, Brush brush, Rectangle layout, StringFormat format)
        {
            graphics.DrawString(s, font, brush, R(layout), format);
        }

        public void DrawString(string s, Font font, Brush brush, RectangleF layout, StringFormat format)
        {
            graphics.DrawString(s, font, brush, R(layout), format);
        }

        public void FillEllipse(Brush brush, Rectangle rect)
        {
            graphics.FillEllipse(brush, R(rect));
        }

        public void FillPolygon(Brush brush, Point[] points)
        {
            graphics.FillPolygon(brush, P(points));
        }

        public void FillPolygon(Brush brush, PointF[] points)
        {
            graphics.FillPolygon(brush, P(points));
        }

        public void FillRectangle(Brush brush, Rectangle rect)
        {
            graphics.FillRectangle(brush, R(rect));
        }

        public void FillRectangle(Brush brush, RectangleF rect)
        {
            graphics.FillRectangle(brush, R(rect));
        }

        public void FillRectangle(Brush brush, int x, int y, int width, int height)
        {
            FillRectangle(brush, new Rectangle(x, y, width, height));
        }

        /// <summary>
        /// The region is taken as given: regions come from MeasureCharacterRanges, which already
        /// gives them in drawing coordinates.
        /// </summary>
        public void FillRegion(Brush brush, Region region)
        {
            graphics.FillRegion(brush, region);
        }

        public Region[] MeasureCharacterRanges(string text, Font font, RectangleF layout, StringFormat format)
        {
            // The layout is mirrored here so that the returned regions already lie in mirrored
            // drawing coordinates.
            return graphics.MeasureCharacterRanges(text, font, R(layout), format);
        }

        public SizeF MeasureString(string text, Font font)
        {
            // Sizes carry no position, so measuring is not mirrored.
            return graphics.MeasureString(text, font);
        }

        public SizeF MeasureString(string text, Font font, int width, StringFormat format)
        {
            return graphics.MeasureString(text, font, width, format);
        }

        public void Dispose()
        {
            // Disposes the wrapped Graphics, so a caller must not use Graphics after disposing the
            // wrapper.
            graphics.Dispose();
        }
    }
}
