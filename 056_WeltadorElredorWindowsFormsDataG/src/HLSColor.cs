/*
 * Converts an RGB color to hue, luminosity and saturation on integer 0–240 scales, and converts
 * back. The constructor computes the three fields once. Light and Dark build a shade on first read
 * by keeping hue and saturation and changing only luminosity, then cache it. ForeColor is
 * recomputed on every read.
 */
using System;
using System.Drawing;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// Hue, luminosity and saturation view of a color, used to derive lighter and darker shades.
    /// </summary>
    internal class HLSColor
    {
        #region Fields

        internal int hue;
        internal int saturation;
        internal int luminosity;
        /// <summary>
        /// Color.Empty marks a shade that has not been computed yet; the Light and Dark getters
        /// fill these on first read.
        /// </summary>
        private Color light = Color.Empty;
        private Color dark = Color.Empty;

        #endregion

        #region Constructor

        public HLSColor(Color color)
        {
            int red = color.R;
            int green = color.G;
            int blue = color.B;
            int maxComponent = Math.Max(Math.Max(red, green), blue);
            int minComponent = Math.Min(Math.Min(red, green), blue);
            int componentSum = maxComponent + minComponent;

            // Maps max + min (0–510) onto 0–240 with rounding. White gives (510*240 + 255) / 510 =
            // 240; pure red gives (255*240 + 255) / 510 = 120.
            luminosity = (componentSum * 240 + 255) / 510;

            int componentRange = maxComponent - minComponent;
            // A gray has no dominant component: saturation is 0 and hue is set to the fixed value
            // 160. The return also avoids dividing by a zero range below.
            if (componentRange == 0) {
                saturation = 0;
                hue = 160;
                return;
            }

            if (luminosity <= 120) {
                // For pure red, range = 255 and sum = 255, so (255*240 + 127) / 255 = 240, full
                // saturation.
                saturation = (componentRange * 240 + componentSum / 2) / componentSum;
            }
            else {
                saturation = (componentRange * 240 + (510 - componentSum) / 2) / (510 - componentSum);
            }

            // Each distance scales how far a component sits below the maximum onto 0–40, one sixth
            // of the hue circle, with rounding.
            int redDistance = ((maxComponent - red) * 40 + componentRange / 2) / componentRange;
            int greenDistance = ((maxComponent - green) * 40 + componentRange / 2) / componentRange;
            int blueDistance = ((maxComponent - blue) * 40 + componentRange / 2) / componentRange;

            // Red-, green- and blue-dominant colors center on hues 0, 80 and 160. For pure green
            // (0,255,0), redDistance = blueDistance = 40, so hue = 80 + 40 - 40 = 80.
            if (red == maxComponent) {
                hue = blueDistance - greenDistance;
            }
            else if (green == maxComponent) {
                hue = 80 + redDistance - blueDistance;
            }
            else {
                hue = 160 + greenDistance - redDistance;
            }

            // A red-dominant color with more blue than green goes negative and wraps. For
            // (255,0,128), blueDistance = 20 and greenDistance = 40, so -20 becomes 220.
            if (hue < 0) {
                hue += 240;
            }
            if (hue > 240) {
                hue -= 240;
            }
        }

        #endregion

        #region Properties

        public Color Light
        {
            get
            {
                if (light.IsEmpty) {
                    // Darker colors get a fixed luminosity of 210, mid-light ones 230, and
                    // anything at 200 or above becomes pure white.
                    if (luminosity < 180) {
                        light = ColorFromHLS(210);
                    }
                    else if (luminosity < 200) {
                        light = ColorFromHLS(230);
                    }
                    else {
                        light = Color.White;
                    }
                }
                return light;
            }
        }

        public Color Dark
        {
            get
            {
                if (dark.IsEmpty) {
                    // Lighter colors get luminosity 100, mid ones 70, and anything at 100 or below
                    // becomes pure black.
                    if (luminosity > 130) {
                        dark = ColorFromHLS(100);
                    }
                    else if (luminosity > 100) {
                        dark = ColorFromHLS(70);
                    }
                    else {
                        dark = Color.Black;
                    }
                }
                return dark;
            }
        }

        public Color ForeColor
        {
            get
            {
                // Any color with luminosity below 200 gets white text. Lighter colors get the same
                // hue and saturation at luminosity 150.
                if (luminosity < 200) {
                    return Color.White;
                }
                return ColorFromHLS(hue, 150, saturation);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Keeps this color's hue and saturation and replaces only the luminosity, which is how
        /// Light and Dark derive their shades.
        /// </summary>
        public Color ColorFromHLS(int luminosity)
        {
            return ColorFromHLS(hue, luminosity, saturation);
        }

        public Color ColorFromHLS(int hue, int luminosity, int saturation)
        {
            // Luminosity is clamped to 0–235, so a gray from here tops out at 235 * 255 / 240 =
            // 249, not 255.
            if (luminosity > 235) {
                luminosity = 235;
            }
            else if (luminosity < 0) {
                luminosity = 0;
            }

            byte red;
            byte green;
            byte blue;

            if (saturation == 0) {
                byte gray = (byte)(luminosity * 255 / 240);
                red = gray;
                green = gray;
                blue = gray;
            }
            else {
                int upper;
                if (luminosity <= 120) {
                    // For hue 0, luminosity 120 and saturation 240: upper = (120*480 + 120) / 240
                    // = 240 and lower = 0. Red then gets HueToRGB at hue 80, which is 240 and
                    // scales to 255, while green and blue get 0, giving (255,0,0).
                    upper = (luminosity * (240 + saturation) + 120) / 240;
                }
                else {
                    upper = luminosity + saturation - (luminosity * saturation + 120) / 240;
                }
                int lower = 2 * luminosity - upper;

                red = (byte)((HueToRGB(lower, upper, hue + 80) * 255 + 120) / 240);
                green = (byte)((HueToRGB(lower, upper, hue) * 255 + 120) / 240);
                blue = (byte)((HueToRGB(lower, upper, hue - 80) * 255 + 120) / 240);
            }

            return Color.FromArgb(red, green, blue);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Wraps hue once into 0–240. The result then rises from n1 to n2 over 0–40, stays at n2 up
        /// to 120, falls back to n1 over 120–160, and is n1 elsewhere.
        /// </summary>
        private int HueToRGB(int n1, int n2, int hue)
        {
            if (hue < 0) {
                hue += 240;
            }
            if (hue > 240) {
                hue -= 240;
            }

            if (hue < 40) {
                return n1 + ((n2 - n1) * hue + 20) / 40;
            }
            if (hue < 120) {
                return n2;
            }
            if (hue < 160) {
                return n1 + ((n2 - n1) * (160 - hue) + 20) / 40;
            }
            return n1;
        }

        #endregion
    }
}
