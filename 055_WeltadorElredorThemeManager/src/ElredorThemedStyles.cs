/*
 * Supplies the colours, fonts, bitmaps and sizes the client draws with, grouped by screen area
 * into nested static classes. Most colour and font properties call GetColor or GetFont with three
 * things: their class's control key, their own property name and a palette entry. The helper reads
 * that palette entry from the built-in defaults and hands it to ElredorThemeManager as the default
 * value. Some colours call ElredorThemeManager.GetColor directly with a fixed RGB default, bitmaps
 * are fetched by a path string alone, and integer sizes go through GetInt with a literal. Apart
 * from the two default palette objects, no state is shared.
 */
using System.Drawing;

namespace Weltador.Elredor.ThemeManager
{
   /// <summary>
   /// Static entry point for every themed colour, font, image and size in the client. Each nested
   /// class covers one screen area and passes its own control key to the theme lookups. Every
   /// getter asks ElredorThemeManager again on each read and nothing is cached here, so a value read
   /// after the theme changes reflects the new theme.
   /// </summary>
   public static class ElredorThemedStyles
   {
      /// <summary>
      /// Created once by the type initializer, before the first member of ElredorThemedStyles is used.
      /// Every palette fallback in this file is indexed from these two instances.
      /// </summary>
      private static DefaultPaletteColors defaultPaletteColors = new DefaultPaletteColors();
      private static DefaultPaletteFonts defaultPaletteFonts = new DefaultPaletteFonts();
      
      /// <summary>
      /// Returns the built-in palette colour for one enum value straight from the default palette,
      /// without going through ElredorThemeManager. Other code in the assembly can use it to get
      /// the baseline a themed colour starts from, for example
      /// GetDefaultPaletteColor(PaletteColors.Primary) for Common.Primary.
      /// </summary>
      internal static Color GetDefaultPaletteColor(PaletteColors paletteColor)
      {
         return defaultPaletteColors[paletteColor];
      }
      
      /// <summary>
      /// Font counterpart of GetDefaultPaletteColor: indexes the built-in default fonts by enum
      /// value and never consults the theme manager.
      /// </summary>
      internal static Font GetDefaultPaletteFont(PaletteFonts paletteFont)
      {
         return defaultPaletteFonts[paletteFont];
      }

      /// <summary>
      /// Forwards to ElredorThemeManager.GetBoolean unchanged. Unlike GetColor and GetFont, the
      /// default here is a plain value from the caller rather than a palette entry.
      /// </summary>
      private static bool GetBool(string control, string propertyName, bool defaultValue)
      {  
         return ElredorThemeManager.GetBoolean(control, propertyName, defaultValue);
      }
      
      private static int GetInt(string control, string propertyName, int defaultValue)
      {  
         return defaultValue;
      }

      /// <summary>
      /// The palette entry is read from the default palette on every call, before
      /// ElredorThemeManager is asked, and the result goes in as the default argument. Worked
      /// example: Common.FrameColor becomes GetPaletteColor("_Common", "FrameColor",
      /// defaultPaletteColors[PaletteColors.Primary]). Changing which enum value a property passes
      /// changes only this default. It does not change the key the theme is read under.
      /// </summary>
      private static Color GetColor(string control, string propertyName, PaletteColors paletteColor)
      {         
         return ElredorThemeManager.GetPaletteColor(control, propertyName, defaultPaletteColors[paletteColor]);
      }
      
      /// <summary>
      /// Same shape as GetColor, for fonts. For example, TabControl.Font becomes
      /// GetPaletteFont("_TabControl", "Font", defaultPaletteFonts[PaletteFonts.NormalStrong]). The
      /// key pair sent to the theme manager is the control constant of the calling class plus the
      /// literal property name.
      /// </summary>
      private static Font GetFont(string control, string propertyName, PaletteFonts paletteFont)
      {
         return ElredorThemeManager.GetPaletteFont(control, propertyName, defaultPaletteFonts[paletteFont]);
      }

      #region Common

      /// <summary>
      /// Settings shared across the client rather than tied to one screen area, all read under the
      /// "_Common" key.
      /// </summary>
      public static class Common
      {
         /// <summary>
         /// Each nested class declares its own private control constant, and that constant is the
         /// first argument of every lookup inside it. This is why "Background" here and
         /// "Background" in Navigator or Feature are separate theme entries that can be set apart.
         /// </summary>
         private const string control = "_Common";
         
         #region Coloured styles
         #region Method returned styles
         /// <summary>
         /// Uses the same Background palette entry as DataFieldBackground and Common.Background.
         /// Because the property names differ, a theme can still give each of the three its own
         /// colour.
         /// </summary>
         public static Color ExplorerBackground
         {
            get { return GetColor(control, "ExplorerBackground", PaletteColors.Background); }
         }

         /// <summary>
         /// Starts from the same palette entry as SignalAlarmBackground further down, but is read
         /// under the name "AlarmBackground". The two can therefore differ once a theme sets one of
         /// them.
         /// </summary>
         public static Color AlarmBackground
         {
            get { return GetColor(control, "AlarmBackground", PaletteColors.SignalAlarmBackground); }
         }

         /// <summary>
         /// Paired with AlarmBackground. It falls back to SignalAlarmForeground so that text drawn
         /// on the alarm background starts from the matching palette pair.
         /// </summary>
         public static Color AlarmForeground
         {
            get { return GetColor(control, "AlarmForeground", PaletteColors.SignalAlarmForeground); }
         }

         public static Color DataFieldBackground
         {
            get { return GetColor(control, "DataFieldBackground", PaletteColors.Background); }
         }

         /// <summary>
         /// Group box borders start from NeutralLight, the same entry DialogFooterColor uses below.
         /// </summary>
         public static Color GroupBoxBorderColor
         {
            get { return GetColor(control, "GroupBoxBorderColor", PaletteColors.NeutralLight); }
         }

         /// <summary>
         /// FrameColor and DialogBannerColor both start from Primary. Keeping separate names lets a
         /// theme tint dialog banners without touching frames.
         /// </summary>
         public static Color FrameColor
         {
            get { return GetColor(control, "FrameColor", PaletteColors.Primary); }
         }

         public static Color DialogBannerColor
         {
            get { return GetColor(control, "DialogBannerColor", PaletteColors.Primary); }
         }

         /// <summary>
         /// The footer starts from NeutralLight, while the banner above uses Primary. A dialog's
         /// top and bottom edges therefore differ by default.
         /// </summary>
         public static Color DialogFooterColor
         {
            get { return GetColor(control, "DialogFooterColor", PaletteColors.NeutralLight); }
         }

         /// <summary>
         /// Read under its own name with 8 as the value given, the same 8 as
         /// DockedRecordSelectorSplitterWidth. Nothing links the two, so changing one literal
         /// leaves the other alone.
         /// </summary>
         public static int ExplorerNavigatorWorkAreaSplitterWidth
         {
            get { return GetInt(control, "ExplorerNavigatorWorkAreaSplitterWidth", 8); }
         }

         public static int DockedRecordSelectorSplitterWidth
         {
            get { return GetInt(control, "DockedRecordSelectorSplitterWidth", 8); }
         }

         /// <summary>
         /// 250 is passed as the value for the docked record selector's starting splitter distance.
         /// It sits next to the 8 width above but is read under a separate name.
         /// </summary>
         public static int DockedRecordSelectorDefaultSplitterDistance
         {
            get { return GetInt(control, "DockedRecordSelectorDefaultSplitterDistance", 250); }
         }
         
         #endregion Method returned styles

         #region Palette copy styles         
         /// <summary>
         /// In this region each property name is spelled exactly like its PaletteColors entry. So
         /// Common.X and GetDefaultPaletteColor(PaletteColors.X) start from the same colour, and a
         /// theme can still override Common.X under "_Common".
         /// </summary>
         public static Color Background 
         {
            get { return GetColor(control, "Background", PaletteColors.Background); }
         }

         public static Color Foreground 
         {
            get { return GetColor(control, "Foreground", PaletteColors.Foreground); }
         }

         /// <summary>
         /// Returns whatever the Transparent palette entry holds, passed through the theme lookup
         /// like any other colour. Renaming it would change the key a theme must use.
         /// </summary>
         public static Color Transparent 
         {
            get { return GetColor(control, "Transparent", PaletteColors.Transparent); }
         }         

         /// <summary>
         /// The Primary family (Primary, PrimaryLight, PrimaryVeryLight, PrimaryDark and the two
         /// foregrounds) is exposed one property per palette entry. It is what the area classes
         /// below mostly fall back to for headers and bars.
         /// </summary>
         public static Color Primary 
         {
            get { return GetColor(control, "Primary", PaletteColors.Primary); }
         }

         public static Color PrimaryLight 
         {
            get { return GetColor(control, "PrimaryLight", PaletteColors.PrimaryLight); }
         }

