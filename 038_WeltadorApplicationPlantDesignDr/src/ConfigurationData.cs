/*
 * Holds client settings as strings whose getters substitute defaults when a value is null or
 * empty, so callers always get a usable string. FileLocation pairs a label with a path template,
 * and Paths falls back to a built-in set of three locations when none are stored.
 */
using System;
using System.Collections;
using System.IO;

namespace Weltador.Application.PlantDesign.Driver
{
	/// <summary>
	/// Summary description for ConfigurationData.
	/// </summary>
	public class ConfigurationData
	{
		/// <summary>
		/// The constructor starts this as an empty list, but the setter accepts null and the getter
		/// returns whatever is stored, with no default.
		/// </summary>
		private ArrayList connectString;
		private string username = "";
		private string defaultServer = "";
		private string currentLanguage = "";
		private string applyLangOnlyInClient = "";
		private string maxRecords = "";
		private string timeout = "";
		private FileLocation[] paths;

		public ConfigurationData()
		{
			connectString = new ArrayList();
		}
		


		/// <summary>
		/// Builds new objects on every call, so edits to the returned array are not kept; export
		/// and import share the same "{ApplicationRoot}" template.
		/// </summary>
		private FileLocation[] GetDefaultPaths()
		{
			FileLocation exportRoot = new FileLocation("Export Root Path", "{ApplicationRoot}\\xml");
			FileLocation importRoot = new FileLocation("Import Root Path", "{ApplicationRoot}\\xml");
			FileLocation logRoot = new FileLocation("Log Files", "{ApplicationRoot}\\logs");

			return new FileLocation[] {exportRoot, importRoot, logRoot};
		}

		/// <summary>
		/// Only null is mapped to ""; an empty string is kept and returned as stored.
		/// </summary>
		public string Username
		{
			get
			{
				if (username == null)
				{
					return "";
				}

				return username;
			}
			set
			{
				username = value;
			}
		}

		public string DefaultServer
		{
			get
			{
				if (defaultServer == null)
				{
					return "";
				}

				return defaultServer;
			}
			set
			{
				defaultServer = value;
			}
		}

		public ArrayList ConnectString
		{
			get
			{
				return connectString;
			}
			set
			{
				connectString = value;
			}
		}

		/// <summary>
		/// Null or "" reads back as "en". For example, after setting "" the field stays "" but the
		/// getter returns "en".
		/// </summary>
		public string CurrentLanguage
		{
			get
			{
				if (currentLanguage != null && !currentLanguage.Equals(""))
				{
					
					return currentLanguage;
				}
				else
				{
					return "en";
				}
			}		
			set
			{
				currentLanguage = value;
			}		
		}

		public string ApplyLanguageOnlyInClient
		{
			get
			{
				if (applyLangOnlyInClient != null && !applyLangOnlyInClient.Equals(""))
				{
					return applyLangOnlyInClient;
				}
				else
				{
					return "TRUE";
				}
				
			}
			set
			{
				this.applyLangOnlyInClient = value;
			}
		}

		/// <summary>
		/// The value is not parsed here, so any non-empty text such as "abc" is returned unchanged;
		/// the default is "200".
		/// </summary>
		public string MaxRecords
		{
			get
			{
				if (maxRecords != null && !maxRecords.Equals(""))
				{
					return maxRecords;
				}
				else
				{
					return "200";
				}
				
			}
			set
			{
				this.maxRecords = value;
			}
		}

		public string Timeout
		{
			get
			{
				if (timeout != null && !timeout.Equals(""))
				{
					return timeout;
				}
				else
				{
					return "300";
				}
				
			}
			set
			{
				this.timeout = value;
			}
		}
		

		/// <summary>
		/// A zero-length array counts as unset: assigning new FileLocation[0] reads back as the
		/// three defaults.
		/// </summary>
		public FileLocation[] Paths
		{
			get
			{
				if (paths != null && !paths.Length.Equals(0))
				{
					return paths;
				}
				else
				{
					return GetDefaultPaths();
				}
			}
			set
			{
				paths = value;
			}
		}
	}

	public class FileLocation
	{
		public FileLocation()
		{
		}

		/// <summary>
		/// The parameterless constructor leaves both fields null, for filling through the setters.
		/// </summary>
		public FileLocation(string fileType_, string location_)
		{
			fileType = fileType_;
			location = location_;
		}

		private string fileType;
		private string location;

		public string FileType
		{
			set
			{
				fileType = value;
			}
			get
			{
				return fileType;
			}
		}
		
		public string Location 
		{ 
			get
			{
				return location;
			}

			set
			{
				location = value;
			}
		}
	}
}
