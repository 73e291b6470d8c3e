using Weltador.Elredor.IO;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using System.Threading;

namespace Weltador.Elredor.Core
{
    public static class ElredorTranslationUtilities
    {
        #region Supported languages methods

        private static List<LanguageCode> languages;

        /// <summary>
        /// Get list of supported languages for this framework.
        /// </summary>
        /// <returns>List of languages.</returns>
        public static List<LanguageCode> GetInstalledLanguages(string optionalAssemblyPath = null)
        {
            // The result is cached in a static list on the first call. optionalAssemblyPath on
            // later calls is ignored, and callers get the same list instance, which they can
            // change. No lock is taken, so two threads can build the list at the same time.
            if (languages != null)
            {
                return languages;
            }
            languages = new List<LanguageCode>();
            // The directory comes from CodeBase, not Location. CodeBase points at the original
            // file even when the assembly is shadow-copied.
            string currentPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
            HashSet<string> parentLanguages = new HashSet<string>();
            HashSet<string> hasSublanguage = new HashSet<string>();
            List<CultureInfo> allCultures = new List<CultureInfo>();
            languages.Add(LanguageCode.DefaultLanguageCode);
            // "en" is treated as a parent from the start, so the first English culture found is
            // already listed as a sublanguage. English cultures then keep their regional names,
            // such as "English (United States)".
            parentLanguages.Add("en");  // No need for neutral English

            List<string> dirs = new List<string>();
            string manifestFile = Path.Combine(currentPath, "Weltador.Elredor.Explorer.exe.manifest");
            if (File.Exists(manifestFile))
            {
                ParseManifest(manifestFile, dirs);
            }
            else
            {
                // Folders named with a culture pattern such as "de-DE" are scanned only when no
                // manifest is present.
                foreach (string dir in ElredorDirectory.EnumerateDirectories(currentPath, "*-*", false, optionalAssemblyPath))
                {
                    dirs.Add(dir);
                }
            }

           foreach (string folder in dirs)
           {
               // The default language was already added first, so it is skipped here to avoid a
               // duplicate entry.
               if (folder == LanguageCode.DefaultLanguageCode.Code)
               {
                   continue;
               }

               if (folder == LanguageCode.FictiveLanguageCode.Code)
               {
                   languages.Add(LanguageCode.FictiveLanguageCode);
                   continue;
               }
               try
               {
                   // CreateSpecificCulture turns a neutral name into a specific culture. An
                   // unknown name throws CultureNotFoundException and that folder is skipped.
                   CultureInfo culture = CultureInfo.CreateSpecificCulture(folder);
                   allCultures.Add(culture);
                   CultureInfo parent = culture.Parent;
                   // When a second culture with the same parent is seen, the parent is marked as
                   // having several regional variants.
                   if (parentLanguages.Contains(parent.Name))
                   {
                       if (!hasSublanguage.Contains(parent.Name))
                       {
                           hasSublanguage.Add(parent.Name);
                       }
                   }
                   else
                   {
                       parentLanguages.Add(parent.Name);
                   }
               }
               catch (CultureNotFoundException)
               {
                   // empty - just disregard this directory
               }
           }
           foreach (CultureInfo culture in allCultures)
           {
               // When a parent has more than one variant, each one is shown with its own native
               // name. When it has one, the parent's native name is shown without the region.
               if (hasSublanguage.Contains(culture.Parent.Name))
               {
                   // this is for example "en-US"
                   languages.Add(new LanguageCode(culture.Name, culture.NativeName));
               }
               else
               {
                   // this is for example "fr" or "es"
                   if (culture.Name.Equals("zh-CN"))
                   {
                       // Chinese gets a fixed name rather than the parent's native name.
                       languages.Add(new LanguageCode(culture.Name, "中文(简体)"));
                   }
                   else
                   {
                       languages.Add(new LanguageCode(culture.Name, culture.Parent.NativeName));
                   }
               }
           }

           return languages;
        }