         public static Color PrimaryVeryLight 
         {
            get { return GetColor(control, "PrimaryVeryLight", PaletteColors.PrimaryVeryLight); }
         }

         public static Color PrimaryDark 
         {
            get { return GetColor(control, "PrimaryDark", PaletteColors.PrimaryDark); }
         }

         /// <summary>
         /// PrimaryForeground is the fallback for text drawn on Primary-coloured areas elsewhere,
         /// such as the main menu, breadcrumb, ribbon and dialog banner text.
         /// </summary>
         public static Color PrimaryForeground 
         {
            get { return GetColor(control, "PrimaryForeground", PaletteColors.PrimaryForeground); }
         }

         public static Color PrimaryForegroundDark 
         {
            get { return GetColor(control, "PrimaryForegroundDark", PaletteColors.PrimaryForegroundDark); }
         }

         /// <summary>
         /// Secondary is the fallback for selection and highlight fills in several areas below,
         /// including grid cells, navigator nodes, index list selection and the matrix.
         /// </summary>
         public static Color Secondary 
         {
            get { return GetColor(control, "Secondary", PaletteColors.Secondary); }
         }

         public static Color SecondaryLight 
         {
            get { return GetColor(control, "SecondaryLight", PaletteColors.SecondaryLight); }
         }

         public static Color SecondaryDark 
         {
            get { return GetColor(control, "SecondaryDark", PaletteColors.SecondaryDark); }
         }

         public static Color Tertiary 
         {
            get { return GetColor(control, "Tertiary", PaletteColors.Tertiary); }
         }
         
         /// <summary>
         /// The Neutral range runs VeryLight, Light, plain, Dark, VeryDark, ExtraDark. Area classes
         /// pick from it for borders, grid lines and muted text.
         /// </summary>
         public static Color Neutral 
         {
            get { return GetColor(control, "Neutral", PaletteColors.Neutral); }
         }

         public static Color NeutralLight 
         {
            get { return GetColor(control, "NeutralLight", PaletteColors.NeutralLight); }
         }

         public static Color NeutralVeryLight 
         {
            get { return GetColor(control, "NeutralVeryLight", PaletteColors.NeutralVeryLight); }
         }

         public static Color NeutralDark 
         {
            get { return GetColor(control, "NeutralDark", PaletteColors.NeutralDark); }
         }

         public static Color NeutralVeryDark 
         {
            get { return GetColor(control, "NeutralVeryDark", PaletteColors.NeutralVeryDark); }
         }

         public static Color NeutralExtraDark 
         {
            get { return GetColor(control, "NeutralExtraDark", PaletteColors.NeutralExtraDark); }
         }

         /// <summary>
         /// Alert is also the fallback for ExplorerTop.CaptionButtonClosePressedBackground.
         /// Changing the palette entry moves both, but overriding the property name here does not.
         /// </summary>
         public static Color Alert 
         {
            get { return GetColor(control, "Alert", PaletteColors.Alert); }
         }

         public static Color Highlight 
         {
            get { return GetColor(control, "Highlight", PaletteColors.Highlight); }
         }

         /// <summary>
         /// Same palette entry as AlarmBackground, under a different theme name, so the two can be
         /// themed independently.
         /// </summary>
         public static Color SignalAlarmBackground 
         {
            get { return GetColor(control, "SignalAlarmBackground", PaletteColors.SignalAlarmBackground); }
         }

         public static Color SignalAlarmForeground 
         {
            get { return GetColor(control, "SignalAlarmForeground", PaletteColors.SignalAlarmForeground); }
         }

         /// <summary>
         /// Disabled backs TabControl.TextDisabled. DisabledLight backs
         /// Feature.ToolbarItemDisabledForeground.
         /// </summary>
         public static Color Disabled 
         {
            get { return GetColor(control, "Disabled", PaletteColors.Disabled); }
         }

         public static Color DisabledLight 
         {
            get { return GetColor(control, "DisabledLight", PaletteColors.DisabledLight); }
         }

         /// <summary>
         /// Shadow colours for active and inactive windows come as a pair and are read under
         /// separate names.
         /// </summary>
         public static Color WindowActiveShadow 
         {
            get { return GetColor(control, "WindowActiveShadow", PaletteColors.WindowActiveShadow); }
         }

         public static Color WindowInactiveShadow 
         {
            get { return GetColor(control, "WindowInactiveShadow", PaletteColors.WindowInactiveShadow); }
         }

         public static Color LinkForeColor
         {
            // Skips the palette. It calls ElredorThemeManager.GetColor, not GetPaletteColor, with
            // a literal default. FromArgb with three arguments sets alpha to 255, so the default
            // is opaque RGB (0, 0, 255), and a new Color is built on every read.
            get { return ElredorThemeManager.GetColor(control, "LinkForeColor", System.Drawing.Color.FromArgb(0, 0, 255)); }
         }

         /// <summary>
         /// Text colour for the dialog banner. It starts from PrimaryForeground because
         /// DialogBannerColor starts from Primary, and the two are meant to stay readable together.
         /// </summary>
         public static Color DialogBannerForeColor
         {
            get { return GetColor(control, "DialogBannerForeColor", PaletteColors.PrimaryForeground); }
         }

         #endregion Palette copy styles
         #endregion Coloured styles
         #region Font styles

         /// <summary>
         /// Fonts follow the same scheme as the palette copy colours: each name matches a
         /// PaletteFonts entry and is read under "_Common".
         /// </summary>
         public static Font Title 
         {
            get { return GetFont(control, "Title", PaletteFonts.Title); }
         }

         public static Font Normal 
         {
            get { return GetFont(control, "Normal", PaletteFonts.Normal); }
         }

         public static Font NormalStrong 
         {
            get { return GetFont(control, "NormalStrong", PaletteFonts.NormalStrong); }
         }

         public static Font LargeStrong 
         {
            get { return GetFont(control, "LargeStrong", PaletteFonts.LargeStrong); }
         }

         /// <summary>
         /// NormalStrikeout is also the fallback for Navigator.HiddenNodeFont, which draws hidden
         /// nodes struck through by default.
         /// </summary>
         public static Font NormalStrikeout 
         {
            get { return GetFont(control, "NormalStrikeout", PaletteFonts.NormalStrikeout); }
         }

         #endregion Font styles
      }

      #endregion Common
      
      #region Explorer - Top

      /// <summary>
      /// Title bar, main menu, address bar, breadcrumb, toolbar, search box, busy indicator and
      /// caption buttons, all read under "_ExplorerTop" except the bitmaps.
      /// </summary>
      public static class ExplorerTop
      {
         private const string control = "_ExplorerTop";
         
         #region Coloured styles
         #region Method returned styles
         /// <summary>
         /// Bitmaps are fetched by path string alone. The "_ExplorerTop" control key plays no part
         /// in the lookup, so two classes asking for the same path get the same entry.
         /// </summary>
         public static Image ToolbarDropDownArrowImage
         {
            get { return ElredorThemeManager.GetBitmap("FNDWIN/DropDownIcon"); }
         }

         /// <summary>
         /// Separator bitmap drawn between breadcrumb segments. It comes from the same path scheme
         /// as the other FNDWIN bitmaps.
         /// </summary>
         public static Image BreadCrumbSeparatorImage
         {
            get { return ElredorThemeManager.GetBitmap("FNDWIN/BreadcrumbSeparator"); }
         }

         public static Image BreadCrumbIndexImage
         {
            get { return ElredorThemeManager.GetBitmap("FNDWIN/BreadcrumbIndexIcon"); }
         }

         #endregion Method returned styles
         #region Palette copy styles

         /// <summary>
         /// The title bar text starts from PrimaryVeryLight on a Primary background, rather than
         /// from PrimaryForeground as the menu and breadcrumb do.
         /// </summary>
         public static Color TitleBarBackground 
         {
            get { return GetColor(control, "TitleBarBackground", PaletteColors.Primary); }
         }

         public static Color TitleBarForeground 
         {
            get { return GetColor(control, "TitleBarForeground", PaletteColors.PrimaryVeryLight); }
         }

         public static Color MainMenuBackground 
         {
            get { return GetColor(control, "MainMenuBackground", PaletteColors.Primary); }
         }

         /// <summary>
         /// The hover colour steps one palette shade lighter than MainMenuBackground, from Primary
         /// to PrimaryLight. The breadcrumb and toolbar hover colours below follow the same
         /// pattern.
         /// </summary>
         public static Color MainMenuBackgroundHover 
         {
            get { return GetColor(control, "MainMenuBackgroundHover", PaletteColors.PrimaryLight); }
         }

         public static Color MainMenuForeground 
         {
            get { return GetColor(control, "MainMenuForeground", PaletteColors.PrimaryForeground); }
         }

         /// <summary>
         /// Item borders start from the general Background entry, not from a Primary shade, so they
         /// contrast with the Primary menu fill.
         /// </summary>
         public static Color MainMenuItemBorder 
         {
            get { return GetColor(control, "MainMenuItemBorder", PaletteColors.Background); }
         }

