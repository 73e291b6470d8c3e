using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Windows.Markup;
using System.Windows.Controls;

using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

namespace Weltador.Elredor.ThemeManager
{
   /// <summary>
   /// Implements functionality to manage a Elredor theme
   /// </summary>
   internal sealed class ThemeStorage
   {
      /// <summary>
      /// The static fields hold one process-wide theme archive. The pending add and delete lists
      /// stay in memory until SaveThemesZipFile writes them out.
      /// </summary>
      static private string startingTheme = ""; //The theme name to use at start up (specified in the themes)
      static private string elredorThemesZipFileFullPath = "";
      static private Hashtable themeDefinitionFileNames = new Hashtable(); //mapping theme name to filename, includes all available themes
      static private StringCollection newFilesName = new StringCollection();
      static private StringCollection deletedFilesName = new StringCollection();
      /// <summary>
      /// Index i here pairs with entry i of newFilesName; both lists must always be appended and
      /// cleared together.
      /// </summary>
      static private List<MemoryStream> newFilesContent = new List<MemoryStream>();
      static private MemoryStream zippedThemesInMemory;
      static private ZipFile zippedThemesFile;

      private ThemeStorage()
      {
      }

      internal static string StartingThemeName
      {
         get { return startingTheme; }
      }
      
      /// <summary>
      /// Initializes the theme loader, the directory specified must contain a valid definition file and themes zip file.
      /// </summary>
      internal static bool InitializeThemeLoader(string themePath)
      {
         StringCollection themeFiles = null;
         try {

            // The archive is expected at themes\themes.zip under the given path. Any failure while
            // reading it is logged and reported as false instead of thrown.
            elredorThemesZipFileFullPath = Path.GetFullPath(Path.Combine(themePath, @"themes\themes.zip"));
            ReadThemesZipFile(elredorThemesZipFileFullPath);
            themeFiles = GetThemeFiles();
         }
         catch (Exception e) {
            ElredorTrace.WriteLine("ThemeManager", string.Format("Theme file {0} has an invalid format.\r\n{1}", elredorThemesZipFileFullPath, e.Message));
            return false;
         }

         // Runs outside the try, so an XmlException thrown from here while reading theme
         // definitions is shown to the user rather than logged.
         SetThemesLocation(themeFiles);
         return true;
      }

      public static void ExportThemesFile(string path)
      {
         // An empty path makes this do nothing. An existing file at the target is overwritten.
         if (path.Length > 0) {
            if (!Directory.Exists(path)) {
               Directory.CreateDirectory(path);
            }

            string dest_path = Path.Combine(path, Path.GetFileName(elredorThemesZipFileFullPath));
            File.Copy(elredorThemesZipFileFullPath, dest_path, true);
         }
      }

      private static void ReadThemesZipFile(string fileName)
      {
         // set default codepage
         ZipStrings.CodePage = 850;

         // Releases the previous archive before reloading, because SaveThemesZipFile calls this
         // again after writing.
         if (zippedThemesInMemory != null) {
            zippedThemesInMemory.Dispose();
         }

         if (zippedThemesFile != null) {
            zippedThemesFile.Close();
         }

         var fileInfo = new FileInfo(fileName);
         // Convert.ToInt32 throws for files of 2 GB or more. The size is only the starting
         // capacity of the stream.
         int bufSize = System.Convert.ToInt32(fileInfo.Length);
         zippedThemesInMemory = new MemoryStream(bufSize);

         using (FileStream fileStreamIn = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read)) {
            //read all from zip file to a MemoryStream and work with that stream to avoid locking file when loading startup theme as that may cause an updater to fail.
            var buffer = new byte[2048];
            StreamUtils.Copy(fileStreamIn, zippedThemesInMemory, buffer);
         }
         
         // The ZipFile reads from the in-memory copy, so the file on disk is not kept open.
         zippedThemesFile = new ZipFile(zippedThemesInMemory);
      }