        /// <summary>
        /// Attempts to parse the application's manifest file for supported application files.
        /// If the manifest is lacking file names or is clobbered, this will simply do nothing.
        /// </summary>
        /// <param name="manifestFile">Location of Manifest file</param>
        /// <param name="langCodes">List to fill with supported languages</param>
        private static void ParseManifest(string manifestFile, List<string> langCodes)
        {
            string manifestContent = File.ReadAllText(manifestFile);
            // The match is greedy up to the last "\Weltador.Language." on a line, and group 1 is
            // the folder path in front of it. A line that holds several entries yields one
            // combined match.
            Regex r = new Regex(@"name=\""(.*)\\Weltador\.Language\.");

            MatchCollection matches = r.Matches(manifestContent);
            foreach (Match m in matches)
            {
                langCodes.Add(m.Groups[1].Value);
            }
        }

        /// <summary>
        /// Fetch the Description for a languageCode
        /// </summary>
        /// <param name="languageCode">Language Code</param>
        /// <returns>language code description</returns>
        public static string GetDescriptionForLanguageCode(string languageCode)
        {
            if (languageCode == LanguageCode.DefaultLanguageCode.Code)
            {
                return LanguageCode.DefaultLanguageCode.Description;
            }
            if (languageCode == LanguageCode.FictiveLanguageCode.Code)
            {
                return LanguageCode.FictiveLanguageCode.Description;
            }
            // Despite its name, IsLanguageInstalled returns a description and not a bool.
            return IsLanguageInstalled(languageCode);
        }

        /// <summary>
        /// Finds the description of a given language code.
        /// </summary>
        /// <param name="languageCode">The language.</param>
        /// <returns>Description of the language.</returns>
        public static string IsLanguageInstalled(string languageCode)
        {
            if (languages == null)
            {
                languages = GetInstalledLanguages();
            }
            foreach (LanguageCode lang in languages)
            {
                if (lang.Code == languageCode)
                {
                    return lang.Description;
                }
            }
            // When no language matches, this fixed text is returned instead of null.
            return "UndefinedLanguage";
        }
       
        /// <summary>
        /// Gets the code base path for the Framework.
        /// </summary>
        /// <value>The code base path.</value>
        private static string CodeBasePath
        {
            // This uses Location. GetInstalledLanguages uses CodeBase, and the two can point to
            // different folders when the assembly is shadow-copied.
            get { return new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName; }
        }
        #endregion Supported languages methods

        #region Translation lookup

        /// <summary>
        /// Gets the properties resources for an application assembly.
        /// </summary>
        /// <param name="assemblyName">Name of application assembly.</param>
        /// <returns>Properties resources for given assembly, or null if failed to find it.</returns>
        public static ResourceManager GetPropertiesResourcesForAssembly(string assemblyName, string optionalAssemblyResolvePath, CultureInfo culture)
        {
            string assemblyFileName = assemblyName + ".dll";
            string currentPath = CodeBasePath;
            string assemblyLocation = ElredorDirectory.ProbeFile(assemblyFileName, currentPath, optionalAssemblyResolvePath);
            // The check is against string.Empty only, so a null from ProbeFile would still reach
            // LoadFile.
            if (assemblyLocation != string.Empty)
            {
                return GetPropertiesResourcesForAssembly(Assembly.LoadFile(assemblyLocation), culture);
            }
            return null;
        }

        /// <summary>
        /// Gets the properties resources for an application assembly.
        /// </summary>
        /// <param name="assemblyName">Name of application assembly.</param>
        /// <returns>Properties resources for given assembly, or null if failed to find it.</returns>
        [Obsolete("Use overload method that takes a CultureInfo parameter instead. Pass System.Threading.Thread.CurrentThread.CurrentUICulture as culture", false)]
        public static ResourceManager GetPropertiesResourcesForAssembly(string assemblyName, string optionalAssemblyResolvePath)
        {
            return GetPropertiesResourcesForAssembly(assemblyName, optionalAssemblyResolvePath, System.Threading.Thread.CurrentThread.CurrentUICulture);
        }

        /// <summary>
        /// Gets the properties resources for an application assembly.
        /// </summary>
        /// <param name="assembly">Application assembly (usually Assembly.LoadFile(assemblyPath)).</param>
        /// <returns>Properties resources for given assembly, or null if failed to find it.</returns>
        public static ResourceManager GetPropertiesResourcesForAssembly(Assembly assembly, CultureInfo culture)
        {
            if (assembly != null)
            {
                // The simple name of a satellite assembly ends in ".resources". The base name is
                // taken from before the first ',' in the full name.
                if (assembly.FullName.Contains(".resources"))
                    // we have loaded the localized assembly. we need to strip out the .resources and now add
                    // the culture name!
                {
                    string assemblyFullName = assembly.FullName.Substring(0, assembly.FullName.IndexOf(','));
                    assemblyFullName = assemblyFullName.Replace(".resources", "");
                    // For a satellite, the culture name is appended to the base name. For
                    // "App.resources" and culture fr-FR this gives
                    // "App.Properties.Resources.fr-FR".
                    return new ResourceManager(assemblyFullName + ".Properties.Resources." + culture.ToString(), assembly);
                }
                else
                {
                    return new ResourceManager(assembly.FullName.Substring(0, assembly.FullName.IndexOf(',')) + ".Properties.Resources", assembly);
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the properties resources for an application assembly.
        /// </summary>
        /// <param name="assembly">Application assembly (usually Assembly.LoadFile(assemblyPath)).</param>
        /// <returns>Properties resources for given assembly, or null if failed to find it.</returns>
        [Obsolete("Use overload method that takes a CultureInfo parameter instead. Pass System.Threading.Thread.CurrentThread.CurrentUICulture as culture", false)]
        public static ResourceManager GetPropertiesResourcesForAssembly(Assembly assembly)
        {
            return GetPropertiesResourcesForAssembly(assembly, System.Threading.Thread.CurrentThread.CurrentUICulture);
        }

        /// <summary>
        /// Gets the satellite assembly containing translations for a resource name and culture.
        /// </summary>
        /// <param name="resourceName">Resource name to find translations for</param>
        /// <returns>The satellite assembly if found; null otherwize.</returns>
        public static Assembly GetResourcesSatelliteAssembly(string resourceName, string optionalAssemblyResolvePath, CultureInfo culture)
        {
            string satelliteAssemblyPath = Path.Combine(CodeBasePath, culture.ToString());
            string satelliteAssemblyFileName = resourceName + ".resources.dll";
            try
            {
                string satelliteAssemblyFullPath = Path.Combine(satelliteAssemblyPath, satelliteAssemblyFileName);
                // A satellite in the optional path takes priority, but only when the file is
                // actually there. Otherwise the folder named after the culture under the code base
                // is used.
                if (!string.IsNullOrEmpty(optionalAssemblyResolvePath))
                {
                    string optionalSatellitePath = Path.Combine(optionalAssemblyResolvePath, satelliteAssemblyFileName);
                    if (File.Exists(optionalSatellitePath))
                    {
                        satelliteAssemblyFullPath = optionalSatellitePath;
                    }

                }
                if (File.Exists(satelliteAssemblyFullPath))
                {
                    return Assembly.LoadFrom(satelliteAssemblyFullPath);
                }
            }
            catch (Exception)
            {
                // The load failure is written to the trace and null is returned, so callers only
                // ever see null.
                ElredorTrace.WriteLine(ElredorTraceSubCategoryId.Translation, String.Format("Assemblylookup error: Could not find {0}\\{1}.dll", satelliteAssemblyPath, resourceName));
            }
            return null;
        }
             
        /// <summary>
        /// Gets the properties resources for a particular resource name and culture
        /// </summary>
        /// <param name="resourceName">Resource name to find translations for</param>
        /// <returns>The ResourceManager for the resource</returns>
        public static ResourceManager GetPropertiesResourcesFromSatelliteAssembly(string resourceName, string optionalAssemblyResolvePath, CultureInfo culture)
        {
            Assembly satelliteAssembly = GetResourcesSatelliteAssembly(resourceName, optionalAssemblyResolvePath, culture);
            if (satelliteAssembly == null)
            {
                return null;
            }
            try
            {
                // ResourceManager is lazy, so a missing resource usually shows up later, when a
                // string is looked up, and not inside this try.
                return GetPropertiesResourcesForAssembly(satelliteAssembly, culture); 
            }
            catch (Exception)
            {
                ElredorTrace.WriteLine(ElredorTraceSubCategoryId.Translation, String.Format("Resource lookup error: Could not find {0}\\{1}.dll", satelliteAssembly.Location, resourceName));
            }
            return null;
        }


        /// <summary>
        /// Gets the properties resources for a particular resource name and culture
        /// </summary>
        /// <param name="resourceName">Resource name to find translations for</param>
        /// <returns>The ResourceManager for the resource</returns>
        [Obsolete("Use overload method that takes a CultureInfo parameter instead. Pass System.Threading.Thread.CurrentThread.CurrentUICulture as culture", false)]
        public static ResourceManager GetPropertiesResourcesFromSatelliteAssembly(string resourceName, string optionalAssemblyResolvePath)
        {
            return GetPropertiesResourcesFromSatelliteAssembly(resourceName, optionalAssemblyResolvePath, System.Threading.Thread.CurrentThread.CurrentUICulture);
        }

        #endregion Translation lookup
    }

    public class LanguageCode
    {
        private string code;
        private string description;
        /// <summary>
        /// These statics have public setters, so changing them affects every comparison in
        /// GetInstalledLanguages and GetDescriptionForLanguageCode. This includes the list already
        /// cached.
        /// </summary>
        private static LanguageCode defaultLanguage = new LanguageCode("en-US", "English");
        private static LanguageCode fictiveLanguage = new LanguageCode("en-NZ", "Fictive Language"); 

        /// <summary>
        /// Gets or sets the default language code.
        /// </summary>
        /// <value>The default language code.</value>
        public static LanguageCode DefaultLanguageCode
        {
            get { return defaultLanguage; }
            set { defaultLanguage = value; }
        }

        /// <summary>
        /// Gets or sets the fictive language code.
        /// </summary>
        /// <value>The fictive language code.</value>
        public static LanguageCode FictiveLanguageCode
        {
            get { return fictiveLanguage; }
            set { fictiveLanguage = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LanguageCode"/> class.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="description">The description.</param>
        public LanguageCode(string code, string description)
        {
            this.code = code;
            this.description = description;
        }

        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>The code.</value>
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
    }
}