         public static Color AddressBarForeground 
         {
            get { return GetColor(control, "AddressBarForeground", PaletteColors.PrimaryForeground); }
         }

         /// <summary>
         /// The address bar sits on PrimaryLight with PrimaryForeground text. The search box below
         /// also uses PrimaryLight, but with Background for its text.
         /// </summary>
         public static Color AddressBarBackground 
         {
            get { return GetColor(control, "AddressBarBackground", PaletteColors.PrimaryLight); }
         }

          
         public static Color BreadCrumbBackground 
         {
            get { return GetColor(control, "BreadCrumbBackground", PaletteColors.Primary); }
         }

         public static Color BreadCrumbForeground 
         {
            get { return GetColor(control, "BreadCrumbForeground", PaletteColors.PrimaryForeground); }
         }

         public static Color BreadCrumbBackgroundHover 
         {
            get { return GetColor(control, "BreadCrumbBackgroundHover", PaletteColors.PrimaryLight); }
         }

         /// <summary>
         /// The breadcrumb highlight uses the shared Highlight palette entry, the same default
         /// RibbonHighlight and NodeHighlightedForeground start from.
         /// </summary>
         public static Color BreadCrumbHighlight 
         {
            get { return GetColor(control, "BreadCrumbHighlight", PaletteColors.Highlight); }
         }

         public static Color ToolbarBackground 
         {
            get { return GetColor(control, "ToolbarBackground", PaletteColors.Primary); }
         }

         /// <summary>
         /// The toolbar separator and toolbar hover share PrimaryLight by default, so a separator
         /// under a hovered item blends in unless a theme sets them apart.
         /// </summary>
         public static Color ToolbarSeparator 
         {
            get { return GetColor(control, "ToolbarSeparator", PaletteColors.PrimaryLight); }
         }

         public static Color ToolbarBackgroundHover 
         {
            get { return GetColor(control, "ToolbarBackgroundHover", PaletteColors.PrimaryLight); }
         }

         /// <summary>
         /// Colour for the drop-down arrow. It sits beside ToolbarDropDownArrowImage, which is a
         /// bitmap fetched by path and not tinted by anything in this class.
         /// </summary>
         public static Color ToolbarDropDownArrow 
         {
            get { return GetColor(control, "ToolbarDropDownArrow", PaletteColors.Background); }
         }

         public static Color ApplicationSearchBoxForeground 
         {
            get { return GetColor(control, "ApplicationSearchBoxForeground", PaletteColors.Background); }
         }

         public static Color ApplicationSearchBoxBackground 
         {
            get { return GetColor(control, "ApplicationSearchBoxBackground", PaletteColors.PrimaryLight); }
         }

         /// <summary>
         /// The disabled state swaps the search box fill from PrimaryLight to Neutral. The
         /// placeholder text in turn moves from PrimaryDark to NeutralVeryDark.
         /// </summary>
         public static Color ApplicationSearchBoxDisabledBackground 
         {
            get { return GetColor(control, "ApplicationSearchBoxDisabledBackground", PaletteColors.Neutral); }
         }

         public static Color ApplicationSearchBoxPlaceholderForeground 
         {
            get { return GetColor(control, "ApplicationSearchBoxPlaceholderForeground", PaletteColors.PrimaryDark); }
         }

         public static Color ApplicationSearchBoxPlaceholderDisabledForeground 
         {
            get { return GetColor(control, "ApplicationSearchBoxPlaceholderDisabledForeground", PaletteColors.NeutralVeryDark); }
         }

         /// <summary>
         /// The busy indicator uses the same PrimaryLight and Background pair as the search box
         /// fill and text.
         /// </summary>
         public static Color BusyIndicatorBackground 
         {
            get { return GetColor(control, "BusyIndicatorBackground", PaletteColors.PrimaryLight); }
         }

         public static Color BusyIndicatorForeground 
         {
            get { return GetColor(control, "BusyIndicatorForeground", PaletteColors.Background); }
         }
         #endregion Palette copy styles
         #endregion Coloured styles

         #region Font styles
         /// <summary>
         /// The address bar, both search box fonts and the title bar font all start from Normal.
         /// BreadCrumbFont is the only font here that starts from LargeStrong.
         /// </summary>
         public static Font AddressBarFont 
         {
            get { return GetFont(control, "AddressBarFont", PaletteFonts.Normal); }
         }

         public static Font BreadCrumbFont 
         {
            get { return GetFont(control, "BreadCrumbFont", PaletteFonts.LargeStrong); }
         }

         public static Font ApplicationSearchBoxFont 
         {
            get { return GetFont(control, "ApplicationSearchBoxFont", PaletteFonts.Normal); }
         }

         public static Font ApplicationSearchBoxPlaceholderFont 
         {
            get { return GetFont(control, "ApplicationSearchBoxPlaceholderFont", PaletteFonts.Normal); }
         }

         public static Font TitleBarFont 
         {
            get { return GetFont(control, "TitleBarFont", PaletteFonts.Normal); }
         }
         #endregion Font styles
         #region Caption button styles

         /// <summary>
         /// Caption button colours: the foreground starts from PrimaryVeryLight to match the title
         /// bar text, and hover switches to Background text on PrimaryLight.
         /// </summary>
         public static Color CaptionButtonForeground 
         {
            get { return GetColor(control, "CaptionButtonForeground", PaletteColors.PrimaryVeryLight); }
         }

         public static Color CaptionButtonHoverForeground 
         {
            get { return GetColor(control, "CaptionButtonHoverForeground", PaletteColors.Background); }
         }

         public static Color CaptionButtonHoverBackground 
         {
            get { return GetColor(control, "CaptionButtonHoverBackground", PaletteColors.PrimaryLight); }
         }

         /// <summary>
         /// The pressed fill for the ordinary caption buttons starts from NeutralExtraDark. The
         /// close button has its own pressed colour starting from Alert.
         /// </summary>
         public static Color CaptionButtonPressedBackground 
         {
            get { return GetColor(control, "CaptionButtonPressedBackground", PaletteColors.NeutralExtraDark); }
         }

         public static Color CaptionButtonClosePressedBackground 
         {
            get { return GetColor(control, "CaptionButtonClosePressedBackground", PaletteColors.Alert); }
         }
               

         /// <summary>
         /// The four caption button bitmaps pass false as a second argument to GetBitmap, which the
         /// other bitmap getters in this file leave out.
         /// </summary>
         public static Image CaptionButtonMinimizeImage 
         {
            get { return ElredorThemeManager.GetBitmap("FNDWIN/ControlBoxMinimize", false); }
         }

         public static Image CaptionButtonMaximizeImage 
         {
            get { return ElredorThemeManager.GetBitmap("FNDWIN/ControlBoxMaximize", false); }
         }

         public static Image CaptionButtonCloseImage 
         {
            get { return ElredorThemeManager.GetBitmap("FNDWIN/ControlBoxClose", false); }
         }

         /// <summary>
         /// The restore bitmap goes with the maximize bitmap above; both are fetched afresh on each
         /// read like every getter here.
         /// </summary>
         public static Image CaptionButtonRestoreImage 
         {
            get { return ElredorThemeManager.GetBitmap("FNDWIN/ControlBoxRestore", false); }
         }

         #endregion Caption button styles
      }

      #endregion Explorer - Top
      #region Explorer - Bottom
      
      /// <summary>
      /// Logo, context pane, ribbon and footer settings under "_ExplorerBottom".
      /// </summary>
      public static class ExplorerBottom
      {
         private const string control = "_ExplorerBottom";
         
         #region Coloured styles
         #region Method returned styles
         /// <summary>
         /// Fetched by path only, like the other FNDWIN bitmaps; the "_ExplorerBottom" key is not
         /// involved.
         /// </summary>
         public static Image WeltadorLogoImage
         {
            get { return ElredorThemeManager.GetBitmap("FNDWIN/WeltadorLogo"); }
         }
         #endregion Method returned styles
          #region Palette copy styles
         
         public static Color ContextPaneBackground 
         {
            get { return GetColor(control, "ContextPaneBackground", PaletteColors.Background); }
         }

         /// <summary>
         /// The top grip of the context pane starts from Neutral, one step darker than nothing else
         /// in this class, so it stands out against the Background pane.
         /// </summary>
         public static Color ContextPaneTopGripBackground 
         {
            get { return GetColor(control, "ContextPaneTopGripBackground", PaletteColors.Neutral); }
         }

         /// <summary>
         /// Context pane links start as NeutralExtraDark text on a Secondary fill.
         /// </summary>
         public static Color ContextPaneLinkBackground 
         {
            get { return GetColor(control, "ContextPaneLinkBackground", PaletteColors.Secondary); }
         }

         public static Color ContextPaneLinkForeground 
         {
            get { return GetColor(control, "ContextPaneLinkForeground", PaletteColors.NeutralExtraDark); }
         }

