using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using Weltador.Elredor.Windows.Forms.Interfaces;

namespace Weltador.Elredor.ThemeManager
{
   /// <summary>
   /// Static facade of the theme engine. The host starts it with the folder holding themes\themes.zip;
   /// the starting theme of the archive becomes the current theme. Values of the current theme are
   /// keyed "control/property", resources "Resource/owner/name". Until a theme is loaded every lookup
   /// returns the default the caller passes.
   /// </summary>
   public static class ElredorThemeManager
   {
      /// <summary>
      /// The control whose palette copy styles ("Primary", "Title", ...) form the theme palette that
      /// palette references resolve against.
      /// </summary>
      private const string paletteControl = "_Common";

      private static Hashtable themeValues;
      private static string currentTheme;
      private static bool isDarkTheme;
      private static DPIMatchedImageResourceKeySet dpiMatchedKeys = new DPIMatchedImageResourceKeySet();
      private static Dictionary<string, Bitmap> bitmapCache = new Dictionary<string, Bitmap>();
      private static List<WeakReference> themedControls = new List<WeakReference>();

      /// <summary>
      /// Raised after the current theme has changed and the registered controls have been re-themed.
      /// </summary>
      public static event EventHandler ThemeChanged;

      #region Theme loading

      /// <summary>
      /// Opens the theme archive themes\themes.zip under themePath and makes its starting theme current.
      /// </summary>
      /// <returns>False when the archive could not be read.</returns>
      public static bool Start(string themePath)
      {
         themeValues = null;
         currentTheme = null;
         isDarkTheme = false;
         if (!ThemeStorage.InitializeThemeLoader(themePath)) {
            return false;
         }
         string startingTheme = ThemeStorage.StartingThemeName;
         return ElredorString.IsEmpty(startingTheme) || SetCurrentTheme(startingTheme);
      }

      /// <summary>
      /// Gets the name of the current theme, or null when no theme is loaded.
      /// </summary>
      public static string CurrentTheme
      {
         get { return currentTheme; }
      }

      /// <summary>
      /// Gets the names of the themes in the archive, including themes saved since it was opened.
      /// </summary>
      public static ArrayList AvailableThemes
      {
         get
         {
            ThemeStorage.RefreshThemeLocations();
            return ThemeStorage.GetAvailableThemes();
         }
      }

      /// <summary>
      /// Makes the named theme current and re-themes every control handed to ApplyThemeOnControl.
      /// </summary>
      /// <returns>False when the archive holds no theme of that name or it could not be read.</returns>
      public static bool SetCurrentTheme(string themeName)
      {
         if (!AvailableThemes.Contains(themeName)) {
            return false;
         }
         Hashtable values = ThemeStorage.GetTheme(themeName);
         if (values == null) {
            return false;
         }

         themeValues = values;
         currentTheme = themeName;
         isDarkTheme = values.ContainsKey("IsDarkTheme") && Convert.ToBoolean(values["IsDarkTheme"]);
         dpiMatchedKeys.Update(values);
         bitmapCache.Clear();

         foreach (Control control in GetThemedControls()) {
            SetThemeOnControl(control);
         }
         WinFormsStylesSource.Update();
         if (ThemeChanged != null) {
            ThemeChanged(null, EventArgs.Empty);
         }
         return true;
      }

      /// <summary>
      /// True while a theme is loaded.
      /// </summary>
      public static bool ThemeManagerRunning()
      {
         return themeValues != null;
      }

      /// <summary>
      /// Gets whether the current theme is a dark theme.
      /// </summary>
      public static bool IsDarkTheme
      {
         get { return isDarkTheme; }
      }

      #endregion

      #region Themed values

      private static object GetValue(string control, string propertyName)
      {
         return themeValues == null ? null : themeValues[control + "/" + propertyName];
      }