      /// <summary>
      /// Writes the file from scratch: original entries minus deleted ones, then the pending new
      /// entries. Then it reloads, so later reads see the saved content.
      /// </summary>
      private static void SaveThemesZipFile(string fileName)
      {
         byte[] buffer = new byte[2048];

         // The archive is built in memory and written over the file only once it is complete,
         // so a failure while copying leaves the file on disk as it was.
         var outStream = new MemoryStream();
         var zipOutput = new ZipOutputStream(outStream);

         foreach (ZipEntry entry in zippedThemesFile) {
            // A replaced file is on the deleted list, so only its new content is written and the
            // name does not appear twice.
            if(entry.IsFile && !deletedFilesName.Contains(entry.Name)) {
               var newEntry = new ZipEntry(entry.Name);
               zipOutput.PutNextEntry(newEntry);
               StreamUtils.Copy(zippedThemesFile.GetInputStream(entry), zipOutput, buffer);
            }
         }

         try {
            int i = 0;
            foreach (string path in newFilesName) {
               var newEntry = new ZipEntry(path);
               zipOutput.PutNextEntry(newEntry);
               var mems = newFilesContent[i++];
               // The pending stream was just written to, so it is rewound before copying.
               mems.Position = 0;                          
               StreamUtils.Copy(mems, zipOutput, buffer); 
            }
         }
         finally {
            // The pending lists are cleared even if writing fails, so edits that were not saved
            // are lost and not tried again.
            deletedFilesName.Clear();
            newFilesName.Clear();
            newFilesContent.Clear();
         }
         zipOutput.Finish();
         zipOutput.Close();
         File.WriteAllBytes(fileName, outStream.ToArray());
         
         //We're done modifying, reload so that zippedThemesFile is up to date.
         ReadThemesZipFile(fileName);
      }

      private static Stream GetFileStreamFromZip(string fileName)
      {
         // GetEntry returns null for a missing name, and GetInputStream then fails; callers must
         // pass existing entries.
         ZipEntry ze = zippedThemesFile.GetEntry(fileName);
         return zippedThemesFile.GetInputStream(ze);
      }

      private static Stream GetFileStreamFromZip(string fileName, bool createIfNeeded)
      {
         return GetFileStreamFromZip(fileName, createIfNeeded, false);
      }

      /// <summary>
      /// With alwaysWrite, an existing entry is marked for deletion and its replacement is written
      /// to a new memory stream. Without it, a new stream is made only when the entry is missing
      /// and createIfNeeded is set.
      /// </summary>
      private static Stream GetFileStreamFromZip(string fileName, bool createIfNeeded, bool alwaysWrite)
      {           
         bool recreateFile = false;
         if (alwaysWrite && zippedThemesFile.FindEntry(fileName, false) >= 0) {
            //found, delete the file in original zip
            if (!deletedFilesName.Contains(fileName)) {
               deletedFilesName.Add(fileName);
               
            }
            recreateFile = true;
         }

         // The returned MemoryStream is registered as pending content. Data written to it is saved
         // only by a later SaveThemesZipFile.
         if (recreateFile || (createIfNeeded && zippedThemesFile.FindEntry(fileName, false) < 0)) {
            //the file will be added when calling ThemesStorage.Save
      
            var ms = new MemoryStream();
            //Add a record, we'll need it when generate themes.zip
            newFilesName.Add(fileName);
            // Calling this twice for the same name registers two pending entries, and both are
            // written on save.
            newFilesContent.Add(ms);
            return ms;
         }

         return GetFileStreamFromZip(fileName);
      }

      /// <summary>
      /// Returns a file collection of the theme files in the themes zip.
      /// </summary>
      private static StringCollection GetThemeFiles()
      {
         StringCollection files = new StringCollection();

         if (zippedThemesFile != null) {
            foreach (ZipEntry entry in zippedThemesFile) {
               // Theme definitions are only .xml files at the archive root; files in folders such
               // as ThemeResources are skipped.
               if (entry.IsFile && Path.GetExtension(entry.Name).Equals(".xml") && IsFileOnRootLevel(entry.Name)) {
                  files.Add(entry.Name);
               }
            }
         }
         return files;
      }