         public static Color RibbonForeground 
         {
            get { return GetColor(control, "RibbonForeground", PaletteColors.PrimaryForeground); }
         }

         /// <summary>
         /// Disabled ribbon text starts from NeutralLight instead of the Disabled palette entries
         /// used by TabControl and Feature.
         /// </summary>
         public static Color RibbonForegroundDisabled 
         {
            get { return GetColor(control, "RibbonForegroundDisabled", PaletteColors.NeutralLight); }
         }

         public static Color RibbonHighlight 
         {
            get { return GetColor(control, "RibbonHighlight", PaletteColors.Highlight); }
         }

         /// <summary>
         /// The footer and its hover use NeutralDark and NeutralExtraDark here. Navigator's footer
         /// starts one shade darker, at NeutralVeryDark, under its own key.
         /// </summary>
         public static Color FooterBackground 
         {
            get { return GetColor(control, "FooterBackground", PaletteColors.NeutralDark); }
         }

         public static Color FooterHoverBackground 
         {
            get { return GetColor(control, "FooterHoverBackground", PaletteColors.NeutralExtraDark); }
         }
         
         #endregion Palette copy styles
         #endregion Coloured styles

         #region Font styles
         /// <summary>
         /// Ribbon text starts from LargeStrong, the same default as ExplorerTop.BreadCrumbFont.
         /// </summary>
         public static Font RibbonFont 
         {
            get { return GetFont(control, "RibbonFont", PaletteFonts.LargeStrong); }
         }
         #endregion Font styles         
      }

      #endregion Explorer - Bottom
      #region Navigator

      /// <summary>
      /// Navigator tree, header, filter box, shortcuts and footer under "_Navigator".
      /// </summary>
      public static class Navigator
      {
         private const string control = "_Navigator";
         
         #region Coloured styles
         #region Method returned styles

         /// <summary>
         /// The three navigator bitmaps are fetched by path only. The pinned and unpinned show/hide
         /// images are two separate paths.
         /// </summary>
         public static Image NavigatorClearFilterImage
         {
            get { return ElredorThemeManager.GetBitmap("FNDWIN/NavigatorClearFilter"); }
         }

         public static Image ShowHideNavigatorTreeImage
         {
            get { return ElredorThemeManager.GetBitmap("FNDWIN/ShowHideNavigator"); }
         }

         public static Image ShowHideNavigatorTreePinnedImage
         {
            get { return ElredorThemeManager.GetBitmap("FNDWIN/ShowHideNavigatorPinned"); }
         }

         #endregion Method returned styles
         #region Palette copy styles

         /// <summary>
         /// The navigator background starts from NeutralLight, unlike Common.Background, which
         /// starts from Background. Same property name, different control key.
         /// </summary>
         public static Color Background 
         {
            get { return GetColor(control, "Background", PaletteColors.NeutralLight); }
         }

         /// <summary>
         /// The tree itself starts one shade lighter than the navigator background,
         /// NeutralVeryLight against NeutralLight.
         /// </summary>
         public static Color TreeViewBackground 
         {
            get { return GetColor(control, "TreeViewBackground", PaletteColors.NeutralVeryLight); }
         }

         public static Color HeaderForeground 
         {
            get { return GetColor(control, "HeaderForeground", PaletteColors.PrimaryForeground); }
         }

         /// <summary>
         /// The header and its full-screen variant both start from PrimaryDark. Hover moves to
         /// PrimaryLight.
         /// </summary>
         public static Color HeaderBackground 
         {
            get { return GetColor(control, "HeaderBackground", PaletteColors.PrimaryDark); }
         }

         public static Color HeaderHoverBackground 
         {
            get { return GetColor(control, "HeaderHoverBackground", PaletteColors.PrimaryLight); }
         }

         public static Color HeaderBackgroundFullScreen 
         {
            get { return GetColor(control, "HeaderBackgroundFullScreen", PaletteColors.PrimaryDark); }
         }

         public static Color FilterLabelForeground 
         {
            get { return GetColor(control, "FilterLabelForeground", PaletteColors.NeutralDark); }
         }

         /// <summary>
         /// The filter box fill matches the navigator Background default, NeutralLight, with a
         /// Neutral bottom border to separate it.
         /// </summary>
         public static Color FilterBackground 
         {
            get { return GetColor(control, "FilterBackground", PaletteColors.NeutralLight); }
         }

         public static Color FilterBottomBorder 
         {
            get { return GetColor(control, "FilterBottomBorder", PaletteColors.Neutral); }
         }

         /// <summary>
         /// Shortcut icons and chevrons start from Tertiary. On chevron hover the roles flip:
         /// Background text on a Tertiary fill.
         /// </summary>
         public static Color ShortcutIconColor 
         {
            get { return GetColor(control, "ShortcutIconColor", PaletteColors.Tertiary); }
         }

         public static Color ShortcutLabelColor 
         {
            get { return GetColor(control, "ShortcutLabelColor", PaletteColors.NeutralExtraDark); }
         }

         public static Color Shadow 
         {
            get { return GetColor(control, "Shadow", PaletteColors.Neutral); }
         }

         public static Color ShortcutIconHoverBackground 
         {
            get { return GetColor(control, "ShortcutIconHoverBackground", PaletteColors.NeutralVeryLight); }
         }

         /// <summary>
         /// The drop target indicator starts from Secondary, the same entry used for the selected
         /// node fill.
         /// </summary>
         public static Color ShortcutDropTargetIndicator 
         {
            get { return GetColor(control, "ShortcutDropTargetIndicator", PaletteColors.Secondary); }
         }

         public static Color ShortcutChevronForeground 
         {
            get { return GetColor(control, "ShortcutChevronForeground", PaletteColors.Tertiary); }
         }

         public static Color ShortcutChevronHoverForeground 
         {
            get { return GetColor(control, "ShortcutChevronHoverForeground", PaletteColors.Background); }
         }

         public static Color ShortcutChevronHoverBackground 
         {
            get { return GetColor(control, "ShortcutChevronHoverBackground", PaletteColors.Tertiary); }
         }

         /// <summary>
         /// The node states: plain and selected text start from Foreground, and the selected fill
         /// from Secondary. Filtered nodes use SecondaryDark, or PrimaryForeground when selected.
         /// Highlighted nodes use Highlight, or Background when selected.
         /// </summary>
         public static Color NodeForeground 
         {
            get { return GetColor(control, "NodeForeground", PaletteColors.Foreground); }
         }

         public static Color NodeSelectedBackground 
         {
            get { return GetColor(control, "NodeSelectedBackground", PaletteColors.Secondary); }
         }

         public static Color NodeSelectedForeground 
         {
            get { return GetColor(control, "NodeSelectedForeground", PaletteColors.Foreground); }
         }

         public static Color NodeFilteredForeground 
         {
            get { return GetColor(control, "NodeFilteredForeground", PaletteColors.SecondaryDark); }
         }

         public static Color NodeFilteredSelectedForeground 
         {
            get { return GetColor(control, "NodeFilteredSelectedForeground", PaletteColors.PrimaryForeground); }
         }

         public static Color NodeHighlightedForeground 
         {
            get { return GetColor(control, "NodeHighlightedForeground", PaletteColors.Highlight); }
         }

         public static Color NodeHighlightedSelectedForeground 
         {
            get { return GetColor(control, "NodeHighlightedSelectedForeground", PaletteColors.Background); }
         }

         /// <summary>
         /// The shortcuts/stream splitter and the splitter grip start from Neutral and
         /// NeutralLight; both are read under the navigator key.
         /// </summary>
         public static Color ShortcutsStreamSplitter 
         {
            get { return GetColor(control, "ShortcutsStreamSplitter", PaletteColors.Neutral); }
         }

         public static Color SplitterGripColor 
         {
            get { return GetColor(control, "SplitterGripColor", PaletteColors.NeutralLight); }
         }

         /// <summary>
         /// Navigator footer pair: NeutralVeryDark fill and NeutralExtraDark on hover.
         /// </summary>
         public static Color FooterBackground 
         {
            get { return GetColor(control, "FooterBackground", PaletteColors.NeutralVeryDark); }
         }

         public static Color FooterHoverBackground 
         {
            get { return GetColor(control, "FooterHoverBackground", PaletteColors.NeutralExtraDark); }
         }

         #endregion Palette copy styles
         #endregion Coloured styles
         #region Font styles
         /// <summary>
         /// A property named Font of type Font. Callers write Navigator.Font to get it; it is read
         /// under "_Navigator" with Normal as the default.
         /// </summary>
         public static Font Font 
         {
            get { return GetFont(control, "Font", PaletteFonts.Normal); }
         }

         public static Font FilterFont 
         {
            get { return GetFont(control, "FilterFont", PaletteFonts.NormalStrong); }
         }

         /// <summary>
         /// Hidden nodes are drawn with the strikeout font by default, Common's NormalStrikeout
         /// palette entry.
         /// </summary>
         public static Font HiddenNodeFont 
         {
            get { return GetFont(control, "HiddenNodeFont", PaletteFonts.NormalStrikeout); }
         }

