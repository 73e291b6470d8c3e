/*
 * Tests the static theme manager against a theme archive built in a fresh temporary folder for
 * each test. The constructor zips one starting theme into themes/themes.zip and starts the manager
 * on that folder, and Dispose deletes the folder. The tests derive new themes from the starting
 * one, save them into the archive and make them current. They then read back colours, palette
 * lookups and image resources through the manager's static members, or check a control
 * implementing IElredorThemeable after a switch. Because the manager is static, each test relies
 * on its own constructor having called Start before the test body runs.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Weltador.Elredor.Core;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Windows.Forms.Interfaces;
using Xunit;

namespace Weltador.Tests.Part005
{
   public class ThemeManagerTests : IDisposable
   {
      // The theme archive as shipped: one starting theme with a white common background.
      const string BaseTheme = @"<?xml version=""1.0"" encoding=""utf-8""?>
<ElredorTheme>
  <ThemeName Type=""System.String"">WELTADOR</ThemeName>
  <StartingTheme Type=""System.Boolean"">True</StartingTheme>
  <Author Type=""System.String"">Test</Author>
  <Version Type=""System.String"">1.0</Version>
  <Created Type=""System.DateTime"">01/01/2020 00:00:00</Created>
  <Modified Type=""System.DateTime"">01/01/2020 00:00:00</Modified>
  <IsDarkTheme Type=""System.Boolean"">False</IsDarkTheme>
  <Control ID=""_Common"" Assembly=""N/A"" Class=""N/A"">
    <Property Name=""Background"" Type=""System.Drawing.Color"">White</Property>
  </Control>
</ElredorTheme>";

      /// <summary>
      /// A GUID in the folder name keeps test instances apart; xUnit creates a new class instance,
      /// and so a new folder, for every test.
      /// </summary>
      readonly string dir = Path.Combine(Path.GetTempPath(), "themes005-" + Guid.NewGuid().ToString("N"));

      public ThemeManagerTests()
      {
         Directory.CreateDirectory(Path.Combine(dir, "themes"));
         // The using block closes the zip before Start reads it; the entry name combines the
         // ElredorTheme_ prefix with the ThemeName given in the XML.
         using (var zip = new ZipOutputStream(File.Create(Path.Combine(dir, "themes", "themes.zip")))) {
            zip.PutNextEntry(new ZipEntry("ElredorTheme_WELTADOR.xml"));
            byte[] xml = Encoding.UTF8.GetBytes(BaseTheme);
            zip.Write(xml, 0, xml.Length);
         }
         Assert.True(ElredorThemeManager.Start(dir));
      }

      public void Dispose()
      {
         // The recursive delete removes the folder together with everything the test saved into
         // it, including saved themes and copied resources.
         Directory.Delete(dir, true);
      }

      class ThemedPanel : Panel, IElredorThemeable
      {
         /// <summary>
         /// Reads the current theme's common background; the dark-theme test shows that the manager
         /// calls this again on an applied control when the current theme changes.
         /// </summary>
         public void SetTheme()
         {
            BackColor = ElredorThemedStyles.Common.Background;
         }
      }

      // Derives a theme from the starting one, as the theme editor does, and saves it into the archive.
      ElredorTheme NewTheme(string name)
      {
         var theme = new ElredorTheme(name);
         // Copies the properties of the starting theme; Name and StartingTheme are assigned after
         // the load, so they override whatever it copied and the theme is saved as a separate,
         // non-starting theme.
         theme.LoadFromExistingTheme("WELTADOR");
         theme.Name = name;
         theme.StartingTheme = false;
         return theme;
      }

      [Fact]
      public void SavedThemeBecomesCurrentAndControlTakesItsColours()
      {
         Assert.Equal("WELTADOR", ElredorThemeManager.CurrentTheme);
         var dark = NewTheme("Dark");
         dark.IsDarkTheme = true;
         // Overrides Background on the _Common control, the same entry that ThemedPanel reads
         // through ElredorThemedStyles.Common.
         dark.ModifyPropertyValue("_Common", "Background", "System.Drawing.Color", Color.Black);
         Assert.True(dark.Save());

         using (var panel = new ThemedPanel()) {
            ElredorThemeManager.ApplyThemeOnControl(panel);
            // The panel gets the starting theme's white before any switch; colours are compared as
            // ARGB because Color equality also compares known-colour names.
            Assert.Equal(Color.White.ToArgb(), panel.BackColor.ToArgb());

            bool changed = false;
            EventHandler handler = (s, e) => changed = true;
            ElredorThemeManager.ThemeChanged += handler;
            // The handler is detached in finally, so a failed switch does not leave it subscribed
            // on the static event for later tests.
            try {
               Assert.True(ElredorThemeManager.SetCurrentTheme("Dark"));
            }
            finally {
               ElredorThemeManager.ThemeChanged -= handler;
            }

            Assert.True(changed);
            Assert.True(ElredorThemeManager.IsDarkTheme);
            Assert.Equal(Color.Black.ToArgb(), panel.BackColor.ToArgb());
         }
         // An unknown name returns false and keeps Dark as the current theme.
         Assert.False(ElredorThemeManager.SetCurrentTheme("NoSuchTheme"));
         Assert.Equal("Dark", ElredorThemeManager.CurrentTheme);
      }

      [Fact]
      public void ShippedArchiveSwitchesAmongTheNamedThemes()
      {
         // 055's archive as copied beside the program (themes\themes.zip).
         Assert.True(ElredorThemeManager.Start(AppDomain.CurrentDomain.BaseDirectory));
         Assert.Equal("WELTADOR", ElredorThemeManager.CurrentTheme);
         // Collects one ARGB value per switch; a set the size of the enum's name list means no two
         // themes share a background.
         var backgrounds = new System.Collections.Generic.HashSet<int>();
         foreach (string name in Enum.GetNames(typeof(ThemeNamesEnum))) {
            Assert.True(ElredorThemeManager.SetCurrentTheme(name), name);
            backgrounds.Add(ElredorThemedStyles.Common.Background.ToArgb());
         }
         // Each theme has a background of its own.
         Assert.Equal(Enum.GetNames(typeof(ThemeNamesEnum)).Length, backgrounds.Count);
      }

      [Fact]
      public void PaletteReferenceResolvesAgainstThemePaletteThenDefaultPalette()
      {
         var theme = NewTheme("Palette");
         // Index 0 is the _Common control copied from the starting theme; the Primary colour added
         // to it serves as this theme's palette entry.
         var common = theme.ElredorControls[0];
         common.ControlProperties.Add(new ElredorProperty("Primary", Color.Red));
         var area = new ElredorControl("_ExplorerTop", "N/A", "N/A");
         // Three references: Primary is in the theme's palette, Secondary only in the default
         // palette, and NoSuchPaletteEntry in neither.
         area.ControlProperties.Add(new ElredorProperty("TitleBarBackground", new ElredorPaletteColor("Primary")));
         area.ControlProperties.Add(new ElredorProperty("Secondary", new ElredorPaletteColor("Secondary")));
         area.ControlProperties.Add(new ElredorProperty("Foreground", new ElredorPaletteColor("NoSuchPaletteEntry")));
         theme.ElredorControls.Add(area);
         Assert.True(theme.Save());
         Assert.True(ElredorThemeManager.SetCurrentTheme("Palette"));

         Assert.Equal(Color.Red.ToArgb(), ElredorThemedStyles.ExplorerTop.TitleBarBackground.ToArgb());
         // Not in the theme's palette: the default palette colour of that name.
         Assert.Equal(Color.FromArgb(149, 194, 61).ToArgb(), ElredorThemeManager.GetColor("_ExplorerTop", "Secondary", Color.Empty).ToArgb());
         // No palette entry of that name at all: the caller's default.
         Assert.Equal(Color.Olive, ElredorThemeManager.GetColor("_ExplorerTop", "Foreground", Color.Olive));
      }

      [Fact]
      public void ImageResourceIsStoredWithThemeAndMatchedToDpi()
      {
         var theme = NewTheme("Images");
         // Writes two square PNGs of 16 and 32 pixels; their names carry the size suffix used to
         // tell the variants of the Logo resource apart.
         foreach (int size in new[] { 16, 32 }) {
            string file = Path.Combine(dir, "Logo_" + size + "x" + size + ".png");
            using (var bitmap = new Bitmap(size, size)) {
               bitmap.Save(file, ImageFormat.Png);
            }
            var resource = new ElredorResource("Logo_" + size + "x" + size, "logo", file, "FNDWIN", false);
            // With ImportResourceFile set, SaveThemeResources copies the file into the theme's
            // storage; the path asserted below ends in the Images_Resources folder.
            resource.ImportResourceFile = true;
            theme.ElredorResources.Add(resource);
         }
         // Both saves must succeed before the theme can be made current and its resources looked
         // up.
         Assert.True(theme.SaveThemeResources());
         Assert.True(theme.Save());
         Assert.True(ElredorThemeManager.SetCurrentTheme("Images"));

         Assert.EndsWith("Images_Resources/Logo_32x32.png", ElredorThemeManager.GetResourceFilePath("FNDWIN/Logo_32x32"));
         Assert.Equal(32, ElredorThemeManager.GetBitmap("FNDWIN/Logo_32x32", false).Width);
         // The unsized name finds only the variant matched to the screen DPI.
         Assert.Null(ElredorThemeManager.GetBitmap("FNDWIN/Logo", false));
         // With one argument, GetBitmap returns the variant matched to the DPI, whose width is 16
         // scaled by ScaleF and rounded; for example, a factor of 1.5 gives 24.
         Assert.Equal((int)Math.Round(ElredorDPIUtilities.ScaleF(16)), ElredorThemeManager.GetBitmap("FNDWIN/Logo").Width);
      }
   }
}
