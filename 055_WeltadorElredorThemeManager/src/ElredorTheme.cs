using System;
using System.Collections;
using System.Xml;
using System.Globalization;
using System.Collections.Specialized;
using System.IO;

namespace Weltador.Elredor.ThemeManager
{
	/// <summary>
	/// Represents a theme with its control properties and resources.
	/// </summary>
	public class ElredorTheme
	{
		#region "Variables"
		private bool startingTheme;
		private string themeName;
		private string themeAuthor;
		private string version;
		private bool isDarkTheme;
		private DateTime themeCreated;
		private DateTime themeModified;
		private ElredorControlCollection themeControls;
		private ElredorResourceCollection themeResources;
		private static HybridDictionary resourceCategories;
		#endregion
		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
        /// <param name="themeName">Name of the theme.</param>
        public ElredorTheme(string themeName)
		{
			InternalConstruct(themeName,false,null,DateTime.Now,false);
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="themeName">Name of the theme.</param>
		/// <param name="startingTheme">Startingtheme flag</param>
		public ElredorTheme(string themeName, bool startingTheme)
		{
			InternalConstruct(themeName,startingTheme,null,DateTime.Now,false);

		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="themeName">Name of the theme.</param>
		/// <param name="startingTheme">Startingtheme flag.</param>
		/// <param name="themeAuthor">The theme author.</param>
		public ElredorTheme(string themeName, bool startingTheme, string themeAuthor)
		{
			InternalConstruct(themeName,startingTheme,themeAuthor,DateTime.Now,false);

		}

        /// <summary>
        /// Shared setup for every constructor. Both dates start at the current local time, and the
        /// control and resource collections start empty so that load and save can iterate them
        /// without null checks.
        /// </summary>
        private void InternalConstruct(string themeName, bool startingTheme, string themeAuthor, DateTime themeCreationDate, bool isDarkTheme = false)
		{
			this.themeName = themeName;
			this.startingTheme = startingTheme;
			this.themeAuthor = themeAuthor;
            themeCreated = DateTime.Now;
            themeModified = DateTime.Now;
			this.isDarkTheme = isDarkTheme;
            themeControls = new ElredorControlCollection();
            themeResources = new ElredorResourceCollection();

			// A theme never keeps a null author, because ConvertThemeToXml writes the author's
			// type and text.
			if(this.themeAuthor==null) 
			{
				this.themeAuthor = "AuthorName";
			}			
		}

		#endregion

		#region Public Properties
		/// <summary>
		/// Gets and Sets Theme Name.
		/// </summary>
		public string Name
		{
			get { return themeName;   }
			set { themeName = value;     }
		}
		/// <summary>
		/// Gets and sets the starting theme flag.
		/// </summary>
		public bool StartingTheme
		{
			get{ return startingTheme ;}
			set{ startingTheme = value;}
		}
	
		/// <summary>
		/// Theme Author.
		/// </summary>
		public string Author
		{
			get{ return themeAuthor;}			
			set{ themeAuthor = value;}
		}
		/// <summary>
		/// Gets created date.
		/// </summary>
		public System.DateTime Created
		{
			get { return themeCreated; }
			set { themeCreated = value; }
		}
		/// <summary>
		/// Gets modifed date.
		/// </summary>
		public System.DateTime Modified
		{
			get { return themeModified; }
			set { themeModified = value; }
		}
        /// <summary>
        /// Gets or sets whether the theme is a dark theme.
        /// </summary>
        public bool IsDarkTheme
        {
            set { isDarkTheme = value; }
            get { return isDarkTheme; }
        }
		/// <summary>
		/// Returns the collection of ElredorControl objects
		/// </summary>
		public ElredorControlCollection ElredorControls
		{
			get { return themeControls;}
		}
		/// <summary>
		/// Returns the collection of ElredorResource object
		/// </summary>
		public ElredorResourceCollection ElredorResources
		{
			get { return themeResources;}
		}
		/// <summary>
		/// Returns the collection of resource categories.
		/// </summary>
		public static HybridDictionary ResourceCategories
		{
			get 
			{
				// The table is built on first access and then shared by every ElredorTheme instance.
				// It maps each folder-style category name to its ElredorResourceType.
				if(resourceCategories == null)
				{
					resourceCategories = new HybridDictionary();
					
					resourceCategories["Bitmaps"] = ElredorResourceType.Bitmap;
					resourceCategories["VectorImage"] = ElredorResourceType.VectorImage;
					resourceCategories["Icons"] = ElredorResourceType.Icon;
					resourceCategories["Video"] = ElredorResourceType.Avi;
					resourceCategories["Flash"] = ElredorResourceType.FlashObject;
					resourceCategories["Unknown"] = ElredorResourceType.Unknown;
				}	

				return resourceCategories;
			}
		}
		#endregion
		#region Public methods
		/// <summary>
		/// Loads the theme.
		/// </summary>
		/// <returns>Returns true if successfull</returns>
		public bool Load()
		{
			// Always returns true. A missing theme XML leaves the theme unchanged apart from
			// cleared controls, so callers can't tell that from a successful load.
			LoadTheme(themeName);
			return true;
		}		
		/// <summary>
		/// Loads the theme.
		/// </summary>
		/// <param name="name">Name</param>
		/// <returns>Returns true if successfull</returns>
		public bool Load(string name)
		{
			LoadTheme(name);
			return true;
		}
		/// <summary>
		/// Loads theme from existing theme. This method will be used when new theme is created
		/// with the existing theme.
		/// </summary>
		/// <param name="name">Name of the existing theme.</param>
		/// <returns>Returns true if successfull</returns>
		public bool LoadFromExistingTheme(string name)
		{
			// Marking every resource as modified and importable makes the next SaveThemeResources
			// copy each file into the new theme. It also rewrites the resource XML of every owner,
			// not only the owners that changed.
			LoadTheme(name);
			// Set every resource object as modified
			foreach(ElredorResource res in themeResources)
			{
				res.Modified = true;
				res.ImportResourceFile = true;
			}
			return true;
		}
		/// <summary>
		/// Saves the theme.
		/// </summary>
		/// <returns>True if successfully saved</returns>
		public bool Save()
		{
			// ConvertThemeToXml returns null on an XmlException, and that null is passed to
			// PersistTheme.
			XmlDocument themeXmlDocument = ConvertThemeToXml();

			return ThemeStorage.PersistTheme(themeXmlDocument,themeName);
		}
		/// <summary>
		/// Saves theme resources.
		/// </summary>
		/// <returns>True is successfull.</returns>
		public bool SaveThemeResources()
		{
			return SaveResources();
		}		
		/// <summary>
		/// Modifies the existing control properties
		/// </summary>
		/// <param name="controlName">Name of the control</param>
		/// <param name="propertyName">Name of the property</param>
		/// <param name="propertyType">Property type</param>
		/// <param name="propertyValue">New property value</param>
		/// <returns>Always true.</returns>
		public bool ModifyPropertyValue(string controlName, string propertyName, string propertyType,object propertyValue)
		{   
			// Every control with a matching name is updated, not just the first. The property is
			// removed and added again, so it moves to the end of the property list. Nothing is
			// added when no control matches, and the result is still true.
			foreach( ElredorControl elredorControl in themeControls)
			{
				// Compare the control name with the stored control
				if( elredorControl.ControlName == controlName)
				{
					// Remove the existing property
					elredorControl.ControlProperties.Remove(propertyName);
					// Add the new modified property
					elredorControl.ControlProperties.Add(new ElredorProperty(propertyName,propertyValue));
				}				
			}
			return true;
		}
		/// <summary>
		/// Gets the control property value
		/// </summary>
		/// <param name="controlName">Name of the control</param>
		/// <param name="propertyName">Name of the property</param>
		/// <returns>Value of the property</returns>
		public object GetPropertyValue(string controlName, string propertyName)
		{
			// Returns null both when the control or property is missing and when the stored value
			// is null.
			return GetPropertyObject(controlName,propertyName);
		}
		/// <summary>
		/// Converts the theme object into XML
		/// </summary>
		/// <returns>Returns a XmlDocument.</returns>
		public XmlDocument ThemeAsXml()
		{
			return ConvertThemeToXml();
		}
		/// <summary>
		/// Converts the theme object to hashtable.
		/// </summary>
		/// <returns>Hashtable containing theme values</returns>
		public Hashtable ThemeAsHashtable()
		{
			return ConvertThemeToHash();
		}

		#endregion
		#region Private Methods
		/// <summary>
		/// This method loads all theme resources(vector/Bitmaps etc.)
		/// </summary>
		private void LoadThemeResources(string themeName)
		{
			// Resources from an earlier load are dropped, so the collection only ever holds the
			// resources of one theme.
			if(themeResources != null)
				themeResources.Clear();

			// One XML document is returned per resource owner. Null entries are skipped.
			XmlDocument[] themeResourceDocList = ThemeStorage.GetThemeResourceXmls(themeName);

			for( int i = 0 ; i < themeResourceDocList.GetLength(0) ; i++ )
			{
				XmlDocument themeResourceXml = themeResourceDocList[i];

				if (themeResourceXml != null)
				{
					// Loop base on the child nodes
					foreach (XmlNode node in themeResourceXml.DocumentElement.ChildNodes)
					{					
						// Only "Resource" elements with attributes are read. Other child nodes,
						// such as ThemeName, are ignored here.
						if (node.Attributes.Count > 0 && node.Name == "Resource")
						{
							string name = node.Attributes["Name"].Value;
							string fileName = node.Attributes["FileName"].Value;
							string description = node.Attributes["Description"].Value;
							string resOwner = node.Attributes["ResourceOwner"].Value;
							bool isCommon = Convert.ToBoolean(node.Attributes["IsCommon"].Value);

							// Only the file name is stored in the XML, as
							// ConvertThemeResourcesToXml writes it. The folder is rebuilt from the
							// theme name, the owner and IsCommon, and then joined with "/".
							string resourcePath = ThemeStorage.GetThemeResourceLocation(themeName,resOwner,isCommon);

							// The type is stored as the enum's integer value and matches the cast
							// in ConvertThemeResourcesToXml.
							ElredorResourceType resType = (ElredorResourceType)Convert.ToInt32(node.Attributes["ResourceType"].Value);

							ElredorResource resource = new ElredorResource(name,description,resourcePath + "/" +fileName,resOwner,isCommon,resType);

							// Compares current theme name to the loaded themeName
							// If loaded from existing theme else briefcase.
							if(ElredorString.EqualsIgnoreCase(this.themeName, themeName))
							{
								// New added resource is a file not in the StreamFolder
								resource.ImportResourceFile = true;
							}

							// Add to collection object
							this.themeResources.Add(resource);
						}
					}
				}
			}
		}

		/// <summary>
		/// Loads the theme with the given name
		/// </summary>
		private void LoadTheme(string themeName)
		{
			// Controls are cleared before the storage read. If no theme XML comes back, the theme
			// ends up with no controls, but its old resources are kept.
			if(themeControls != null)
				themeControls.Clear();
			
			XmlDocument themeXmlDocument = ThemeStorage.GetThemeAsXml(themeName);

			ThemeXmlFormat xmlDocument = new ThemeXmlFormat();

			if (themeXmlDocument != null)
			{
				// Loop base on the child nodes
				foreach(XmlNode node in themeXmlDocument.DocumentElement.ChildNodes)
				{
					// Gets and converts the node values into the proper types
					if( node.Name == "ThemeName" )
						themeName = node.InnerText;
					else if ( node.Name == "StartingTheme" )
						startingTheme = Convert.ToBoolean(xmlDocument.ToObject(node.Attributes["Type"].Value,node.InnerText));
					else if (node.Name == "Author")
						themeAuthor = node.InnerText;
					else if (node.Name == "Version")
						version = node.InnerText;
					else if ( node.Name == "Created")
						themeCreated = Convert.ToDateTime(xmlDocument.ToObject(node.Attributes["Type"].Value,node.InnerText),CultureInfo.InvariantCulture);
					else if ( node.Name == "IsDarkTheme")
						isDarkTheme = Convert.ToBoolean(xmlDocument.ToObject(node.Attributes["Type"].Value,node.InnerText));
					else if ( node.Name == "Modified" )
						themeModified = Convert.ToDateTime(xmlDocument.ToObject(node.Attributes["Type"].Value,node.InnerText),CultureInfo.InvariantCulture);

					// Loop base on the attributes and child nodes count
					if (node.Attributes.Count > 0 && node.Name == "Control")
					{ 
						string assemblyName = node.Attributes["Assembly"].Value;
						// New ElredorControl is created
						ElredorControl control = new ElredorControl(node.Attributes["ID"].Value, assemblyName, node.Attributes["Class"].Value);

						foreach(XmlNode propertyNode in node.ChildNodes)
						{		
							// Create a control for each of the property
							if ( propertyNode.Attributes.Count > 0 && propertyNode.Name == "Property")
							{						
								string name = propertyNode.Attributes["Name"].Value;
								// Gets the property value type
								string type = propertyNode.Attributes["Type"].Value;
								// An empty Property element yields an empty string rather than
								// null.
								string propertyValue = "";
								// Gets the text value inside the node.
								if(propertyNode.ChildNodes.Count > 0  )
								{
									propertyValue = propertyNode.FirstChild.Value;
								}
                                // Adding the newly added property to the property colletion object.
								ElredorProperty controlProperty = new ElredorProperty(name, propertyValue, type, assemblyName);
                                control.ControlProperties.Add(controlProperty);

							}
						}
						// After loading all the control properties the control is added into the control collection
						this.themeControls.Add(control);
					}					
				}

				// Load the theme resources
				LoadThemeResources(themeName);
			}
        }
		/// <summary>
		/// Gets the property value for given control and property name.
		/// </summary>
		/// <param name="controlName">Name of the control</param>
		/// <param name="propertyName">Name of the property</param>
		/// <returns>Value of the property</returns>
		private  object GetPropertyObject(string controlName, string propertyName)
		{
			// Returns the value of the first matching property on the first matching control that
			// has it.
			foreach (ElredorControl elredorControl in themeControls)
			{
				// Compare the control name with the stored control
				if (elredorControl.ControlName == controlName)
				{
					foreach (ElredorProperty elredorProperty in elredorControl.ControlProperties)
					{
						// Compare the property name with the stored property name
						if (elredorProperty.Name == propertyName)
						{
							return elredorProperty.Value;
						}
					}
				}
			}
			
			// Returns null if no property is found.
			return null;
		}
		/// <summary>
		/// Saves the theme resources to briefecase.
		/// </summary>
		private void PersistThemeResources()
		{
			// Remove the obsolete resource files if any.
			foreach (ElredorResource obsoleteResource in themeResources.ObsoleteResourceList)
			{
				// Obsolete files are removed before any import. This way a resource that is
				// removed and then re-added under the same location is not deleted afterwards.
				ThemeStorage.RemoveResource(Name, obsoleteResource);
			}

			// Put all resources in Hashtable by ResourceOwner as key
			Hashtable resourceOwnerList = CollectionsUtil.CreateCaseInsensitiveHashtable();
						
			ArrayList resList = null;
			string newPath;

			foreach(ElredorResource resource in themeResources)
			{
				// The import must happen before GetResourceFileRepositoryPath, so that the local
				// file is already in the theme's resource structure when its repository path is
				// worked out.
				if (resource.ImportResourceFile)
				{
				// Import resource file to temp theme folder resource structure
					ThemeStorage.ImportResourceFile(resource, themeName);
				}
				// Add resource file to repositry structure. newPath is where to persit the resource filee in repository.
				newPath = ThemeStorage.GetResourceFileRepositoryPath(Name,resource.LocalFilePath,resource.Name,resource.ResourceOwner,resource.IsCommon);
								
				// Update the final repository resource file location..
				resource.UpdateResourceLocation(newPath);
				
				// Group by resource owner 
				if (resourceOwnerList.Contains(resource.ResourceOwner))
					resList = (ArrayList)resourceOwnerList[resource.ResourceOwner];
				else
					resList = new ArrayList();
				
				// Add to list
				resList.Add(resource);
				
				// Put the *modified* resource list in resource owner list.
				resourceOwnerList[resource.ResourceOwner] = resList;
				
			}
			
			// An owner's XML is rewritten only when at least one of its resources is modified.
			// Unchanged owners keep their stored XML.
			foreach(string resourceOwner in resourceOwnerList.Keys)
			{
				//Based on the resource owner convert resource(s) associated with it to XML.
				resList =(ArrayList)resourceOwnerList[resourceOwner];
					
				//There has been some changes made for this resource owner							
				if (IsResourceOwnerModified(resList))
					ThemeStorage.PersistThemeResourceXml(ConvertThemeResourcesToXml(resList), themeName, resourceOwner);					
			}
			
			// Runs after all per-owner XML has been persisted and the obsolete files removed.
			ThemeStorage.PersistThemeResources();
			
		}
		/// <summary>
		/// Helper 
		/// </summary>
		/// <param name="ownerResourceCollection">Resources of one resource owner.</param>
		/// <returns> True if any of the resource is  modified for this resource owner. </returns>
		private bool IsResourceOwnerModified(ArrayList ownerResourceCollection)
		{
			// Stops at the first modified resource. An empty list counts as unmodified.
			foreach (ElredorResource resource in ownerResourceCollection)			
				if (resource.Modified)				
					return true;												

			return false;
		}
		/// <summary>
		/// Call persist method to save theme resource xml.
		/// </summary>
		/// <returns>True if save successful. False otherwise.</returns>
		private bool SaveResources()
		{
			PersistThemeResources();
			// Always true. Any failure shows up only as an exception from PersistThemeResources.
			return true;
		}
		/// <summary>
		/// Converts the theme into a hashtable
		/// </summary>
		/// <returns>Returns a hashtable</returns>
		private Hashtable ConvertThemeToHash()
		{
			// Keys are case-insensitive, and Add throws ArgumentException on a duplicate. Two
			// properties "Color" and "color" on one control would clash.
			Hashtable hashObject = CollectionsUtil.CreateCaseInsensitiveHashtable();

			// Add the theme values into the hashtable
			hashObject.Add("ThemeName",themeName);
			hashObject.Add("StartingTheme",startingTheme);
			hashObject.Add("Version",version);
			hashObject.Add("IsDarkTheme",isDarkTheme);
			hashObject.Add("Author",themeAuthor);
			hashObject.Add("Created",themeCreated);
			hashObject.Add( "Modified",themeModified);

			// Loop base control into the collection
			foreach(ElredorControl elredorControl in themeControls)
			{				
				// Stores each of the property associated with the control
				foreach (ElredorProperty elredorProperty in elredorControl.ControlProperties)
				{
					// Key format is control name, "/", property name. For example, control "Btn"
					// with property "Color" gives "Btn/Color".
					hashObject.Add(elredorControl.ControlName +"/" +elredorProperty.Name, elredorProperty.Value);
				}
			}			

			// Stores the resource list into the hashtable
			foreach(ElredorResource resource in themeResources)
				hashObject.Add(resource.HashKey,resource.FilePath);
			
			return hashObject;
		}
		/// <summary>
		/// Converts the given resource list for the given resource owner.
		/// </summary>
		/// <param name="resources">Resources of one resource owner.</param>
		/// <returns>Returns an XmlDocument object</returns>
		
		private XmlDocument ConvertThemeResourcesToXml(ArrayList resources)
		{
			XmlDocument newDoc = new XmlDocument();

			// Uses the same declaration as the main theme XML, so both files are written with the
			// same encoding name.
			XmlDeclaration xmldecl = newDoc.CreateXmlDeclaration("1.0", "ISO8859-1", "");
			
			newDoc.AppendChild(xmldecl);

			XmlElement themeElement = newDoc.CreateElement("ElredorThemeResources");

			newDoc.AppendChild(themeElement);

			XmlElement childTheme = newDoc.CreateElement("ThemeName");
			childTheme.InnerText = themeName;	
			// The "Type" attribute mirrors the header elements of the main theme XML.
			childTheme.SetAttribute("Type",themeName.GetType().ToString());
			newDoc.DocumentElement.AppendChild(childTheme);

			XmlElement childResource;
			foreach(ElredorResource resource in resources)
			{
				childResource = newDoc.CreateElement("Resource");
				childResource.SetAttribute("Name",resource.Name);
				childResource.SetAttribute("Description",resource.Description);
				// Only the file name is kept. On load, the directory comes from the owner and
				// IsCommon.
				childResource.SetAttribute("FileName",Path.GetFileName(resource.FilePath));
				childResource.SetAttribute("ResourceOwner",resource.ResourceOwner);
				childResource.SetAttribute("ResourceType",((int)resource.ResourceType).ToString());
				// Written as "True" or "False", which Convert.ToBoolean reads back in
				// LoadThemeResources.
				childResource.SetAttribute("IsCommon",resource.IsCommon.ToString());

				newDoc.DocumentElement.AppendChild(childResource);
			}
			return newDoc;
			
		}
		/// <summary>
		/// Converts the theme into xml.
		/// </summary>
		/// <returns>Returns an XmlDocument object</returns>
		private XmlDocument ConvertThemeToXml()
		{
			try
			{
				ThemeXmlFormat xmlDocument = new ThemeXmlFormat();

				XmlDocument newTheme = new XmlDocument();

				XmlDeclaration xmldecl = newTheme.CreateXmlDeclaration("1.0", "ISO8859-1", "");
				
				newTheme.AppendChild(xmldecl);

				XmlElement themeElement = newTheme.CreateElement("ElredorTheme");

				newTheme.AppendChild(themeElement);

				XmlElement childTheme = newTheme.CreateElement("ThemeName");
				childTheme.InnerText = themeName;	
				childTheme.SetAttribute("Type",themeName.GetType().ToString());
				newTheme.DocumentElement.AppendChild(childTheme);

				XmlElement childStartingTheme = newTheme.CreateElement("StartingTheme");
				// Each header element carries a "Type" attribute, which LoadTheme passes to
				// ThemeXmlFormat.ToObject to convert the text back.
				childStartingTheme.SetAttribute("Type",((object)startingTheme).GetType().ToString());
				childStartingTheme.InnerText = xmlDocument.ToString(startingTheme);
				newTheme.DocumentElement.AppendChild(childStartingTheme);

				XmlElement childAuthor = newTheme.CreateElement("Author");
				childAuthor.InnerText = themeAuthor;	
				childAuthor.SetAttribute("Type",themeAuthor.GetType().ToString());
				newTheme.DocumentElement.AppendChild(childAuthor);

				XmlElement childVersion = newTheme.CreateElement("Version");
				childVersion.SetAttribute("Type",typeof(string).ToString());
				childVersion.InnerText = version;	
				newTheme.DocumentElement.AppendChild(childVersion);

				XmlElement childCreated = newTheme.CreateElement("Created");
				// Dates go through ThemeXmlFormat.ToString, and LoadTheme parses them back with
				// the invariant culture.
				childCreated.InnerText = xmlDocument.ToString(themeCreated);
				childCreated.SetAttribute("Type",themeCreated.GetType().ToString());
				newTheme.DocumentElement.AppendChild(childCreated);

				XmlElement childModified = newTheme.CreateElement("Modified");
				childModified.InnerText = xmlDocument.ToString(themeModified);
				childModified.SetAttribute("Type",themeModified.GetType().ToString());
				newTheme.DocumentElement.AppendChild(childModified);

                XmlElement childIsDarkTheme = newTheme.CreateElement("IsDarkTheme");
                childIsDarkTheme.SetAttribute("Type", isDarkTheme.GetType().ToString());
                childIsDarkTheme.InnerText = xmlDocument.ToString(isDarkTheme);
                newTheme.DocumentElement.AppendChild(childIsDarkTheme);

                foreach(ElredorControl elredorControl in themeControls)
				{					 
					XmlElement childControl = newTheme.CreateElement("Control");
					childControl.SetAttribute("ID",elredorControl.ControlName);
					childControl.SetAttribute("Assembly",elredorControl.AssemblyName);
					childControl.SetAttribute("Class",elredorControl.ClassName);
					newTheme.DocumentElement.AppendChild(childControl);

					foreach (ElredorProperty elredorProperty in elredorControl.ControlProperties)
					{					
						XmlElement childProperty = newTheme.CreateElement("Property");
						childProperty.SetAttribute("Name",elredorProperty.Name);
						// The type is taken from the value at run time, so the stored type follows
						// whatever object ModifyPropertyValue last set.
						childProperty.SetAttribute("Type",elredorProperty.Value.GetType().ToString());	
						childProperty.InnerText = elredorProperty.XmlString;					
						childControl.AppendChild(childProperty);
					}
				}
				return newTheme;
			}
			catch(XmlException)
			{
				// Only XML errors are caught. Any other exception propagates to Save and
				// ThemeAsXml.
				return null;
			}
		}
		#endregion
	}
}