         #endregion Font styles
      }

      #endregion Navigator
      #region Feature
      
      /// <summary>
      /// Feature view toolbar, menu, banner and dimension settings under "_Feature".
      /// </summary>
      public static class Feature
      {
         private const string control = "_Feature";
         
         #region Coloured styles
         #region Method returned styles
         /// <summary>
         /// The left and right overflow bitmaps are two separate paths.
         /// </summary>
         public static Image FeatureToolbarOverflowImageLeft
         {
            get { return ElredorThemeManager.GetBitmap("FNDWIN/FeatureToolbarOverflowLeft"); }
         }

         public static Image FeatureToolbarOverflowImageRight
         {
            get { return ElredorThemeManager.GetBitmap("FNDWIN/FeatureToolbarOverflowRight"); }
         }

         /// <summary>
         /// The drop-down arrows come in south-west and south-east variants, each with a separate
         /// hover bitmap whose path ends in "_Hover".
         /// </summary>
         public static Image ToolbarDropDownArrowSouthWestImage
         {
            get { return ElredorThemeManager.GetBitmap("FNDWIN/FeatureToolbarDropDownArrowSouthWest"); }
         }

         public static Image ToolbarDropDownArrowSouthWestHoverImage
         {
            get { return ElredorThemeManager.GetBitmap("FNDWIN/FeatureToolbarDropDownArrowSouthWest_Hover"); }
         }
         public static Image ToolbarDropDownArrowSouthEastImage
         {
            get { return ElredorThemeManager.GetBitmap("FNDWIN/FeatureToolbarDropDownArrowSouthEast"); }
         }

         public static Image ToolbarDropDownArrowSouthEastHoverImage
         {
            get { return ElredorThemeManager.GetBitmap("FNDWIN/FeatureToolbarDropDownArrowSouthEast_Hover"); }
         }

         #endregion Method returned styles
         #region Palette copy styles

         public static Color Background 
         {
            get { return GetColor(control, "Background", PaletteColors.Background); }
         }

         /// <summary>
         /// Pressed and selected toolbar fills fall back to the Transparent palette entry, so by
         /// default the toolbar background shows through.
         /// </summary>
         public static Color ToolbarPressedBackground 
         {
            get { return GetColor(control, "ToolbarPressedBackground", PaletteColors.Transparent); }
         }

         public static Color ToolbarItemSelectedBackground 
         {
            get { return GetColor(control, "ToolbarItemSelectedBackground", PaletteColors.Transparent); }
         }

         public static Color ToolbarMenuForeground 
         {
            get { return GetColor(control, "ToolbarMenuForeground", PaletteColors.Foreground); }
         }

         /// <summary>
         /// The toolbar menu starts from SecondaryLight with Foreground text. The selected menu
         /// item switches to Background.
         /// </summary>
         public static Color ToolbarMenuBackground 
         {
            get { return GetColor(control, "ToolbarMenuBackground", PaletteColors.SecondaryLight); }
         }

         public static Color ToolbarMenuItemSelectedBackground 
         {
            get { return GetColor(control, "ToolbarMenuItemSelectedBackground", PaletteColors.Background); }
         }

         /// <summary>
         /// Disabled toolbar items start from DisabledLight rather than Disabled.
         /// </summary>
         public static Color ToolbarItemDisabledForeground 
         {
            get { return GetColor(control, "ToolbarItemDisabledForeground", PaletteColors.DisabledLight); }
         }

         public static Color ToolbarIconForeground 
         {
            get { return GetColor(control, "ToolbarIconForeground", PaletteColors.Secondary); }
         }

         /// <summary>
         /// The banner starts as NeutralExtraDark text on Background, drawn with BannerTitleFont,
         /// which starts from Title.
         /// </summary>
         public static Color BannerBackground 
         {
            get { return GetColor(control, "BannerBackground", PaletteColors.Background); }
         }

         public static Color BannerForeground 
         {
            get { return GetColor(control, "BannerForeground", PaletteColors.NeutralExtraDark); }
         }

         #endregion Palette copy styles
         #endregion Coloured styles
         #region Font styles

         public static Font BannerTitleFont 
         {
            get { return GetFont(control, "BannerTitleFont", PaletteFonts.Title); }
         }

         #endregion Font styles
         #region Styles without method or Palette

         /// <summary>
         /// The banner drop-down has default and pressed bitmaps, fetched by path with no colour
         /// lookup.
         /// </summary>
         public static Image BannerDropDownDefaultImage
         {
            get { return ElredorThemeManager.GetBitmap("FNDWIN/BannerDropDownDefault"); }
         }

         public static Image BannerDropDownPressedImage
         {
            get { return ElredorThemeManager.GetBitmap("FNDWIN/BannerDropDownPressed"); }
         }

         #endregion Styles without method or Palette
         #region Dimension styles

         /// <summary>
         /// The left and right padding literals differ, 12 against 10; each is read under its own
         /// name.
         /// </summary>
         public static int PaddingLeft
         {
            get { return GetInt(control, "PaddingLeft", 12); }
         }

         public static int PaddingRight
         {
            get { return GetInt(control, "PaddingRight", 10); }
         }

         public static int BannerMarginLeft
         {
            get { return GetInt(control, "BannerMarginLeft", 10); }
         }

         /// <summary>
         /// BannerTextTopOffset 2 and BannerHeight 30 are separate literals. Nothing here keeps the
         /// offset inside the height, so changing one leaves the other as it is.
         /// </summary>
         public static int BannerTextTopOffset
         {
            get { return GetInt(control, "BannerTextTopOffset", 2); }
         }

         public static int BannerHeight
         {
            get { return GetInt(control, "BannerHeight", 30); }
         }

         #endregion Dimension styles
      }

      #endregion Feature
      #region TabControl
      
      /// <summary>
      /// Tab strip colours, font and sizes under "_TabControl".
      /// </summary>
      public static class TabControl
      {
         private const string control = "_TabControl";
         #region Coloured styles
         #region Palette copy styles

         public static Color Background 
         {
            get { return GetColor(control, "Background", PaletteColors.Background); }
         }

         /// <summary>
         /// An active tab is Primary with Background text. An inactive one is NeutralLight with
         /// Foreground text, and hover moves to PrimaryLight.
         /// </summary>
         public static Color TabActive 
         {
            get { return GetColor(control, "TabActive", PaletteColors.Primary); }
         }

         public static Color TabInactive 
         {
            get { return GetColor(control, "TabInactive", PaletteColors.NeutralLight); }
         }

         public static Color TabHover 
         {
            get { return GetColor(control, "TabHover", PaletteColors.PrimaryLight); }
         }

         public static Color TextActive 
         {
            get { return GetColor(control, "TextActive", PaletteColors.Background); }
         }

         public static Color TextInactive 
         {
            get { return GetColor(control, "TextInactive", PaletteColors.Foreground); }
         }

         /// <summary>
         /// Disabled tab text starts from the Disabled palette entry.
         /// </summary>
         public static Color TextDisabled 
         {
            get { return GetColor(control, "TextDisabled", PaletteColors.Disabled); }
         }

         #endregion Palette copy styles
         #endregion Coloured styles
         #region Font styles

         /// <summary>
         /// Tab captions start from NormalStrong, heavier than the Normal font most areas use.
         /// </summary>
         public static Font Font 
         {
            get { return GetFont(control, "Font", PaletteFonts.NormalStrong); }
         }

         #endregion Font styles
         #region Dimension styles

         /// <summary>
         /// The literals 2 and 1 are passed for the bar height and the border; each is read under
         /// its own name.
         /// </summary>
         public static int BarHeight
         {
            get { return GetInt(control, "BarHeight", 2); }
         }

         public static int Border
         {
            get { return GetInt(control, "Border", 1); }
         }

         #endregion Dimension styles
      }

      #endregion TabControl
      #region DataGrid

      /// <summary>
      /// Grid images, colours, fonts and sizes under "_DataGrid".
      /// </summary>
      public static class DataGrid
      {
         private const string control = "_DataGrid";
         #region Coloured styles
         #region Method returned styles

         /// <summary>
         /// Both grid bitmaps are fetched by path only; "FNDWIN/Zigma" is the path string as
         /// written.
         /// </summary>
         public static Image GridNewImage
         {
            get { return ElredorThemeManager.GetBitmap("FNDWIN/GridNew"); }
         }

         public static Image GridZigmaImage
         {
            get { return ElredorThemeManager.GetBitmap("FNDWIN/Zigma"); }
         }

         #endregion Method returned styles
         #region Palette copy styles

         public static Color GridBackground 
         {
            get { return GetColor(control, "GridBackground", PaletteColors.Background); }
         }

         public static Color CellBackground 
         {
            get { return GetColor(control, "CellBackground", PaletteColors.Background); }
         }

