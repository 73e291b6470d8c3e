/*
 * Exposes the client's named colours as static properties, each of which passes the section
 * "ElredorColors", its own name and a built-in default to ElredorThemeManager.GetColor. FromName
 * maps a colour name to a Color through a private Hashtable that is built once, on first use,
 * under a lock, and then shared by all threads. ElredorBaseColors.FillConstants fills that table
 * from this struct's type, and its keys ignore case. A name that is not in the table yields a
 * fully transparent black. The struct holds no instance state, and every member is static.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Weltador.Elredor.ThemeManager
{
	/// <summary>
	/// Named colours for the client's screens. Each property reads its value from the active theme
	/// under the section "ElredorColors" and the property's own name, and falls back to the default
	/// given in the call. The value is looked up again on every read, so callers that store a
	/// colour keep the old value after a theme change.
	/// </summary>
	public struct ElredorColors
	{
        /// <summary>
        /// Contains the <see cref="System.Drawing.Color"/>s mapped to <see cref="String"/> names. Accessing the <see cref="Color"/>s at designer time is not possible with reflection.
        /// </summary>
        private static Hashtable colorConstants;

        /// <summary>
        /// Monitor object that guards the one-time build of colorConstants in the Colors property.
        /// It is used nowhere else.
        /// </summary>
        private static string ColorConstantsLock = string.Empty;

        // ElredorColors
        public static Color EditedControlText { get { return ElredorThemeManager.GetColor("ElredorColors", "EditedControlText", ElredorBaseColors.WELTADOR_Dark_Blue); } }
        /// <summary>
        /// SystemColors values follow the current Windows colour settings, so this default and the
        /// other SystemColors defaults can differ between machines.
        /// </summary>
        public static Color MandatoryControl { get { return ElredorThemeManager.GetColor("ElredorColors", "MandatoryControl", SystemColors.ControlLight); } }
        public static Color MandatoryControlText { get { return ElredorThemeManager.GetColor("ElredorColors", "MandatoryControlText", SystemColors.ControlText); } }
        public static Color ReadOnlyControl { get { return ElredorThemeManager.GetColor("ElredorColors", "ReadOnlyControl", SystemColors.ControlLight); } }
        public static Color ReadOnlyControlText { get { return ElredorThemeManager.GetColor("ElredorColors", "ReadOnlyControlText", Color.Gray); } }
        public static Color HighlightSignal { get { return ElredorThemeManager.GetColor("ElredorColors", "HighlightSignal", Color.Orange); } }
        public static Color CustomizedControlMarker { get { return ElredorThemeManager.GetColor("ElredorColors", "CustomizedControlMarker", Color.Orange); } }

        //Notes colors
        public static Color ActiveNotes { get { return ElredorThemeManager.GetColor("ElredorColors", "ActiveNotes", Color.FromArgb(255, 255, 192)); } }
        /// <summary>
        /// Color.FromArgb with three arguments makes a fully opaque colour (alpha 255). For
        /// example, (232, 232, 232) here is an opaque gray.
        /// </summary>
        public static Color ArchivedNotes { get { return ElredorThemeManager.GetColor("ElredorColors", "ArchivedNotes", Color.FromArgb(232, 232, 232)); } }
        public static Color NotesButtonHover { get { return ElredorThemeManager.GetColor("ElredorColors", "NotesButtonHover", Color.FromArgb(243, 234, 171)); } }

        //Address bar
        public static Color AddressBarText { get { return ElredorThemeManager.GetColor("ElredorColors", "AddressBarText", Color.FromArgb(236, 236, 236)); } }

        // ElredorTabControl colors
        public static Color TabControlBackColor { get { return ElredorThemeManager.GetColor("ElredorColors", "TabControlBackColor", Color.FromArgb(244, 249, 233)); } }
        /// <summary>
        /// The three tab defaults form a series: background (244,249,233), border (202,226,153) and
        /// active marker (174,208,99). Each one is darker than the one before in every channel.
        /// </summary>
        public static Color TabControlBorder { get { return ElredorThemeManager.GetColor("ElredorColors", "TabControlBorder", Color.FromArgb(202, 226, 153)); } }
        public static Color TabControlActiveMarker { get { return ElredorThemeManager.GetColor("ElredorColors", "TabControlActiveMarker", Color.FromArgb(174, 208, 99)); } }
        public static Color TabControlText { get { return ElredorThemeManager.GetColor("ElredorColors", "TabControlText", Color.Black); } }
        public static Color TabControlInactiveHoverUpper { get { return ElredorThemeManager.GetColor("ElredorColors", "TabControlInactiveHoverUpper", Color.White); } }
        public static Color TabControlTextDisabled { get { return ElredorThemeManager.GetColor("ElredorColors", "TabControlTextDisabled", Color.Gray); } }

        // Control specific colors

        public static Color GroupBoxBorder { get { return ElredorThemeManager.GetColor("ElredorColors", "GroupBoxBorder", SystemColors.ActiveBorder); } }
        public static Color FeatureBackground { get { return ElredorThemeManager.GetColor("ElredorColors", "FeatureBackground", SystemColors.Control); } }
        public static Color FeatureBackgroundDark { get { return ElredorThemeManager.GetColor("ElredorColors", "FeatureBackgroundDark", SystemColors.Control); } }

        // Start page colors
        public static Color StartPageHeader { get { return ElredorThemeManager.GetColor("ElredorColors", "StartPageHeader", SystemColors.ControlText); } }
        public static Color StartPageIntroText { get { return ElredorThemeManager.GetColor("ElredorColors", "StartPageIntroText", SystemColors.ControlText); } }
        public static Color StartPageLinkText { get { return ElredorThemeManager.GetColor("ElredorColors", "StartPageLinkText", SystemColors.ControlText); } }

        // Navigator colors
        public static Color NavigatorBoxBorder { get { return ElredorThemeManager.GetColor("ElredorColors", "NavigatorBoxBorder", Color.FromArgb(0, 0, 0)); } }
        /// <summary>
        /// Equal RGB components make these defaults grays. Begin (77) is lighter than End (46) by
        /// 31 in each channel.
        /// </summary>
        public static Color NavigatorBoxGradientBegin { get { return ElredorThemeManager.GetColor("ElredorColors", "NavigatorBoxGradientBegin", Color.FromArgb(77, 77, 77)); } }
        public static Color NavigatorBoxGradientEnd { get { return ElredorThemeManager.GetColor("ElredorColors", "NavigatorBoxGradientEnd", Color.FromArgb(46, 46, 46)); } }
        /// <summary>
        /// HoverDark (71) and HoverLight (97) share their defaults with the ribbon and explorer
        /// tool bar hover pairs. Each property reads its own key, so a theme value for one of them
        /// does not change the others.
        /// </summary>
        public static Color NavigatorBoxHoverDark { get { return ElredorThemeManager.GetColor("ElredorColors", "NavigatorBoxHoverDark", Color.FromArgb(71, 71, 71)); } }
        public static Color NavigatorBoxHoverLight { get { return ElredorThemeManager.GetColor("ElredorColors", "NavigatorBoxHoverLight", Color.FromArgb(97, 97, 97)); } }
        public static Color NavigatorBoxText { get { return ElredorThemeManager.GetColor("ElredorColors", "NavigatorBoxText", Color.White); } }
        public static Color NavigatorBoxTextShadow { get { return ElredorThemeManager.GetColor("ElredorColors", "NavigatorBoxTextShadow", Color.Black); } }
        /// <summary>
        /// The tree defaults put light text (214) on a darker back colour (92).
        /// </summary>
        public static Color NavigatorTreeBackColor { get { return ElredorThemeManager.GetColor("ElredorColors", "NavigatorTreeBackColor", Color.FromArgb(92, 92, 92)); } }
        public static Color NavigatorTreeText { get { return ElredorThemeManager.GetColor("ElredorColors", "NavigatorTreeText", Color.FromArgb(214, 214, 214)); } }
        public static Color NavigatorTreeFilterBoxBackColor { get { return ElredorThemeManager.GetColor("ElredorColors", "NavigatorTreeFilterBoxBackColor", Color.FromArgb(71, 71, 71)); } }
        public static Color NavigatorTreeFilterBoxText { get { return ElredorThemeManager.GetColor("ElredorColors", "NavigatorTreeFilterBoxText", Color.FromArgb(214, 214, 214)); } }
        public static Color NavigatorTreeFilterBoxLabelText { get { return ElredorThemeManager.GetColor("ElredorColors", "NavigatorTreeFilterBoxLabelText", Color.FromArgb(214, 214, 214)); } }
        public static Color NavigatorTreeFilterBoxBorder { get { return ElredorThemeManager.GetColor("ElredorColors", "NavigatorTreeFilterBoxBorder", Color.Black); } }
        public static Color NavigatorTreeFilteredNodeText { get { return ElredorThemeManager.GetColor("ElredorColors", "NavigatorTreeFilteredNodeText", Color.FromArgb(214, 214, 214)); } }
        public static Color NavigatorTreeSelectedNodeBackColor { get { return ElredorThemeManager.GetColor("ElredorColors", "NavigatorTreeSelectedNodeBackColor", Color.FromArgb(103, 103, 103)); } }
        /// <summary>
        /// Unlike the other tree text defaults, selected-node text (29) is darker than its
        /// selected-node background (103).
        /// </summary>
        public static Color NavigatorTreeSelectedNodeText { get { return ElredorThemeManager.GetColor("ElredorColors", "NavigatorTreeSelectedNodeText", Color.FromArgb(29, 29, 29)); } }

        //BreadCrumb colors
        public static Color BreadCrumbBorder { get { return ElredorThemeManager.GetColor("ElredorColors", "BreadCrumbBorder", Color.FromArgb(0, 0, 0)); } }
        /// <summary>
        /// BreadCrumbBorderAlias defaults to (77,77,77), the same as NavigatorBoxGradientBegin.
        /// BreadCrumbBorder defaults to black, like NavigatorBoxBorder.
        /// </summary>
        public static Color BreadCrumbBorderAlias { get { return ElredorThemeManager.GetColor("ElredorColors", "BreadCrumbBorderAlias", Color.FromArgb(77, 77, 77)); } }
        public static Color BreadCrumbUpperHoverBegin { get { return ElredorThemeManager.GetColor("ElredorColors", "BreadCrumbUpperHoverBegin", Color.FromArgb(97, 97, 97)); } }
        /// <summary>
        /// Begin and End have equal defaults in both the upper pair (97) and the lower pair (71),
        /// so with the defaults each pair has no change between its two ends.
        /// </summary>
        public static Color BreadCrumbUpperHoverEnd { get { return ElredorThemeManager.GetColor("ElredorColors", "BreadCrumbUpperHoverEnd", Color.FromArgb(97, 97, 97)); } }
        public static Color BreadCrumbLowerHoverBegin { get { return ElredorThemeManager.GetColor("ElredorColors", "BreadCrumbLowerHoverBegin", Color.FromArgb(71, 71, 71)); } }
        public static Color BreadCrumbLowerHoverEnd { get { return ElredorThemeManager.GetColor("ElredorColors", "BreadCrumbLowerHoverEnd", Color.FromArgb(71, 71, 71)); } }
        public static Color BreadCrumbText { get { return ElredorThemeManager.GetColor("ElredorColors", "BreadCrumbText", Color.White); } }

        // Ribbon Control colors
        public static Color RibbonControlHoverLight { get { return ElredorThemeManager.GetColor("ElredorColors", "RibbonControlHoverLight", Color.FromArgb(97, 97, 97)); } }
        public static Color RibbonControlHoverDark { get { return ElredorThemeManager.GetColor("ElredorColors", "RibbonControlHoverDark", Color.FromArgb(71, 71, 71)); } }
        /// <summary>
        /// GradientBegin and GradientEnd both default to (41,41,41), the same value as
        /// ExplorerControlDark.
        /// </summary>
        public static Color RibbonControlGradientBegin { get { return ElredorThemeManager.GetColor("ElredorColors", "RibbonControlGradientBegin", Color.FromArgb(41, 41, 41)); } }
        public static Color RibbonControlGradientEnd { get { return ElredorThemeManager.GetColor("ElredorColors", "RibbonControlGradientEnd", Color.FromArgb(41, 41, 41)); } }
        public static Color RibbonControlHighlightBegin { get { return ElredorThemeManager.GetColor("ElredorColors", "RibbonControlHighlightBegin", Color.FromArgb(49, 49, 49)); } }
        /// <summary>
        /// Begin and Fade share the default (49,49,49). End (122,79,37) is the only ribbon default
        /// whose channels are not equal.
        /// </summary>
        public static Color RibbonControlHighlightEnd { get { return ElredorThemeManager.GetColor("ElredorColors", "RibbonControlHighlightEnd", Color.FromArgb(122, 79, 37)); } }
        public static Color RibbonControlHighlightFade { get { return ElredorThemeManager.GetColor("ElredorColors", "RibbonControlHighlightFade", Color.FromArgb(49, 49, 49)); } }
        public static Color RibbonControlText { get { return ElredorThemeManager.GetColor("ElredorColors", "RibbonControlText", Color.White); } }

        // ToolBar colors
        public static Color FeatureToolBarButtonChecked { get { return ElredorThemeManager.GetColor("ElredorColors", "FeatureToolBarButtonChecked", ProfessionalColors.ButtonCheckedGradientBegin); } }
        public static Color FeatureToolBarButtonPressed { get { return ElredorThemeManager.GetColor("ElredorColors", "FeatureToolBarButtonPressed", ProfessionalColors.ButtonPressedGradientBegin); } }
        public static Color FeatureToolBarButtonSelected { get { return ElredorThemeManager.GetColor("ElredorColors", "FeatureToolBarButtonSelected", ProfessionalColors.ButtonSelectedGradientBegin); } }
        public static Color FeatureToolBarButtonSelectedBorder { get { return ElredorThemeManager.GetColor("ElredorColors", "FeatureToolBarButtonSelectedBorder", ProfessionalColors.ButtonSelectedBorder); } }
        public static Color FeatureToolBarOverflowButtonGradientBegin { get { return ElredorThemeManager.GetColor("ElredorColors", "FeatureToolBarOverflowButtonGradientBegin", ProfessionalColors.OverflowButtonGradientBegin); } }
        public static Color FeatureToolBarOverflowButtonGradientEnd { get { return ElredorThemeManager.GetColor("ElredorColors", "FeatureToolBarOverflowButtonGradientEnd", ProfessionalColors.OverflowButtonGradientEnd); } }
        public static Color FeatureToolBarOverflowButtonGradientMiddle { get { return ElredorThemeManager.GetColor("ElredorColors", "FeatureToolBarOverflowButtonGradientMiddle", ProfessionalColors.OverflowButtonGradientMiddle); } }
        public static Color FeatureToolBarSeparatorDark { get { return ElredorThemeManager.GetColor("ElredorColors", "FeatureToolBarSeparatorDark", ProfessionalColors.SeparatorDark); } }
        public static Color FeatureToolBarSeparatorLight { get { return ElredorThemeManager.GetColor("ElredorColors", "FeatureToolBarSeparatorLight", ProfessionalColors.SeparatorLight); } }
        
        // Search field colors
        public static Color SearchFieldBackColor { get { return ElredorThemeManager.GetColor("ElredorColors", "SearchFieldBackColor", Color.White); } }
        public static Color SearchFieldText { get { return ElredorThemeManager.GetColor("ElredorColors", "SearchFieldText", Color.Black); } }

        // Application search box colors
        public static Color ApplicationSearchBoxBackColor { get { return ElredorThemeManager.GetColor("ElredorColors", "ApplicationSearchBoxBackColor", Color.White); } }
        public static Color ApplicationSearchBoxBorder { get { return ElredorThemeManager.GetColor("ElredorColors", "ApplicationSearchBoxBorder", Color.Black); } }
        /// <summary>
        /// The box back colour and border have fixed defaults. The two text colours follow
        /// SystemColors, so only the text defaults change with the Windows colour settings.
        /// </summary>
        public static Color ApplicationSearchBoxText { get { return ElredorThemeManager.GetColor("ElredorColors", "ApplicationSearchBoxText", SystemColors.ControlText); } }
        public static Color ApplicationSearchBoxGrayText { get { return ElredorThemeManager.GetColor("ElredorColors", "ApplicationSearchBoxGrayText", SystemColors.GrayText); } }
        public static Color ApplicationSearchHighlight { get { return ElredorThemeManager.GetColor("ElredorColors", "ApplicationSearchHighlight", Color.Yellow); } }

        // Context pane colors
        public static Color ContextPaneBackColor { get { return ElredorThemeManager.GetColor("ElredorColors", "ContextPaneBackColor", SystemColors.Control); } }

        // Page tool bar colors
        public static Color PageToolBarLightText { get { return ElredorThemeManager.GetColor("ElredorColors", "PageToolBarLightText", Color.White); } }
        public static Color PageToolBarDarkText { get { return ElredorThemeManager.GetColor("ElredorColors", "PageToolBarDarkText", Color.Black); } }

        // StreamPanel colors
        public static Color StreamItemReadBackColor { get { return ElredorThemeManager.GetColor("ElredorColors", "StreamItemReadBackColor", Color.FromArgb(255, 255, 255)); } }
        /// <summary>
        /// The unread default (248) is 7 per channel darker than the read default (255).
        /// </summary>
        public static Color StreamItemUnReadBackColor { get { return ElredorThemeManager.GetColor("ElredorColors", "StreamItemUnReadBackColor", Color.FromArgb(248, 248, 248)); } }
        public static Color StreamItemNameForeColor { get { return ElredorThemeManager.GetColor("ElredorColors", "StreamItemNameForeColor", Color.FromArgb(165, 165, 165)); } }
        public static Color StreamItemDateForeColor { get { return ElredorThemeManager.GetColor("ElredorColors", "StreamItemDateForeColor", Color.FromArgb(165, 165, 165)); } }
        public static Color StreamItemTitleForeColor { get { return ElredorThemeManager.GetColor("ElredorColors", "StreamItemTitleForeColor", Color.FromArgb(0, 0, 0)); } }
        public static Color StreamItemNotesForeColor { get { return ElredorThemeManager.GetColor("ElredorColors", "StreamItemNotesForeColor", Color.FromArgb(0, 0, 0)); } }
        /// <summary>
        /// The message text default (135) is darker than the name and date defaults (165) and
        /// lighter than the black title and notes defaults.
        /// </summary>
        public static Color StreamItemMessageForeColor { get { return ElredorThemeManager.GetColor("ElredorColors", "StreamItemMessageForeColor", Color.FromArgb(135, 135, 135)); } }
        /// <summary>
        /// The default is black, the same as StreamItemTitleForeColor, so with the defaults this
        /// text shows on the light stream item backgrounds.
        /// </summary>
        public static Color StreamItemMessageBoldForeColor { get { return ElredorThemeManager.GetColor("ElredorColors", "StreamItemMessageBoldForeColor", Color.FromArgb(0, 0, 0)); } }

        /// <summary>
        /// The panel and template back colours default to white, like StreamItemReadBackColor, so
        /// with the defaults a read item matches the panel behind it.
        /// </summary>
        public static Color StreamPanelBackColor { get { return ElredorThemeManager.GetColor("ElredorColors", "StreamPanelBackColor", Color.FromArgb(255, 255, 255)); } }
        public static Color StreamPanelTemplateBackColor { get { return ElredorThemeManager.GetColor("ElredorColors", "StreamPanelTemplateBackColor", Color.FromArgb(255, 255, 255)); } }

        // BusySpinner colors
        public static Color BusySpinnerFillColor { get { return ElredorThemeManager.GetColor("ElredorColors", "BusySpinnerFillColor", Color.FromArgb(151, 151, 151)); } }

        //Explorer
        public static Color ExplorerBannerGradientBegin { get { return ElredorThemeManager.GetColor("ElredorColors", "ExplorerBannerGradientBegin", Color.FromArgb(172, 208, 96)); } }
        /// <summary>
        /// The banner gradient defaults run from (172,208,96) at Begin to the darker (156,197,68)
        /// at End.
        /// </summary>
        public static Color ExplorerBannerGradientEnd { get { return ElredorThemeManager.GetColor("ElredorColors", "ExplorerBannerGradientEnd", Color.FromArgb(156, 197, 68)); } }
        public static Color ExplorerBannerText { get { return ElredorThemeManager.GetColor("ElredorColors", "ExplorerBannerText", Color.FromArgb(255, 255, 255)); } }
        /// <summary>
        /// Dark (41), Light (71) and LightLight (77) give three gray steps. They match
        /// RibbonControlGradientBegin, NavigatorBoxHoverDark and NavigatorBoxGradientBegin
        /// respectively.
        /// </summary>
        public static Color ExplorerControlDark { get { return ElredorThemeManager.GetColor("ElredorColors", "ExplorerControlDark", Color.FromArgb(41, 41, 41)); } }
        public static Color ExplorerControlLight { get { return ElredorThemeManager.GetColor("ElredorColors", "ExplorerControlLight", Color.FromArgb(71, 71, 71)); } }
        public static Color ExplorerControlLightLight { get { return ElredorThemeManager.GetColor("ElredorColors", "ExplorerControlLightLight", Color.FromArgb(77, 77, 77)); } }
        public static Color ExplorerControlText { get { return ElredorThemeManager.GetColor("ElredorColors", "ExplorerControlText", Color.White); } }
        public static Color ExplorerControlTextShadow { get { return ElredorThemeManager.GetColor("ElredorColors", "ExplorerControlTextShadow", Color.Black); } }
        public static Color ExplorerControlThinLine { get { return ElredorThemeManager.GetColor("ElredorColors", "ExplorerControlThinLine", Color.FromArgb(51, 51, 51)); } }
        public static Color ExplorerFormBackColor { get { return ElredorThemeManager.GetColor("ElredorColors", "ExplorerFormBackColor", Color.Black); } }
        /// <summary>
        /// The lower header pair runs from (71) to (41), while the upper pair defaults to (71) at
        /// both ends.
        /// </summary>
        public static Color ExplorerHeaderLowerGradientBegin { get { return ElredorThemeManager.GetColor("ElredorColors", "ExplorerHeaderLowerGradientBegin", Color.FromArgb(71, 71, 71)); } }
        public static Color ExplorerHeaderLowerGradientEnd { get { return ElredorThemeManager.GetColor("ElredorColors", "ExplorerHeaderLowerGradientEnd", Color.FromArgb(41, 41, 41)); } }
        public static Color ExplorerHeaderUpperGradientBegin { get { return ElredorThemeManager.GetColor("ElredorColors", "ExplorerHeaderUpperGradientBegin", Color.FromArgb(71, 71, 71)); } }
        public static Color ExplorerHeaderUpperGradientEnd { get { return ElredorThemeManager.GetColor("ElredorColors", "ExplorerHeaderUpperGradientEnd", Color.FromArgb(71, 71, 71)); } }
        public static Color ExplorerMainMenuText { get { return ElredorThemeManager.GetColor("ElredorColors", "ExplorerMainMenuText", Color.White); } }
        public static Color ExplorerNavigatorPanelText { get { return ElredorThemeManager.GetColor("ElredorColors", "ExplorerNavigatorPanelText", Color.FromArgb(236, 236, 236)); } }
        public static Color ExplorerToolBarHoverDark { get { return ElredorThemeManager.GetColor("ElredorColors", "ExplorerToolBarHoverDark", Color.FromArgb(71, 71, 71)); } }
        public static Color ExplorerToolBarHoverLight { get { return ElredorThemeManager.GetColor("ElredorColors", "ExplorerToolBarHoverLight", Color.FromArgb(97, 97, 97)); } }
        public static Color ExplorerToolBarSeparatorDark { get { return ElredorThemeManager.GetColor("ElredorColors", "ExplorerToolBarSeparatorDark", Color.FromArgb(41, 41, 41)); } }
        public static Color ExplorerToolBarSeparatorLight { get { return ElredorThemeManager.GetColor("ElredorColors", "ExplorerToolBarSeparatorLight", Color.FromArgb(71, 71, 71)); } }

        // RecordSelector colors
        public static Color RecordSelectorDropDownColumnHeaderBackground { get { return ElredorThemeManager.GetColor("ElredorColors", "RecordSelectorDropDownColumnHeaderBackground", Color.WhiteSmoke); } }

        /// <summary>
        /// Creates a <see cref="Color"/> from the given name. This method is case insensitive.
        /// </summary>
        /// <param name="name">The name of the <see cref="Color"/>.</param>
        /// <returns>The created <see cref="Color"/>.</returns>
        public static Color FromName( string name )
        {
            Color returnColor;
            // Yields null when the table has no entry for the name. Control then falls to the else
            // branch below.
            object  c  = GetNamedColor( name );

            // Example: if the table holds an entry under "ReadOnlyControl", then
            // FromName("readonlycontrol") returns it, because keys ignore case. An unknown name
            // returns FromArgb(0,0,0,0), which has alpha 0 and is not Color.Empty, so IsEmpty is
            // false on it.
            if( c != null )
            {
                // Unboxes the stored object. This expects every table value to be a boxed Color;
                // any other type would throw InvalidCastException.
                returnColor = (Color) c;
                return returnColor;
            }
            else
                return Color.FromArgb( 0, 0, 0, 0 );
        }

        /// <summary>
        /// Retrives the color with the given name from the list of know <see cref="System.Drawing.Color"/>s.
        /// </summary>
        /// <param name="name">The name of the <see cref="System.Drawing.Color"/> as it appears in this class, e.g. "Desktop" or "ButtonShadow".</param>
        /// <returns>Returns the <see cref="System.Drawing.Color"/> associated with the supplied <paramref name="name"/>.</returns>
        private static object GetNamedColor( string name )
        {
            // Hashtable's indexer returns null for a missing key rather than throwing, and
            // FromName relies on that. A null name throws ArgumentNullException.
            return Colors[name];
        }

        /// <summary>
        /// Lazy initialises the cache of the named colors.
        /// </summary>
        private static Hashtable Colors
        {
            get
            {
                // Fast path: once the table is set, reads skip the lock. The lock is taken only
                // while colorConstants is still null.
                if( colorConstants == null )
                {
                    // lockTaken records whether Enter actually acquired the monitor, so the
                    // finally block calls Exit only in that case.
                    bool lockTaken = false;
                    try
                    {
                        // Threads that also saw null wait here. The first one to enter builds the
                        // table, and the re-check below stops the others from building it again.
                        System.Threading.Monitor.Enter( ColorConstantsLock, ref lockTaken );

                        // Read again once we have the lock.
                        if( colorConstants == null )
                        {
                            // OrdinalIgnoreCase compares keys by character code while ignoring
                            // case, and it does not depend on the current culture. This comparer
                            // is what makes FromName case insensitive.
                            Hashtable c = new Hashtable( StringComparer.OrdinalIgnoreCase );
                            // The names come from the members of ElredorColors, so adding a colour
                            // property also makes its name known to FromName.
                            ElredorBaseColors.FillConstants( c, typeof( ElredorColors ) );
                            // The table is filled through the local c and assigned only
                            // afterwards, so colorConstants stays null until FillConstants
                            // returns. If FillConstants throws, the field stays null and the next
                            // read tries again.
                            colorConstants = c;
                        }
                    }
                    finally
                    {
                        if( lockTaken )
                        {
                            System.Threading.Monitor.Exit(ColorConstantsLock);
                        }
                    }
                }

                // Read outside the lock. After the first build, the field is never reassigned, so
                // every caller gets the same Hashtable instance.
                return colorConstants;
            }
        }
	}
}
