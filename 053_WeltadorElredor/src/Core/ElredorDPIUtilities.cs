using System;
using System.Drawing;

namespace Weltador.Elredor.Core
{
    /// <summary>
    /// How ElredorDPIUtilities.DrawImage sizes an image.
    /// </summary>
    public enum DPIImageScaleMode
    {
        Scale
    }

    /// <summary>
    /// Scales sizes designed at 96 DPI to the DPI of the screen.
    /// </summary>
    public static class ElredorDPIUtilities
    {
        private static float scaleFactor;

        /// <summary>
        /// Screen DPI divided by 96, read once.
        /// </summary>
        public static float ScaleFactor
        {
            get
            {
                if (scaleFactor == 0)
                {
                    try
                    {
                        using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                        {
                            scaleFactor = g.DpiX / 96f;
                        }
                    }
                    catch (Exception)
                    {
                        scaleFactor = 1f;
                    }
                }
                return scaleFactor;
            }
        }

        public static int Scale(int value)
        {
            return (int)Math.Round(value * ScaleFactor);
        }

        public static float ScaleF(float value)
        {
            return value * ScaleFactor;
        }

        public static int UnScale(int value)
        {
            return (int)Math.Round(value / ScaleFactor);
        }

        public static Rectangle Scale(Rectangle rectangle)
        {
            return new Rectangle(Scale(rectangle.X), Scale(rectangle.Y), Scale(rectangle.Width), Scale(rectangle.Height));
        }

        /// <summary>
        /// A copy of the image scaled to the screen DPI; a bitmap itself at 96 DPI.
        /// </summary>
        public static Bitmap ScaleBitmap(Image image)
        {
            if (image == null || (ScaleFactor == 1f && image is Bitmap))
            {
                return (Bitmap)image;
            }
            return new Bitmap(image, Scale(image.Width), Scale(image.Height));
        }

        public static void DrawImage(Graphics graphics, Image image, int x, int y, DPIImageScaleMode mode)
        {
            graphics.DrawImage(image, x, y, Scale(image.Width), Scale(image.Height));
        }
    }
}
