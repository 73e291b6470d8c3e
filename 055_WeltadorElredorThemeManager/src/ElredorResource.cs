using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Weltador.Elredor.ThemeManager
{
  /// <summary>Resource to be used by a theme manager. </summary>
  public class ElredorResource
  {

    #region PrivateMembers
    /// <summary>pre defined prefix for resources. </summary>
    private static string prefix = "Resource/";

    private string name = "";

    private string description = "";

    private string localFilePath = "";

    private string filePath = "";

    private string resourceOwner = "";

    private bool isCommon;

    private bool importResource;

    private bool modified;

    private ElredorResourceType resourceType;

    private static System.Collections.Specialized.StringCollection imageExtentions;
    private static System.Collections.Specialized.StringCollection iconExtentions;
    private static System.Collections.Specialized.StringCollection aviExtentions;
    private static System.Collections.Specialized.StringCollection flashExtentions;
    private static System.Collections.Specialized.StringCollection vectorImageExtensions;

    #endregion

    #region ElredorResource - Constructors
    /// <summary>Constructor. </summary>
    /// <param name="name">Name of the resource.</param>
    /// <param name="description">Description of the resource.</param>
    /// <param name="filePath">File path of the resource.</param>
    /// <param name="resourceOwner">Owner of the resource.</param>
    /// <param name="common">Boolean specifying if the resource is common for all themes or not. True if common resource.</param>
    public ElredorResource(string name, string description, string filePath, string resourceOwner, bool common)
    {
      // filePath stays empty here; it is set only by UpdateResourceLocation or the six-argument
      // constructor.
      this.name = name;
      this.description = description;
      this.localFilePath = filePath;
      this.resourceOwner = resourceOwner;
      // The type is guessed from the file extension, so an unlisted extension gives Unknown.
      this.resourceType = GetResourceType(localFilePath);
      this.isCommon = common;
    }

    /// <summary>
    /// Takes the resource type as given rather than from the extension, and sets both paths to
    /// filePath.
    /// </summary>
    public ElredorResource(string name, string description, string filePath, string resourceOwner, bool common, ElredorResourceType resourceType)
    {
      this.name = name;
      this.description = description;
      this.localFilePath = filePath;
      this.filePath = filePath;
      this.resourceOwner = resourceOwner;
      this.isCommon = common;
      this.resourceType = resourceType;
    }

    #endregion

    #region ElredorResource - Properties
    /// <summary> Get hash key. </summary>
    public string HashKey
    {
      // Example: owner "Main" and name "Logo" give "Resource/Main/Logo". An empty owner gives
      // "Resource//Logo".
      get { return prefix + resourceOwner + "/" + name; }
    }

    /// <summary> Name of resource. </summary>
    public string Name
    {
      get { return name; }
      // Unlike the other setters, renaming does not set modified, even though HashKey changes.
      set { name = value; }
    }

    /// <summary> Get or set description of the resouce.</summary>
    public string Description
    {
      get { return description; }
      set
      {
        if (description != value)
        {
          description = value;
          modified = true;
        }
      }
    }

    /// <summary> Get or set local path of the resource.</summary>
    public string LocalFilePath
    {
      get { return localFilePath; }
      set
      {
        if (localFilePath != value)
        {
          localFilePath = value;
          // The type is worked out again from the new extension, replacing any type given to the
          // constructor.
          resourceType = GetResourceType(localFilePath);
          modified = true;
        }
      }
    }

    /// <summary> Get the file path of the resource.</summary>
    public string FilePath
    {
      get { return filePath; }
    }

    /// <summary> Get resource owner. </summary>
    public string ResourceOwner
    {
      get { return resourceOwner; }
    }

    /// <summary>Get the type of the resource. </summary>
    public ElredorResourceType ResourceType
    {
      get { return resourceType; }
    }

    /// <summary> Get or set boolean specifying if the resource is common for all themes or not. True if common resource.</summary>
    public bool IsCommon
    {
      get { return isCommon; }
      set
      {
        if (isCommon != value)
        {
          isCommon = value;
          modified = true;
        }
      }
    }

    /// <summary>Get or set boolean specifying if the resource file needs to be imported. True if needs to be imported.</summary>
    public bool ImportResourceFile
    {
      get { return importResource; }
      set
      {
        // Marks the resource modified even when the value is unchanged.
        importResource = value; 
        modified = true;
      }
    }

    #endregion

    #region ElredorResource - Methods

    /// <summary>Returns ElredorResourceType based on file extention</summary>
    /// <param name="fileName">File name.</param>
    public static ElredorResourceType GetResourceType(string fileName)
    {
      // GetExtension throws on invalid path characters, and the null check below fails for a null
      // fileName. Upper-casing makes ".png" match ".PNG".
      string ext = System.IO.Path.GetExtension(fileName).ToUpperInvariant();

      // The tables are built lazily on first use and are not locked, so two threads can build them
      // at once.
      if (ElredorResource.imageExtentions == null)
      {
        string[] imageCollection = new string[5] { ".BMP", ".JPG", ".PNG", ".JPEG", ".GIF" };
        string[] iconCollection = new string[1] { ".ICO" };
        string[] aviCollection = new string[4] { ".AVI", ".MPG", ".MPEG", ".MOV" };
        string[] flashCollection = new string[2] { ".SWG", ".SWF" };
        string[] vectorImageCollection = new string[1] { ".XAML" };

        ElredorResource.imageExtentions = new StringCollection();
        ElredorResource.iconExtentions = new StringCollection();
        ElredorResource.aviExtentions = new StringCollection();
        ElredorResource.flashExtentions = new StringCollection();
        ElredorResource.vectorImageExtensions = new StringCollection();

        ElredorResource.imageExtentions.AddRange(imageCollection);
        ElredorResource.iconExtentions.AddRange(iconCollection);
        ElredorResource.aviExtentions.AddRange(aviCollection);
        ElredorResource.flashExtentions.AddRange(flashCollection);
        ElredorResource.vectorImageExtensions.AddRange(vectorImageCollection);
      
      }

      // Checked in this order, and the first list that holds the extension decides the type. A
      // name with no extension gives "" and so Unknown.
      if (ElredorResource.imageExtentions.Contains(ext))
        return ElredorResourceType.Bitmap;

      if (ElredorResource.iconExtentions.Contains(ext))
        return ElredorResourceType.Icon;

      if (ElredorResource.aviExtentions.Contains(ext))
        return ElredorResourceType.Avi;

      if (ElredorResource.flashExtentions.Contains(ext))
        return ElredorResourceType.FlashObject;

      if (ElredorResource.vectorImageExtensions.Contains(ext))
        return ElredorResourceType.VectorImage;

      return ElredorResourceType.Unknown;
    }

    internal static string ResourcePrefix
    {
      get{return prefix;}
    }

    internal bool Modified
    {
      get {return modified; }
      set {modified = value;}
    }

    internal void UpdateResourceLocation(string filePath)
    {
      // Both paths are set to the same value, so LocalFilePath and FilePath agree afterward;
      // modified is left as it was.
      this.filePath = filePath;
      localFilePath = filePath;
    }

    #endregion
  }
}
