namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    /// Class used to for Security Check for UI Features
    /// A Presentation Object contains UI Features and Functions/Procedures
    /// which are allowed or prohibited to be used/executed. Each feature has its own name and text specifing the functions or procedures to which the execution
    /// is controlled or prevented.
    /// Functions are specified in general format: GUI.&lt;PKG_NAME&gt;.&lt;FUNCTION_NAME&gt;.
    /// Procedures are specified in general format: GUI.&lt;PKG_NAME&gt;.&lt;FUNCTION_NAME&gt;.
    /// Each feature text may contain many procedures or functions.
    /// All feature texts are combined as one large string. It is then parsed to locate on specific feature.
    /// 
    /// !!!! If a package is RTE then Presentation object should have an empty procedure !!!!
    /// </summary>
    public static class UISecurityPresentationObjects
    {
        public static string EE_NAV_CONFIG = "EE_NAV_CONFIG";
        public static string EE_SHORTCUT_CONFIG = "EE_SHORTCUT_CONFIG";
        public static string EE_CONTEXTPANE_CONFIG = "EE_CONTEXTPANE_CONFIG";
        public static string EE_OUTPUTCHANNELS_CONFIG = "EE_OUTPUTCHANNELS_CONFIG";
        public static string EE_HELPPANEL_CONFIG = "EE_HELPPANEL_CONFIG";
        public static string EE_HOMEPAGE_CONFIG = "EE_HOMEPAGE_CONFIG";
        public static string EE_INFORMATION_CARDS = "EE_INFORMATION_CARDS";
        public static string EE_INFORMATION_CARDS_CONFIG = "EE_INFORMATION_CARDS_CONFIG";
        public static string EE_THEME_CONFIG = "EE_THEME_CONFIG";
        public static string EE_USERPROFILE_CONFIG = "EE_USERPROFILE_CONFIG";
        public static string EE_OPTIONS_SERVER = "EE_OPTIONS_SERVER";
        public static string EE_OPTIONS_ADVANCED = "EE_OPTIONS_ADVANCED";
        public static string EE_OPTIONS_REGIONAL_SETTINGS = "EE_OPTIONS_REGIONAL_SETTINGS";
        public static string EE_SEARCH_ADVANCED = "EE_SEARCH_ADVANCED";
        public static string EE_SEARCH_CONFIG = "EE_SEARCH_CONFIG";
        public static string EE_PAGELAYOUT_CONFIG = "EE_PAGELAYOUT_CONFIG";
        public static string EE_CONTEXTMENU_CONFIG = "EE_CONTEXTMENU_CONFIG";
        public static string EE_PAGEBEHAVIOR_CONFIG = "EE_PAGEBEHAVIOR_CONFIG";
        public static string EE_DRAFTS_CONFIG = "EE_DRAFTS_CONFIG";
        public static string EE_TEMPLATES_CONFIG = "EE_TEMPLATES_CONFIG";
        public static string EE_NOTES_CONFIG = "EE_NOTES_CONFIG";
        public static string EE_CONTEXTPANEL_SYSTEMINFO = "EE_CONTEXTPANEL_SYSTEMINFO";
        public static string EE_WEB_DOCKOUT = "EE_WEB_DOCKOUT";
        public static string EE_COL_REORG = "GUI_COLREORG";
        public static string EE_QUICKCHART_DIALOG = "EE_QUICKCHART_DIALOG";
        public static string EE_QUICKCHART_CONFIG = "EE_QUICKCHART_CONFIG";
        public static string EE_DATA_VALIDITY_SHOW_HIDDEN_CHECKBOX = "EE_DATA_VALIDITY_SHOW_HIDDEN_CHECKBOX";
        public static string EE_KIOSK_MODE = "EE_KIOSK_MODE";
        public static string EE_COMPANYINDICATOR_CONFIG = "EE_COMPANYINDICATOR_CONFIG";
    }
}