      public static Color GetColor(string control, string propertyName, Color defaultValue)
      {
         object value = GetValue(control, propertyName);
         if (value is Color) {
            return (Color)value;
         }
         ElredorPaletteColor paletteColor = value as ElredorPaletteColor;
         return paletteColor != null ? GetPaletteColor(paletteColor, defaultValue) : defaultValue;
      }

      /// <summary>
      /// Like GetColor; the default is the default palette colour of the style.
      /// </summary>
      public static Color GetPaletteColor(string control, string propertyName, Color defaultValue)
      {
         return GetColor(control, propertyName, defaultValue);
      }

      /// <summary>
      /// A palette reference takes the theme's palette colour of that name, else the default palette's.
      /// </summary>
      private static Color GetPaletteColor(ElredorPaletteColor paletteColor, Color defaultValue)
      {
         object value = GetValue(paletteControl, paletteColor.Name);
         if (value is Color) {
            return (Color)value;
         }
         PaletteColors defaultPaletteColor;
         return Enum.TryParse(paletteColor.Name, out defaultPaletteColor) ? ElredorThemedStyles.GetDefaultPaletteColor(defaultPaletteColor) : defaultValue;
      }

      public static Font GetFont(string control, string propertyName, Font defaultValue)
      {
         object value = GetValue(control, propertyName);
         if (value is Font) {
            return (Font)value;
         }
         ElredorPaletteFont paletteFont = value as ElredorPaletteFont;
         if (paletteFont == null) {
            return defaultValue;
         }
         Font paletteValue = GetValue(paletteControl, paletteFont.Name) as Font;
         PaletteFonts defaultPaletteFont;
         if (paletteValue == null && Enum.TryParse(paletteFont.Name, out defaultPaletteFont)) {
            paletteValue = ElredorThemedStyles.GetDefaultPaletteFont(defaultPaletteFont);
         }
         return paletteValue ?? defaultValue;
      }

      /// <summary>
      /// Like GetFont; the default is the default palette font of the style.
      /// </summary>
      public static Font GetPaletteFont(string control, string propertyName, Font defaultValue)
      {
         return GetFont(control, propertyName, defaultValue);
      }

      public static bool GetBoolean(string control, string propertyName, bool defaultValue)
      {
         object value = GetValue(control, propertyName);
         return value is bool ? (bool)value : defaultValue;
      }

      /// <summary>
      /// Returns the theme value as a member of the default value's enumeration. A value stored as
      /// text is parsed by member name.
      /// </summary>
      public static Enum GetEnumeration(string control, string propertyName, Enum defaultValue)
      {
         object value = GetValue(control, propertyName);
         Type enumType = defaultValue.GetType();
         if (value != null && value.GetType() == enumType) {
            return (Enum)value;
         }
         string text = value as string;
         if (text != null && Enum.IsDefined(enumType, text)) {
            return (Enum)Enum.Parse(enumType, text);
         }
         return defaultValue;
      }

      #endregion

      #region Resources

      /// <summary>
      /// Returns the archive path of a resource ("owner/name" or "Resource/owner/name"), or an empty
      /// string when the current theme has no such resource.
      /// </summary>
      public static string GetResourceFilePath(string resourceKey)
      {
         if (themeValues == null || resourceKey == null) {
            return string.Empty;
         }
         if (!resourceKey.StartsWith(ElredorResource.ResourcePrefix)) {
            resourceKey = ElredorResource.ResourcePrefix + resourceKey;
         }
         return themeValues[resourceKey] as string ?? string.Empty;
      }

      /// <summary>
      /// Returns the resource as Bitmap, Icon or vector image Canvas after its file type, or null.
      /// </summary>
      public static object GetResource(string resourceKey)
      {
         switch (ElredorResource.GetResourceType(GetResourceFilePath(resourceKey))) {
            case ElredorResourceType.Icon:
               return GetIcon(resourceKey);
            case ElredorResourceType.VectorImage:
               return GetVectorImage(resourceKey);
            case ElredorResourceType.Bitmap:
            case ElredorResourceType.Unknown:
               return GetBitmap(resourceKey, true);
            default:
               return null;
         }
      }