      private static bool IsFileOnRootLevel(string path)
      {
         return String.IsNullOrEmpty(Path.GetDirectoryName(path));
      }

      /// <summary>
      /// Returns an XmlDocument containing some theme data.
      /// </summary>
      /// <param name="themeName">the theme name</param>
      /// <returns>XmlDocument</returns>
      internal static XmlDocument GetThemeAsXml(string themeName)
      {
         try {
            XmlDocument theDocument = new XmlDocument();
            // The indexer returns null for an unknown theme name, so ToString throws
            // NullReferenceException; that is not caught here.
            theDocument.Load(GetFileStreamFromZip(themeDefinitionFileNames[themeName].ToString()));
            return theDocument;
         }
         catch (XmlException e) {            
            ElredorException.Show(e);
            return null;
         }
      }

      /// <summary>
      /// Returns a collection of several values from a theme
      /// </summary>
      /// <param name="themeName">the theme name</param>
      /// <returns>Hashtable</returns>
      internal static Hashtable GetTheme(string themeName)
      {
         // The lookup table ignores case. Add throws on a duplicate key, so two properties mapping
         // to the same key abort the load.
         Hashtable themeValues = CollectionsUtil.CreateCaseInsensitiveHashtable(); 
         ThemeXmlFormat themeXmlType = new ThemeXmlFormat();
         string nodeType = string.Empty;
         string objectID = string.Empty;
         string objectProperty = string.Empty;
         string objectPropertyType = string.Empty;
         string objectPropertyValue = string.Empty;
         string assemblyName = string.Empty;


         try {
            XmlTextReader xmlDocument = new XmlTextReader(GetFileStreamFromZip(themeDefinitionFileNames[themeName].ToString()));
            xmlDocument.XmlResolver = null;
            while (xmlDocument.Read()) {
               switch (xmlDocument.NodeType) {
                  case XmlNodeType.Element:
                     nodeType = xmlDocument.Name;
                     if (xmlDocument.HasAttributes) {
                        if (nodeType == "Control") {
                           // Control IDs end with "/" so that property keys read as
                           // "ID/PropertyName".
                           objectID = xmlDocument.GetAttribute("ID") + "/";
                           assemblyName = xmlDocument.GetAttribute("Assembly");
                        }
                        else if (nodeType == "Property") {
                           objectProperty = xmlDocument.GetAttribute("Name");
                           objectPropertyType = xmlDocument.GetAttribute("Type");
                        } else {
                           objectPropertyType = xmlDocument.GetAttribute("Type");
                        }
                     }
                     break;


                  // At the end of an element its collected text is stored. Inside a Control the
                  // key is the ID plus the property name; otherwise it is the element name.
                  case XmlNodeType.EndElement:
                     if (!ElredorString.IsEmpty(objectID) && !ElredorString.IsEmpty(nodeType)) {
                        themeValues.Add(objectID + objectProperty, themeXmlType.ToObject(objectPropertyType, objectPropertyValue, assemblyName));
                     } else if (!ElredorString.IsEmpty(nodeType)) {
                        //if "Property" then no type
                        if (!ElredorString.IsEmpty(objectProperty)) {
                           themeValues.Add(nodeType, themeXmlType.ToObject(objectPropertyType, objectPropertyValue, assemblyName));
                        }
                        else {
                           themeValues.Add(nodeType, objectPropertyValue);
                        }
                     }
                     // Resets per-element state. objectID is not reset, so later elements still
                     // take the last Control's ID as their prefix.
                     nodeType = string.Empty;
                     objectPropertyValue = string.Empty;
                     objectProperty = string.Empty;
                     objectPropertyType = string.Empty;
                     break;


                  case XmlNodeType.Text:
                     objectPropertyValue = xmlDocument.Value;
                     break;
               }
            }
            xmlDocument.Close();

            // Resource entries are added after the theme values, into the same table and with the
            // same duplicate-key rule.
            GetThemeResources(themeValues, themeName);
            return themeValues;
         }
         catch (XmlException xmlEx) {
            ElredorSystemException sysEx = new ElredorSystemException("Themes were not loaded correctly.\r\n", xmlEx, "Themes were not loaded correctly.\r\nThis may be a result of not having the correct\r\nthemefiles in the run-time\\Themes directory.\r\n\r\nPlease contact your system administrator.\r\n\r\n");
            sysEx.Show();
            return null;
         }
      }