         /// <summary>
         /// Selected cells, the selected row line and the row header of the selected row all start
         /// from Secondary.
         /// </summary>
         public static Color SelectedCellBackground 
         {
            get { return GetColor(control, "SelectedCellBackground", PaletteColors.Secondary); }
         }

         /// <summary>
         /// The grid lines, column header fill and outer border all start from NeutralLight, so
         /// they blend by default.
         /// </summary>
         public static Color GridLineColor 
         {
            get { return GetColor(control, "GridLineColor", PaletteColors.NeutralLight); }
         }

         public static Color ColumnHeaderBackground 
         {
            get { return GetColor(control, "ColumnHeaderBackground", PaletteColors.NeutralLight); }
         }

         public static Color ColumnHeaderBorder 
         {
            get { return GetColor(control, "ColumnHeaderBorder", PaletteColors.Background); }
         }

         /// <summary>
         /// Row headers start from SecondaryLight, one shade lighter than the selected row header.
         /// </summary>
         public static Color RowHeaderBackground 
         {
            get { return GetColor(control, "RowHeaderBackground", PaletteColors.SecondaryLight); }
         }

         public static Color RowHeaderSelectedRowBackground 
         {
            get { return GetColor(control, "RowHeaderSelectedRowBackground", PaletteColors.Secondary); }
         }

         public static Color HeaderForeground 
         {
            get { return GetColor(control, "HeaderForeground", PaletteColors.Foreground); }
         }

         public static Color SelectedRowLineColor 
         {
            get { return GetColor(control, "SelectedRowLineColor", PaletteColors.Secondary); }
         }

         public static Color Border 
         {
            get { return GetColor(control, "Border", PaletteColors.NeutralLight); }
         }

         /// <summary>
         /// CellForeground, CellForegroundFixed and CellForegroundHighlight all start from
         /// Foreground. They look the same until a theme sets one of them.
         /// </summary>
         public static Color CellForeground 
         {
            get { return GetColor(control, "CellForeground", PaletteColors.Foreground); }
         }
         public static Color CellForegroundFixed
         {
            get { return GetColor(control, "CellForegroundFixed", PaletteColors.Foreground); }
         }

         public static Color CellForegroundHighlight
         {
            get { return GetColor(control, "CellForegroundHighlight", PaletteColors.Foreground); }
         }

         /// <summary>
         /// The row header marker starts from Background, which contrasts with the SecondaryLight
         /// row header fill.
         /// </summary>
         public static Color RowHeaderMarkerColor 
         {
            get { return GetColor(control, "RowHeaderMarkerColor", PaletteColors.Background); }
         }
         #endregion Palette copy styles
         #endregion Coloured styles
         #region Font styles

         /// <summary>
         /// The header font and cell font both start from Normal.
         /// </summary>
         public static Font HeaderFont 
         {
            get { return GetFont(control, "HeaderFont", PaletteFonts.Normal); }
         }

         public static Font Font 
         {
            get { return GetFont(control, "Font", PaletteFonts.Normal); }
         }

         #endregion Font styles
         #region Dimension styles

         /// <summary>
         /// ColHeaderTopMargin, EditorMargin and GridPadding all pass 5, and RowHeight passes 27.
         /// Each is a separate name, so changing one literal does not move the others.
         /// </summary>
         public static int ColHeaderTopMargin
         {
            get { return GetInt(control, "ColHeaderTopMargin", 5); }
         }

         public static int EditorMargin
         {
            get { return GetInt(control, "EditorMargin", 5); }
         }

         public static int RowHeight
         {
            get { return GetInt(control, "RowHeight", 27); }
         }

         public static int GridPadding
         {
            get { return GetInt(control, "GridPadding", 5); }
         }

         #endregion Dimension styles
      }

      #endregion DataGrid
      #region Graph
      
      /// <summary>
      /// Chart colours and fonts under "_Graph".
      /// </summary>
      public static class Graph
      {
         private const string control = "_Graph";
         #region Coloured styles
         #region Palette copy styles

         public static Color BackColor
         {
            get { return GetColor(control, "BackColor", PaletteColors.Background); }
         }

         /// <summary>
         /// Text and legend text start from NeutralExtraDark, on Background fills for the plot,
         /// ruler and legend.
         /// </summary>
         public static Color ForeColor
         {
            get { return GetColor(control, "ForeColor", PaletteColors.NeutralExtraDark); }
         }

         public static Color GridLineColor
         {
            get { return GetColor(control, "GridLineColor", PaletteColors.NeutralLight); }
         }

         /// <summary>
         /// The zero line starts from the same NeutralLight entry as the grid lines; only a theme
         /// entry for "ZeroLineColor" sets it apart.
         /// </summary>
         public static Color ZeroLineColor
         {
            get { return GetColor(control, "ZeroLineColor", PaletteColors.NeutralLight); }
         }

         public static Color RulerBackColor
         {
            get { return GetColor(control, "RulerBackColor", PaletteColors.Background); }
         }

         public static Color RulerForeColor
         {
            get { return GetColor(control, "RulerForeColor", PaletteColors.NeutralVeryDark); }
         }

         /// <summary>
         /// Slider pieces: fill and border start from Neutral, and the track behind them starts
         /// from NeutralLight.
         /// </summary>
         public static Color SliderColor
         {
            get { return GetColor(control, "SliderColor", PaletteColors.Neutral); }
         }

         public static Color SliderBackColor
         {
            get { return GetColor(control, "SliderBackColor", PaletteColors.NeutralLight); }
         }

         public static Color SliderBorderColor
         {
            get { return GetColor(control, "SliderBorderColor", PaletteColors.Neutral); }
         }

         public static Color LegendBackColor
         {
            get { return GetColor(control, "LegendBackColor", PaletteColors.Background); }
         }

         public static Color LegendForeColor
         {
            get { return GetColor(control, "LegendForeColor", PaletteColors.NeutralExtraDark); }
         }

         #endregion Palette copy styles
         #endregion Coloured styles
         #region Font styles

         /// <summary>
         /// The chart header font starts from Title and body text from Normal.
         /// </summary>
         public static Font HeaderFont
         {
            get { return GetFont(control, "HeaderFont", PaletteFonts.Title); }
         }

         public static Font Font
         {
            get { return GetFont(control, "Font", PaletteFonts.Normal); }
         }
         #endregion Font styles

         #region Colured styles
         #region Palette copy styles
         /// <summary>
         /// The crosshair and preview box are read under "_Graph" like the colours above, with
         /// NeutralExtraDark and Secondary as defaults.
         /// </summary>
         public static Color CrosshairColor
         {
            get { return GetColor(control, "CrosshairColor", PaletteColors.NeutralExtraDark); }
         }

         public static Color PreviewBoxColor
         {
            get { return GetColor(control, "PreviewBoxColor", PaletteColors.Secondary); }
         }         
         #endregion Palette copy styles
         #endregion Coloured styles
      }

      #endregion Graph
      #region XGantt

      /// <summary>
      /// Gantt chart colours, fonts and a fixed set of layer colours under "_XGantt".
      /// </summary>
      public static class XGantt
      {
         private const string control = "_XGantt";
         #region Coloured styles
         #region Palette copy styles

         public static Color BackColor
         {
            get { return GetColor(control, "BackColor", PaletteColors.Background); }
         }

         public static Color ForeColor
         {
            get { return GetColor(control, "ForeColor", PaletteColors.NeutralExtraDark); }
         }

         /// <summary>
         /// The header starts as Background text on PrimaryLight. The data table header instead
         /// uses PrimaryForeground on Secondary.
         /// </summary>
         public static Color HeaderBackground
         {
            get { return GetColor(control, "HeaderBackground", PaletteColors.PrimaryLight); }
         }

         public static Color HeaderForeground
         {
            get { return GetColor(control, "HeaderForeground", PaletteColors.Background); }
         }

         public static Color DataTableHeaderBackColor
         {
            get { return GetColor(control, "DataTableHeaderBackColor", PaletteColors.Secondary); }
         }

         public static Color DataTableHeaderForeColor
         {
            get { return GetColor(control, "DataTableHeaderForeColor", PaletteColors.PrimaryForeground); }
         }

         public static Color BorderColor
         {
            get { return GetColor(control, "BorderColor", PaletteColors.NeutralDark); }
         }

         /// <summary>
         /// The time scale has two rows. Row 1 starts as PrimaryForeground on Secondary and row 2
         /// as Foreground on NeutralLight.
         /// </summary>
         public static Color TimeScaleBackColor1
         {
            get { return GetColor(control, "TimeScaleBackColor1", PaletteColors.Secondary); }
         }

         public static Color TimeScaleBackColor2
         {
            get { return GetColor(control, "TimeScaleBackColor2", PaletteColors.NeutralLight); }
         }

         public static Color TimeScaleForeColor1
         {
            get { return GetColor(control, "TimeScaleForeColor1", PaletteColors.PrimaryForeground); }
         }