      public static Bitmap GetBitmap(string resourceKey)
      {
         return GetBitmap(resourceKey, true);
      }

      /// <summary>
      /// Returns the bitmap resource, or null. With dpiMatched, of the sized variants of the image
      /// ("name_16x16", "name_32x32", ...) the one for the current DPI is taken and scaled to its
      /// render size. Bitmaps are shared until the theme changes; callers must not dispose them.
      /// </summary>
      public static Bitmap GetBitmap(string resourceKey, bool dpiMatched)
      {
         if (themeValues == null || resourceKey == null) {
            return null;
         }
         string cacheKey = (dpiMatched ? "DPI:" : "") + resourceKey;
         Bitmap bitmap;
         if (bitmapCache.TryGetValue(cacheKey, out bitmap)) {
            return bitmap;
         }

         DPIMatchedImageResourceKey matchedKey = dpiMatched ? dpiMatchedKeys.GetResourceKeyForCurrentDPI(resourceKey) : null;
         string path = GetResourceFilePath(matchedKey != null ? matchedKey.Key : resourceKey);
         if (path.Length == 0) {
            return null;
         }
         using (Bitmap stored = ThemeStorage.ReadBitmapFromFile(path)) {
            bitmap = matchedKey != null && matchedKey.ShouldScale
               ? new Bitmap(stored, (int)Math.Round(matchedKey.RenderWidth), (int)Math.Round(matchedKey.RenderHeight))
               : new Bitmap(stored);
         }
         bitmapCache[cacheKey] = bitmap;
         return bitmap;
      }

      public static Icon GetIcon(string resourceKey)
      {
         string path = GetResourceFilePath(resourceKey);
         return path.Length == 0 ? null : ThemeStorage.ReadIconFromFile(path);
      }

      /// <summary>
      /// Returns a XAML vector image resource as a Canvas; a bitmap resource is wrapped in a canvas
      /// that draws it. Null when there is no such resource.
      /// </summary>
      public static System.Windows.Controls.Canvas GetVectorImage(string resourceKey)
      {
         string path = GetResourceFilePath(resourceKey);
         if (ElredorResource.GetResourceType(path) == ElredorResourceType.VectorImage) {
            return ThemeStorage.ReadVectorImageFromFile(path);
         }
         Bitmap bitmap = GetBitmap(resourceKey, true);
         return bitmap != null ? new BitmapCanvas(bitmap) : null;
      }

      /// <summary>
      /// Returns a copy of a glyph image with every visible pixel painted in the given colour; the
      /// transparency of each pixel is kept.
      /// </summary>
      public static Bitmap ApplyHighLightColoring(Image image, Color color)
      {
         if (image == null) {
            return null;
         }
         Bitmap result = new Bitmap(image);
         for (int y = 0; y < result.Height; y++) {
            for (int x = 0; x < result.Width; x++) {
               Color pixel = result.GetPixel(x, y);
               if (pixel.A > 0) {
                  result.SetPixel(x, y, Color.FromArgb(pixel.A, color.R, color.G, color.B));
               }
            }
         }
         return result;
      }

      #endregion

      #region Controls

      /// <summary>
      /// Themes the control (through its IElredorThemeable.SetTheme) while a theme is loaded, and
      /// keeps it to be re-themed whenever the current theme changes, until it is disposed.
      /// </summary>
      public static void ApplyThemeOnControl(Control control)
      {
         if (!(control is IElredorThemeable)) {
            return;
         }
         if (!GetThemedControls().Contains(control)) {
            themedControls.Add(new WeakReference(control));
            control.Disposed += ThemedControl_Disposed;
         }
         SetThemeOnControl(control);
      }