      /// <summary>
      /// Returns the name of the theme resource home folder.
      /// </summary>
      internal static string GetThemeResourceHome()
      {
         return "ThemeResources";
      }
      /// <summary>
      /// Get a collection of all the resource xml files for a certain theme.
      /// </summary>
      /// <param name="themeName"></param>
      /// <returns></returns>
      internal static StringCollection GetResourceXmlFiles(string themeName)
      {
         string resource_home = GetThemeResourceHome();
         StringCollection files = new StringCollection();
         if (zippedThemesFile != null) {
            foreach (ZipEntry entry in zippedThemesFile) {
               // Matches resource XMLs by their suffix "_<theme>_Resources.xml", the name
               // PersistThemeResourceXml writes.
               if (entry.IsFile && entry.Name.StartsWith(resource_home) && entry.Name.EndsWith("_" + themeName + "_Resources.xml")) {
                  files.Add(entry.Name);
               }
            }
         }
         return files;
      }

      internal static XmlDocument[] GetThemeResourceXmls(string themeName)
      {
         StringCollection files = GetResourceXmlFiles(themeName);
         XmlDocument[] docs = new XmlDocument[files.Count];
         for (int i = 0; i < files.Count; i++) {
            docs[i] = new XmlDocument();
            docs[i].Load(GetFileStreamFromZip(files[i]));
         }
         return docs;
      }

      internal static string GetResourceFileRepositoryPath(string themeName, string orgPath, string resourceName, string resourceOwner, bool isCommon)
      {
         string storage_path = GetThemeResourceLocation(themeName, resourceOwner, isCommon);
         // Only the file name of the original path is kept; its folder comes from the owner, and
         // from whether the resource is common or belongs to this theme.
         storage_path += "/" + Path.GetFileName(orgPath);
         
         return storage_path;
      }
      
      internal static bool PersistTheme(XmlDocument themeDoc, string themeName)
      {
         string file;
         if (themeDefinitionFileNames.ContainsKey(themeName)) {
            file = themeDefinitionFileNames[themeName].ToString();
         }
         else {
            // A theme not yet known gets the name pattern used for root-level definitions, so
            // GetThemeFiles will find it later.
            file = "ElredorTheme_" + themeName + ".xml";
         }

         try {
            XmlTextWriter writerTheme = new XmlTextWriter(GetFileStreamFromZip(file, true, true), null);
            writerTheme.Formatting = Formatting.Indented;
            themeDoc.WriteContentTo(writerTheme);
            writerTheme.Flush();

            //NOTES: be carefull that if the stream is also a FileStream which represents a real disk file that is open for writing, 
            //closing the writer may be locking that file from writing to solve the locking file issue, you can check IsNewFile() 
            //to decide whether to close.
            if (!IsNewFile(file)) {
               writerTheme.Close();
            }

            // Saving the theme also writes any other pending resource changes to disk.
            SaveThemesZipFile(elredorThemesZipFileFullPath);

            return true;
         }
         catch (Exception e) {
            ElredorException.Show(e);
            return false;
         }
      }

      private static bool IsNewFile(string path)
      {
         return newFilesName.Contains(path);
      }

