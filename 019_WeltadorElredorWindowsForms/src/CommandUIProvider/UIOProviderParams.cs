namespace Weltador.Elredor.Windows.Forms.CommandUIProvider
{
  /// <summary>
  /// Where to display the <see cref="ElredorContextMenuStrip"/>.
  /// </summary>        
  public enum ElredorContextMenuLocations
  {
    /// <summary>
    /// The FeatureSection of the DropDownList.
    /// </summary>
    FeatureSection,
    /// <summary>
    /// The PluginSection of the DropDownList.
    /// </summary>
    PluginSection,
    /// <summary>
    /// The ControlSection of the DropDownList.
    /// </summary>
    ControlSection,
    /// <summary>
    /// the Properties section of the DropDownList.
    /// </summary>
    PropertiesSection,
    /// <summary>
    /// The NavigationSection of the DropDownList.
    /// </summary>
    NavigationSection,
  }
  
  /// <summary>
  /// ElredorContextMenuStrip section and relative indexing constants.
  /// </summary>
  public struct ElredorMenuItemLocations
  {
	/// ElredorContextMenuStrip Menu section and relative indexing constants, for layout sections.
	public const int file = 100;
	/// <summary>
	/// Menu sections are 100 apart, so items can take relative indexes between them without
	/// renumbering.
	/// </summary>
	public const int view = 200;
	public const int tools = 300;
	public const int window = 400;
	public const int help = 500;

	/// File menu section and relative indexing constants
	public const int fileFeatureSection = 100;
	/// <summary>
	/// File menu entries keep the same 100 spacing as the sections.
	/// </summary>
	public const int filePluginSection = 200;
	public const int fileCloseThisWindow = 300;
	public const int fileExit = 400;

	/// Help menu section and relative indexing constants	        
	public const int helpHelp = 100;
	/// <summary>
	/// Help menu entries use the same 100 spacing.
	/// </summary>
	public const int helpWhatsThis = 200;
	public const int helpAbout = 300;

	/// ElredorContextMenuStrip section and relative indexing constants
	public const int contextMenuFeatureSection = 100;
	/// <summary>
	/// The values rise in the same order as the members of ElredorContextMenuLocations, 100 times one
	/// more than each member's value.
	/// </summary>
	public const int contextMenuPluginSection = 200;
	public const int contextMenuControlSection = 300;
	public const int contextMenuPropertiesSection = 400;
	public const int contextMenuNavigationSection = 500;
  }
  
  /// <summary>
  /// ElredorToolStrip section and relative indexing constants.
  /// </summary>
  public enum ElredorToolStripSections
  {
    /// <summary>
    /// The FeatureSection of the ToolStrip.
    /// </summary>
    FeatureSection,
    /// <summary>
    /// The FrameworkSection of the ToolStrip.
    /// </summary>
    FrameworkSection,
  }
  
  /// <summary>
  /// The WELTADOR Application Framework command section and relative indexing constants.
  /// </summary>
  public struct ElredorToolStripItemLocations
  {
	/// <summary>
	/// Positions are consecutive from zero with no gaps, so adding an item in the middle means
	/// shifting every later constant.
	/// </summary>
	public const int Populate = 0;
	public const int Query = 1;
	public const int Save = 2;
	/// <summary>
	/// Separators take a position of their own, so Populate, Query and Save are 0 to 2 and AddNew
	/// starts at 4.
	/// </summary>
	public const int Separator1 = 3;
	public const int AddNew = 4;
	public const int Duplicate = 5;
	public const int Remove = 6;
	public const int Separator2 = 7;
	public const int Lov = 8;
	public const int Zoom = 9;
	public const int Drafts = 10;
	public const int WhatsThis = 11;
	/// <summary>
	/// Items from TouchContextMenu on follow the second separator at 7 and continue without a gap
	/// up to 16.
	/// </summary>
	public const int TouchContextMenu = 12;
	public const int Chart = 13;
	public const int InformationCards = 14;
	public const int Notes = 15;
	public const int Subscribe = 16;
  }  
  
   
}