      private static void SetThemeOnControl(Control control)
      {
         if (ThemeManagerRunning() && !control.IsDisposed) {
            ((IElredorThemeable)control).SetTheme();
            control.Invalidate(true);
         }
      }

      private static List<Control> GetThemedControls()
      {
         themedControls.RemoveAll(reference => !reference.IsAlive);
         List<Control> controls = new List<Control>();
         foreach (WeakReference reference in themedControls) {
            Control control = reference.Target as Control;
            if (control != null) {
               controls.Add(control);
            }
         }
         return controls;
      }

      private static void ThemedControl_Disposed(object sender, EventArgs e)
      {
         themedControls.RemoveAll(reference => reference.Target == sender);
      }

      /// <summary>
      /// Gives the plain (not themeable) controls inside a themed container the theme's common colours;
      /// input fields also get the data field background. Themeable children theme themselves.
      /// </summary>
      public static void ApplyThemeToPrimaryControls(Control container)
      {
         foreach (Control child in container.Controls) {
            if (child is IElredorThemeable) {
               continue;
            }
            if (child is TextBoxBase || child is ListControl) {
               child.BackColor = ElredorThemedStyles.Common.DataFieldBackground;
            }
            child.ForeColor = ElredorThemedStyles.Common.Foreground;
            ApplyThemeToPrimaryControls(child);
         }
      }

      /// <summary>
      /// Passes a container's UseThemes on to the children that have a UseThemes setting, and through
      /// plain containers to the children inside them.
      /// </summary>
      public static void SetUseThemesForChildren(Control container, bool useThemes)
      {
         foreach (Control child in container.Controls) {
            PropertyDescriptor useThemesProperty = TypeDescriptor.GetProperties(child)["UseThemes"];
            if (useThemesProperty != null && !useThemesProperty.IsReadOnly && useThemesProperty.PropertyType == typeof(bool)) {
               useThemesProperty.SetValue(child, useThemes);
            }
            else {
               SetUseThemesForChildren(child, useThemes);
            }
         }
      }

      #endregion

      #region WPF conversions

      public static System.Windows.Media.Color ColorToMediaColor(Color color)
      {
         return System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
      }

      public static System.Windows.Media.FontFamily ToWpfFontFamily(FontFamily fontFamily)
      {
         return new System.Windows.Media.FontFamily(fontFamily.Name);
      }

      /// <summary>
      /// Converts a size in points to WPF device independent units (1/96 inch).
      /// </summary>
      public static double ToWpfFontSize(float size)
      {
         return size * 96.0 / 72.0;
      }

      public static System.Windows.FontWeight ToWpfFontWeight(FontStyle style)
      {
         return (style & FontStyle.Bold) != 0 ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;
      }

      public static System.Windows.TextDecorationCollection ToWpfTextDecorations(Font font)
      {
         System.Windows.TextDecorationCollection decorations = new System.Windows.TextDecorationCollection();
         if (font.Underline) {
            decorations.Add(System.Windows.TextDecorations.Underline);
         }
         if (font.Strikeout) {
            decorations.Add(System.Windows.TextDecorations.Strikethrough);
         }
         return decorations;
      }

      /// <summary>
      /// Converts a GDI+ bitmap to a frozen WPF bitmap; with disposeSource the bitmap is disposed.
      /// </summary>
      public static BitmapSource ConvertFromBitmapToBitmapSource(Bitmap bitmap, bool disposeSource)
      {
         using (MemoryStream stream = new MemoryStream()) {
            bitmap.Save(stream, ImageFormat.Png);
            stream.Position = 0;
            BitmapSource source = BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
            source.Freeze();
            if (disposeSource) {
               bitmap.Dispose();
            }
            return source;
         }
      }

      public static BitmapSource BitmapToMediaBitmap(Bitmap bitmap)
      {
         return ConvertFromBitmapToBitmapSource(bitmap, false);
      }

      #endregion
   }
}