      /// <summary>
      /// Only records the change in memory; PersistThemeResources must be called to write the
      /// archive.
      /// </summary>
      internal static bool PersistThemeResourceXml(XmlDocument themeDoc, string themeName, string resourceOwner)
      {
         string file = GetThemeResourceXmlLocation(themeName, resourceOwner);
         // The file name is built in lower case with this theme's suffix, which
         // GetResourceXmlFiles then matches.
         file += "/" + resourceOwner.ToLower() + "_" + themeName + "_Resources.xml";

         try {
            XmlTextWriter writerResourceTheme = new XmlTextWriter(GetFileStreamFromZip(file, true, true), null);
            writerResourceTheme.Formatting = Formatting.Indented;
            themeDoc.WriteContentTo(writerResourceTheme);
            writerResourceTheme.Flush();

            //NOTES: be carefull that if the stream is also a FileStream which represents a real disk file that is open for writing, 
            //closing the writer may be locking that file from writing to solve the locking file issue, you can check IsNewFile() 
            //to decide whether to close.
            if (!IsNewFile(file)) {
               writerResourceTheme.Close();
            }

            return true;
         }
         catch (Exception e) {
            ElredorException.Show(e);
            return false;
         }
      }

      internal static void PersistThemeResources()
      {
         SaveThemesZipFile(elredorThemesZipFileFullPath);
      }

      internal static void ImportResourceFile(ElredorResource resource, string themeName)
      {
         string repository_path = GetResourceFileRepositoryPath(themeName, resource.LocalFilePath, resource.Name, resource.ResourceOwner, resource.IsCommon);

         Stream destInStream = null;
         if (File.Exists(resource.LocalFilePath)) {
            // Any existing archived copy is marked for deletion before new content is added under
            // the repository path.
            RemoveResource(themeName, resource);
            destInStream = GetFileStreamFromZip(repository_path, true, true);
            using (FileStream fileStreamIn = new FileStream(resource.LocalFilePath, FileMode.Open, FileAccess.Read, FileShare.Read)) {
               var buffer = new byte[2048];
               StreamUtils.Copy(fileStreamIn, destInStream, buffer);
            }
         }
         else {
            if (resource.IsCommon) {
               RemoveResource(themeName, resource);
            }
            destInStream = GetFileStreamFromZip(repository_path, true, true);
            // With no local file, the content is copied from the resource's current path in the
            // archive, which must still exist there. Deleting it only takes effect on save, so it
            // can still be read here.
            using (Stream sourceInStream = GetFileStreamFromZip(resource.FilePath)) {
               var buffer = new byte[2048];
               StreamUtils.Copy(sourceInStream, destInStream, buffer);
            }
         }

         //NOTES: be carefull that if the stream is also a FileStream which represents a real disk file that is open for writing, 
         //closing the writer may be locking that file from writing to solve the locking file issue, you can check IsNewFile() 
         //to decide whether to close.
         if (!IsNewFile(repository_path)) {
            destInStream.Close();
         }
      }

      internal static void RemoveResource(string themeName, ElredorResource resource)
      {
         // Only marks the entry as deleted; nothing changes until the next save.
         if (zippedThemesFile.FindEntry(resource.FilePath, false) >= 0) {
            if (!deletedFilesName.Contains(resource.FilePath)) {
               deletedFilesName.Add(resource.FilePath);
            }
         }
      }

      internal static Hashtable GetStartingTheme()
      {
         return GetTheme(startingTheme);
      }

      internal static ArrayList GetAvailableThemes()
      {
         ArrayList themeList = new ArrayList();
         ICollection themeNames = themeDefinitionFileNames.Keys;

         foreach (string s in themeNames) {
            themeList.Add(s);
         }
         return themeList;
      }

      internal static bool RefreshThemeLocations()
      {
         return SetThemesLocation(GetThemeFiles());
      }

      /// <summary>
      /// Returns the location of a certain theme resource.
      /// </summary>      
      internal static string GetThemeResourceLocation(string themeName, string resourceOwner, bool commonResource)
      {
         string resource_location = "ThemeResources/" + resourceOwner;
         if(commonResource) {
            resource_location += "/Common";
         } else {
            resource_location += "/" + themeName + "_Resources";
         }
         return resource_location;
      }

      /// <summary>
      /// Return the repository path of the resource xml file that defines a certain theme resource.
      /// </summary>
      internal static string GetThemeResourceXmlLocation(string themeName, string resourceOwner)
      {
         return GetResourceXmlLocationFromThemeRoot(themeName, resourceOwner);
      }