         public static Color TimeScaleForeColor2
         {
            get { return GetColor(control, "TimeScaleForeColor2", PaletteColors.Foreground); }
         }

         /// <summary>
         /// Grid lines start from Neutral here, a shade darker than the NeutralLight used by the
         /// DataGrid and Graph grid lines.
         /// </summary>
         public static Color GridLinesColor
         {
            get { return GetColor(control, "GridLinesColor", PaletteColors.Neutral); }
         }

         #endregion Palette copy styles
         #endregion Coloured styles

         #region Font styles

         /// <summary>
         /// Same font defaults as Graph: Title for the header, Normal for the body.
         /// </summary>
         public static Font HeaderFont
         {
            get { return GetFont(control, "HeaderFont", PaletteFonts.Title); }
         }

         public static Font Font
         {
            get { return GetFont(control, "Font", PaletteFonts.Normal); }
         }

         #endregion Font styles
         #region colored factory colors

         /// <summary>
         /// The LayerColor1 to LayerColor16 values come straight from ElredorBaseColors with no theme
         /// lookup, so they stay the same under every theme. Callers that pick a layer colour by
         /// number rely on this order.
         /// </summary>
         public static Color LayerColor1 
         {
            get { return ElredorBaseColors.WELTADOR_Black; }
         }

         public static Color LayerColor2 
         {
            // Each layer colour returns one ElredorBaseColors member as is; the number in the
            // property name is the only link between a layer and its colour.
            get { return ElredorBaseColors.WELTADOR_Dark_Gray; }
         }

         public static Color LayerColor3
         {
            get { return ElredorBaseColors.WELTADOR_Red; }
         }

         public static Color LayerColor4 
         {
            get { return ElredorBaseColors.WELTADOR_Dark_Orange; }
         }

         public static Color LayerColor5
         {
            get { return ElredorBaseColors.WELTADOR_Orange; }
         }

         public static Color LayerColor6 
         {
            get { return ElredorBaseColors.WELTADOR_Yellow; }
         }

         public static Color LayerColor7 
         {
            get { return ElredorBaseColors.WELTADOR_Light_Green; }
         }

         public static Color LayerColor8 
         {
            get { return ElredorBaseColors.WELTADOR_Green; }
         }

         public static Color LayerColor9 
         {
            get { return ElredorBaseColors.WELTADOR_Dark_Green; }
         }

         public static Color LayerColor10 
         {
            get { return ElredorBaseColors.WELTADOR_Light_Blue; }
         }

         public static Color LayerColor11 
         {
            get { return ElredorBaseColors.WELTADOR_Blue; }
         }

         public static Color LayerColor12 
         {
            get { return ElredorBaseColors.WELTADOR_Dark_Blue; }
         }

         public static Color LayerColor13 
         {
            get { return ElredorBaseColors.WELTADOR_Light_Purple; }
         }

         public static Color LayerColor14 
         {
            get { return ElredorBaseColors.WELTADOR_Purple; }
         }

         public static Color LayerColor15
         {
            get { return ElredorBaseColors.WELTADOR_Light_Pink; }
         }

         public static Color LayerColor16 
         {
            // LayerColor16 is the highest-numbered layer colour in this class.
            get { return ElredorBaseColors.WELTADOR_Pink; }
         }
         #endregion
      }

      #endregion XGantt
      #region IndexList
      
      /// <summary>
      /// Index list colours and fonts under "_IndexList".
      /// </summary>
      public static class IndexList
      {
         private const string control = "_IndexList";
         #region Coloured styles
         #region Palette copy styles

         public static Color Background
         {
            get { return GetColor(control, "Background", PaletteColors.Background); }
         }

         /// <summary>
         /// The header starts as Foreground text on Primary, while group headers use Foreground on
         /// Background with a NeutralLight line.
         /// </summary>
         public static Color HeaderBackground
         {
            get { return GetColor(control, "HeaderBackground", PaletteColors.Primary); }
         }

         public static Color HeaderForeground
         {
            get { return GetColor(control, "HeaderForeground", PaletteColors.Foreground); }
         }        

         public static Color GroupHeaderBackground
         {
            get { return GetColor(control, "GroupHeaderBackground", PaletteColors.Background); }
         }

         public static Color GroupHeaderForeground
         {
            get { return GetColor(control, "GroupHeaderForeground", PaletteColors.Foreground); }
         }

         public static Color GroupHeaderLineColor
         {
            get { return GetColor(control, "GroupHeaderLineColor", PaletteColors.NeutralLight); }
         }

         /// <summary>
         /// Row lines start from NeutralVeryLight, a shade lighter than the group header line.
         /// </summary>
         public static Color LineColor
         {
            get { return GetColor(control, "LineColor", PaletteColors.NeutralVeryLight); }
         }

         public static Color SelectionBackground
         {
            get { return GetColor(control, "SelectionBackground", PaletteColors.Secondary); }
         }

         /// <summary>
         /// Captions use the NeutralVeryDark entry both when a row is selected and when it is not.
         /// A theme must set "CellCaptionSelectedColor" to tell them apart.
         /// </summary>
         public static Color CellCaptionColor
         {
            get { return GetColor(control, "CellCaptionColor", PaletteColors.NeutralVeryDark); }
         }

         public static Color CellCaptionSelectedColor
         {
            get { return GetColor(control, "CellCaptionSelectedColor", PaletteColors.NeutralVeryDark); }
         }

         /// <summary>
         /// The sort icon starts from SecondaryDark, darker than the Secondary selection fill it
         /// may sit on.
         /// </summary>
         public static Color SortIconColor
         {
            get { return GetColor(control, "SortIconColor", PaletteColors.SecondaryDark); }
         }

         #endregion Palette copy styles
         #endregion Coloured styles

         #region Font styles

         /// <summary>
         /// Header and group header fonts start from NormalStrong, and cells from Normal.
         /// </summary>
         public static Font HeaderFont
         {
            get { return GetFont(control, "HeaderFont", PaletteFonts.NormalStrong); }
         }

         public static Font GroupHeaderFont
         {
            get { return GetFont(control, "GroupHeaderFont", PaletteFonts.NormalStrong); }
         }

         public static Font Font
         {
            get { return GetFont(control, "Font", PaletteFonts.Normal); }
         }
         #endregion Font styles
      }

      #endregion IndexList
      #region Matrix
      
      /// <summary>
      /// Matrix colours and fonts under "_Matrix".
      /// </summary>
      public static class Matrix
      {
         private const string control = "_Matrix";
         #region Coloured styles
         #region Palette copy styles

         /// <summary>
         /// The matrix background and axes start from NeutralLight, and the grid area from
         /// Background.
         /// </summary>
         public static Color Background
         {
            get { return GetColor(control, "Background", PaletteColors.NeutralLight); }
         }

         public static Color Foreground 
         {
            get { return GetColor(control, "Foreground", PaletteColors.Foreground); }
         }

         public static Color AxisBackColor
         {
            get { return GetColor(control, "AxisBackColor", PaletteColors.NeutralLight); }
         }

         public static Color GridAreaColor
         {
            get { return GetColor(control, "GridAreaColor", PaletteColors.Background); }
         }

         /// <summary>
         /// Grid lines and the active cell both start from NeutralDark; selection uses Secondary.
         /// </summary>
         public static Color GridLinesColor
         {
            get { return GetColor(control, "GridLinesColor", PaletteColors.NeutralDark); }
         }

         public static Color MouseOverColor
         {
            get { return GetColor(control, "MouseOverColor", PaletteColors.Background); }
         }

         public static Color ActiveCellColor
         {
            get { return GetColor(control, "ActiveCellColor", PaletteColors.NeutralDark); }
         }

         public static Color SelectionColor
         {
            get { return GetColor(control, "SelectionColor", PaletteColors.Secondary); }
         }

         #endregion Palette copy styles
         #endregion Coloured styles

         #region Font styles

         public static Font NormalFont
         {
            get { return GetFont(control, "Font", PaletteFonts.Normal); }
         }

         public static Font TitleFont
         {
            get { return GetFont(control, "Font", PaletteFonts.NormalStrong); }
         }
         #endregion Font styles
      }

      #endregion Matrix
      #region Streams

      /// <summary>
      /// Stream panel colours under "_Streams".
      /// </summary>
      public static class Streams
      {
         private const string control = "_Streams";
         #region Coloured styles

         /// <summary>
         /// Every palette-backed colour in this class uses the Transparent entry as its default.
         /// The class only gets distinct colours from theme entries under "_Streams".
         /// </summary>
         public static Color UnreadTitleForeColor
         {
            get { return GetColor(control, "UnreadTitleForeColor", PaletteColors.Transparent); }
         }

         public static Color ReadTitleForeColor
         {
            get { return GetColor(control, "ReadTitleForeColor", PaletteColors.Transparent); }
         }

         public static Color NameForeColor
         {
            get { return GetColor(control, "NameForeColor", PaletteColors.Transparent); }
         }

