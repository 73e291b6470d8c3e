/*
 * Each public font property tests ElredorThemeManager.ThemeManagerRunning on every read. When that
 * returns true, the property asks GetFont for its own name, passing its private default. Otherwise
 * it returns that default directly. The defaults are static Font objects shared by all callers.
 */
using System.Drawing;

namespace Weltador.Elredor.ThemeManager
{
	/// <summary>
	/// Named fonts for the client's screens. They are taken from the theme section "ElredorFonts" only
	/// while the theme manager runs, and otherwise come from the built-in defaults below.
	/// </summary>
	public  sealed class ElredorFonts
    {
        /// <summary>
        /// The private constructor means the class, which has only static members, cannot be
        /// instantiated from outside.
        /// </summary>
        private ElredorFonts()
        {
        }
        
        #region Default controlled font properties
        /// <summary>
        /// Static initialisers create each default Font once, when the type is initialised. While
        /// the manager is not running, every caller gets the same object, so disposing a returned
        /// default would leave later reads with a disposed font.
        /// </summary>
        private static Font defaultAddressBar              = new Font("Microsoft Sans Serif", 8);
        private static Font defaultNavigatorTree           = new Font("Trebuchet MS", 8.25f, FontStyle.Bold);
        /// <summary>
        /// The archived and active notes defaults have the same family and size, but they are
        /// separate Font objects and are read under separate keys.
        /// </summary>
        private static Font archivedNotesFont          = new Font("Comic Sans MS", 12);
        private static Font activeNotesFont            = new Font("Comic Sans MS", 12);
        private static Font startPageHeader                = new Font("Arial", 14);
        private static Font startPageIntroText             = new Font("Tahoma", 9);
        private static Font startPageLink                  = new Font("Tahoma", 8);


        #endregion
        #region Font Properties
        public static Font AddressBar
        {
            get
            {
                // The check runs on each read. A font taken before the manager starts stays the
                // built-in default for that caller, while later reads go through GetFont.
                if ( ElredorThemeManager.ThemeManagerRunning() )
                {
                    return ElredorThemeManager.GetFont("ElredorFonts", "AddressBar", ElredorFonts.defaultAddressBar );
                }
                else
                {
                    return ElredorFonts.defaultAddressBar;
                }
            }
        }
        public static Font NavigatorTree
        {
            get
            {
                if ( ElredorThemeManager.ThemeManagerRunning() )
                {
                    return ElredorThemeManager.GetFont("ElredorFonts", "NavigatorTree", ElredorFonts.defaultNavigatorTree );
                }
                else
                {
                    return ElredorFonts.defaultNavigatorTree;
                }
            }
        }

        public static Font ArchivedNotes
        {
            get
            {
                if (ElredorThemeManager.ThemeManagerRunning())
                {
                    return ElredorThemeManager.GetFont("ElredorFonts", "ArchivedNotes", ElredorFonts.archivedNotesFont);
                }
                else
                {
                    return ElredorFonts.archivedNotesFont;
                }
            }
        }

        public static Font ActiveNotes
        {
            get
            {
                if (ElredorThemeManager.ThemeManagerRunning())
                {
                    return ElredorThemeManager.GetFont("ElredorFonts", "ActiveNotes", ElredorFonts.activeNotesFont);
                }
                else
                {
                    return ElredorFonts.activeNotesFont;
                }
            }
        }

        public static Font StartPageHeader
        {
            get
            {
                if ( ElredorThemeManager.ThemeManagerRunning() )
                {
                    return ElredorThemeManager.GetFont("ElredorFonts", "StartPageHeader", ElredorFonts.startPageHeader );
                }
                else
                {
                    return ElredorFonts.startPageHeader;
                }
            }
        }
        public static Font StartPageIntroText
        {
            get
            {
                if ( ElredorThemeManager.ThemeManagerRunning() )
                {
                    return ElredorThemeManager.GetFont("ElredorFonts", "StartPageIntroText", ElredorFonts.startPageIntroText );
                }
                else
                {
                    return ElredorFonts.startPageIntroText;
                }
            }
        }
        public static Font StartPageLink
        {
            get
            {
                if ( ElredorThemeManager.ThemeManagerRunning() )
                {
                    return ElredorThemeManager.GetFont("ElredorFonts", "StartPageLink", ElredorFonts.startPageLink );
                }
                else
                {
                    return ElredorFonts.startPageLink;
                }
            }
        }
        #endregion
	}
}