      private static void GetThemeResources(Hashtable hashTable, string themeName)
      {
         //next we will load also local themeresourcefiles for that theme    
         StringCollection themeResourceFiles = GetResourceXmlFiles(themeName);

         string nodeType = string.Empty;
         string resourceName = string.Empty;
         string resourceFileName = string.Empty;
         string resourceOwner = string.Empty;
         string resourceLocation = string.Empty;
         bool isCommon = false;

         for (int i = 0; i < themeResourceFiles.Count; i++) {
            if (themeResourceFiles[i] == null)
               break;

            XmlTextReader xmlTheme = new XmlTextReader(GetFileStreamFromZip(themeResourceFiles[i]));
            xmlTheme.XmlResolver = null;
            while (xmlTheme.Read()) {
               if (xmlTheme.NodeType == XmlNodeType.Element && xmlTheme.HasAttributes) {
                  nodeType = xmlTheme.Name;

                  if (nodeType == "Resource") {
                     resourceName = xmlTheme.GetAttribute("Name");
                     isCommon = Convert.ToBoolean(xmlTheme.GetAttribute("IsCommon"));
                     resourceFileName = xmlTheme.GetAttribute("FileName");
                     resourceOwner = xmlTheme.GetAttribute("ResourceOwner");
                     string key = nodeType + "/" + resourceOwner + "/" + resourceName;
                     resourceLocation = GetThemeResourceLocation(themeName, resourceOwner, isCommon);
                     hashTable.Add(key, resourceLocation + "/" + resourceFileName);
                  }
               }
            }
            xmlTheme.Close();
         }
      }

      /// <summary>
      /// Returns the resource xml repository path based on theme name and resource owner.
      /// </summary>      
      private static string GetResourceXmlLocationFromThemeRoot(string themeName, string resourceOwner)
      {
         return "ThemeResources/" + resourceOwner;
      }

      internal static Icon ReadIconFromFile(string resourcePath)
      {
         return new Icon(GetFileStreamFromZip(resourcePath));
      }

      internal static Bitmap ReadBitmapFromFile(string resourcePath)
      {
         return new Bitmap(GetFileStreamFromZip(resourcePath));
      }

      internal static Canvas ReadVectorImageFromFile(string resourcePath)
      {
         using (Stream input = GetFileStreamFromZip(resourcePath)) {
            return (System.Windows.Controls.Canvas)System.Windows.Markup.XamlReader.Load(input);
         }
      }
      
      /// <summary>
      /// Loops thru all theme definition files and sets their filename in the theme file hashtable.
      /// </summary>      
      private static bool SetThemesLocation(StringCollection themeFiles)
      {
         themeDefinitionFileNames.Clear();

         foreach (string file in themeFiles) {
            bool isActive = false;
            string currTheme = "";
            string nodeType = "";

            XmlTextReader xmlTheme = new XmlTextReader(GetFileStreamFromZip(file));
            xmlTheme.XmlResolver = null;

            try {
               // Scanning a file stops once StartingTheme is read. The ThemeName must come first
               // in each file, or it will be missed or paired wrongly.
               while (xmlTheme.Read() && !isActive) {
                  switch (xmlTheme.NodeType) {
                     case XmlNodeType.Element:
                        nodeType = xmlTheme.Name;
                        break;


                     case XmlNodeType.EndElement:
                        nodeType = "";
                        break;


                     case XmlNodeType.Text:
                        if (nodeType == "ThemeName") {
                           currTheme = xmlTheme.Value;
                           // Two files with the same ThemeName make Add throw an
                           // ArgumentException, which the catch below does not handle.
                           themeDefinitionFileNames.Add(currTheme, file);
                        }
                        if (nodeType == "StartingTheme") {
                           if (Convert.ToBoolean(xmlTheme.Value)) {
                              startingTheme = currTheme;
                           }

                           isActive = true;
                        }
                        break;
                  }
               }
            }

            catch (XmlException e) {
               ElredorException.Show(e);
               // A malformed file stops the scan and leaves the table only partly filled.
               return false;
            }

            xmlTheme.Close();
         }
         return true;
      }

   }
}