         public static Color DateForeColor
         {
            get { return GetColor(control, "DateForeColor", PaletteColors.Transparent); }
         }

         public static Color NotesForeColor
         {
            get { return GetColor(control, "NotesForeColor", PaletteColors.Transparent); }
         }

         public static Color MessageForeColor
         {
            get { return GetColor(control, "MessageForeColor", PaletteColors.Transparent); }
         }

         public static Color MessageBoldForeColor
         {
            get { return GetColor(control, "MessageBoldForeColor", PaletteColors.Transparent); }
         }

         /// <summary>
         /// The panel and item backgrounds, like the text colours above, start from Transparent.
         /// </summary>
         public static Color PanelBackColor
         {
            get { return GetColor(control, "PanelBackColor", PaletteColors.Transparent); }
         }

         /// <summary>
         /// The busy spinner has three separately named colours, all defaulting to Transparent.
         /// </summary>
         public static Color BusySpinnerFillColor
         {
            get { return GetColor(control, "BusySpinnerFillColor", PaletteColors.Transparent); }
         }

         public static Color BusySpinnerBackgroundColor
         {
            get { return GetColor(control, "BusySpinnerBackgroundColor", PaletteColors.Transparent); }
         }

         public static Color BusySpinnerForeColor
         {
            get { return GetColor(control, "BusySpinnerForeColor", PaletteColors.Transparent); }
         }

         public static Color SelectedBorderColor
         {
            get { return GetColor(control, "SelectedBorderColor", PaletteColors.Transparent); }
         }

         public static Color ItemBackgroundColor
         {
            get { return GetColor(control, "ItemBackgroundColor", PaletteColors.Transparent); }
         }

         public static Color ForeColor
         {
            get { return GetColor(control, "ForeColor", PaletteColors.Transparent); }
         }

         public static Color LyncPopupBackColor
         {
            get { return GetColor(control, "LyncPopupBackColor", PaletteColors.Transparent); }
         }

         public static Color StreamsPanelBorder
         {
            get { return GetColor(control, "StreamsPanelBorder", PaletteColors.Transparent); }
         }

         /// <summary>
         /// From here to the end of the class, colours skip the palette and call
         /// ElredorThemeManager.GetColor directly. The default is FromArgb(255, 255, 255), opaque
         /// white, built anew on each read.
         /// </summary>
         public static Color SubscriptionExpiredTypeColor
         {
            get { return ElredorThemeManager.GetColor(control, "SubscriptionExpiredTypeColor", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         public static Color TrackedObjectTypeColor
         {
            get { return ElredorThemeManager.GetColor(control, "TrackedObjectTypeColor", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         public static Color TaskTypeColor
         {
            get { return ElredorThemeManager.GetColor(control, "TaskTypeColor", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         public static Color GeneralTypeColor
         {
            get { return ElredorThemeManager.GetColor(control, "GeneralTypeColor", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         public static Color ReportsTypeColor
         {
            get { return ElredorThemeManager.GetColor(control, "ReportsTypeColor", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         public static Color BackgroundJobTypeColor
         {
            get { return ElredorThemeManager.GetColor(control, "BackgroundJobTypeColor", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         /// <summary>
         /// Same direct lookup and white default as the type colours above, under its own name.
         /// </summary>
         public static Color NewStreamCountBackColor
         {
            get { return ElredorThemeManager.GetColor(control, "NewStreamCountBackColor", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         #endregion Coloured styles
      }

      #endregion Streams
      #region DockedRecordSelector
      
      /// <summary>
      /// Record selector colours. These are read under the "ElredorColors" key with a "DRS_" prefix on
      /// each property, not under the control constant declared here.
      /// </summary>
      public static class DockedRecordSelector
      {
         private const string control = "_DockedRecordSelector";
         #region Coloured styles
         #region Method returned styles
         public static Color PropertySelectorBorderShadow
         {
            // Each record selector colour here has opaque white, FromArgb(255, 255, 255), as its
            // default, so until a theme sets them they all look alike.
            get { return ElredorThemeManager.GetColor("ElredorColors", "DRS_PropertySelectorBorderShadow", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         public static Color PropertySelectorDropDownButtonBackground
         {
            get { return ElredorThemeManager.GetColor("ElredorColors", "DRS_PropertySelectorDropDownButtonBackground", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         /// <summary>
         /// The property selector background, border shadow, drop-down button and text colours are
         /// four separate entries with the same default.
         /// </summary>
         public static Color PropertySelectorBackground
         {
            get { return ElredorThemeManager.GetColor("ElredorColors", "DRS_PropertySelectorBackground", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         public static Color PropertySelectorFontForeground
         {
            get { return ElredorThemeManager.GetColor("ElredorColors", "DRS_PropertySelectorFontForeground", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         /// <summary>
         /// The top panel has a background plus button background, foreground and highlight
         /// colours.
         /// </summary>
         public static Color TopPanelBackground
         {
            get { return ElredorThemeManager.GetColor("ElredorColors", "DRS_TopPanelBackground", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         public static Color TopPanelButtonBackground
         {
            get { return ElredorThemeManager.GetColor("ElredorColors", "DRS_TopPanelButtonBackground", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         public static Color TopPanelButtonForeground
         {
            get { return ElredorThemeManager.GetColor("ElredorColors", "DRS_TopPanelButtonForeground", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         public static Color TopPanelButtonHighLight
         {
            get { return ElredorThemeManager.GetColor("ElredorColors", "DRS_TopPanelButtonHighLight", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         /// <summary>
         /// The list box colours are split between the container, the item and the item's border
         /// line, each with its own "DRS_" name.
         /// </summary>
         public static Color ListBoxBackground
         {
            get { return ElredorThemeManager.GetColor("ElredorColors", "DRS_ListBoxBackground", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         public static Color ListBoxItemContainerForeground
         {
            get { return ElredorThemeManager.GetColor("ElredorColors", "DRS_ListBoxItemContainerForeground", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         public static Color ListBoxItemContainerBackground
         {
            get { return ElredorThemeManager.GetColor("ElredorColors", "DRS_ListBoxItemContainerBackground", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         public static Color ListBoxItemContainerBorderBrush 
         {
            get { return ElredorThemeManager.GetColor("ElredorColors", "DRS_ListBoxItemContainerBorderBrush", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         public static Color ListBoxItemBorderBrush
         {
            get { return ElredorThemeManager.GetColor("ElredorColors", "DRS_ListBoxItemBorderBrush", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         public static Color ListBoxItemBorderLineBrush
         {
            get { return ElredorThemeManager.GetColor("ElredorColors", "DRS_ListBoxItemBorderLineBrush", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         public static Color PropertyFontForeground
         {
            get { return ElredorThemeManager.GetColor("ElredorColors", "DRS_PropertyFontForeground", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         /// <summary>
         /// The flap background is read the same way as the rest of this class.
         /// </summary>
         public static Color FlapBackground
         {
            get { return ElredorThemeManager.GetColor("ElredorColors", "DRS_FlapBackground", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         /// <summary>
         /// Cards have three states, each with a background and a text colour: selected and
         /// focused, selected, and hovered.
         /// </summary>
         public static Color SelectedFocusedCardBackground
         {
            get { return ElredorThemeManager.GetColor("ElredorColors", "DRS_SelectedFocusedCardBackground", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         public static Color SelectedFocusedRecordFontForeground
         {
            get { return ElredorThemeManager.GetColor("ElredorColors", "DRS_SelectedFocusedRecordFontForeground", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         public static Color SelectedCardBackground
         {
            get { return ElredorThemeManager.GetColor("ElredorColors", "DRS_SelectedCardBackground", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         public static Color SelectedRecordFontForeground
         {
            get { return ElredorThemeManager.GetColor("ElredorColors", "DRS_SelectedRecordFontForeground", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         /// <summary>
         /// The hovered card pair is the last state in the set, read the same way as the selected
         /// pairs above.
         /// </summary>
         public static Color HoveredCardBackground
         {
            get { return ElredorThemeManager.GetColor("ElredorColors", "DRS_HoveredCardBackground", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         public static Color HoveredRecordFontForeground
         {
            get { return ElredorThemeManager.GetColor("ElredorColors", "DRS_HoveredRecordFontForeground", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         #endregion Method returned styles
         #region Styles without method or Palette
         /// <summary>
         /// Read the same way as the entries above, with the "ElredorColors" key and the "DRS_" prefix.
         /// </summary>
         public static Color SplitterGripColor
         {
            // The white default here matches the rest of the class, unlike
            // Navigator.SplitterGripColor, which starts from a palette entry.
            get { return ElredorThemeManager.GetColor("ElredorColors", "DRS_SplitterGripColor", System.Drawing.Color.FromArgb(255, 255, 255)); }
         }

         #endregion Styles without method or Palette
         #endregion Colured styles
      }

      #endregion DockedRecordSelector


   }
}
