using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Configuration;
using System;
using System.Windows.Forms;

namespace Weltador.Elredor.Core
{
    /// <summary>
    /// Unified configuration appsettings reader
    /// </summary>
    public static class ElredorSettingsReader
    {
        const string APPSETTINGS_FILE = "Weltador.Elredor.Explorer.appsettings";

        private static Dictionary<string, string> dict;

        /// <summary>
        /// Initializes the appsettings dictionary
        /// </summary>
        private static void Initialize()
        {
            dict = new Dictionary<string, string>();
            // The file is read next to the executable, not from the working directory.
            string configFilename = Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), APPSETTINGS_FILE);

            if (File.Exists(configFilename) == false)
            {
                // System appsettings file does not exists file so read from hard coded appSettings
                return;
            }

            XmlDocument doc = new XmlDocument();
            // A null resolver stops external DTDs and entities from being fetched while the file
            // loads.
            doc.XmlResolver = null;
            try
            {
                doc.Load(configFilename);
            }
            catch (XmlException)
            {
                // A malformed file leaves dict empty, not null, so the file is not tried again and
                // every lookup falls through to app.config.
                return;
            }
            catch (System.IO.FileNotFoundException)
            {
                return;
            }

            XmlElement root = doc.DocumentElement;
            XmlNodeList l = root.SelectNodes("/appSettings/add");

            foreach (XmlNode node in l)
            {
                // An add element missing either attribute is skipped, and a duplicate key keeps
                // the last value read.
                XmlAttribute keyAttr = node.Attributes["key"];
                XmlAttribute valueAttr = node.Attributes["value"];
                if (keyAttr == null || valueAttr == null)
                {
                    continue;
                }
                dict[keyAttr.Value] = valueAttr.Value;
            }
        }

        /// <summary>
        /// Gets the value for a key in the appsettings
        /// </summary>
        /// <param name="key">The appsettings key</param>
        public static string GetValue(string key)
        {
            // Loaded lazily once and without locking, so two threads calling first at the same
            // time may each build the dictionary.
            if (dict == null)
            {
                Initialize();
            }
            if (dict.ContainsKey(key))
            {
                return dict[key];
            }
            else
            {
                // Keys not in the file fall back to the app.config appSettings, which return null
                // when the key is absent there too.
                return ConfigurationManager.AppSettings[key];
            }
        }

        /// <summary>
        /// Gets a boolean value for a key in appsettings
        /// </summary>
        /// <param name="key">The appsettings key</param>
        public static bool GetBoolValue(string key)
        {
            // The comparison is exact and case-sensitive, so "True" or "1" is false, and so is a
            // missing key.
            return GetValue(key) == "true";
        }

        /// <summary>
        /// Gets a boolean value for a key in appsettings with a specific default value
        /// </summary>
        /// <param name="key">The appsettings key</param>
        /// <param name="defaultValue">The appsetting value when the key is missing</param>
        public static bool GetBoolValue(string key, bool defaultValue)
        {
            string value = GetValue(key);
            if (value != null)
            {
                // A present but non-"true" value gives false rather than the default.
                return value == "true";
            }
            else
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Gets URL addresses from the settings file.
        /// </summary>
        /// <param name="key">The appsettings key</param>
        /// <param name="splitter">Split the values based on thi vaiable and sets to the list</param>
        public static List<ElredorUrlAddress> GetUrlValues(string key, char splitter)
        {
            List<ElredorUrlAddress> urlList = new List<ElredorUrlAddress>();
            string values = GetValue(key);
            if (values != null)
            {
                // Empty entries are kept, so "a;;b" split on ';' yields three items, the middle
                // one empty.
                string[] valueList = values.Split(splitter);
                for (int i = 0; i < valueList.Length; i++)
                {
                    urlList.Add(new ElredorUrlAddress(valueList[i]));
                }
            }
            return urlList;
        }

        /// <summary>
        /// Gets string lists from the file.
        /// </summary>
        /// <param name="key">The appsettings key</param>
        /// <param name="splitter">Split the values based on thi vaiable and sets to the list</param>
        public static List<string> GetMultipleValues(string key, char splitter)
        {
            List<string> valueList = new List<string>();
            string values = GetValue(key);
            if (values != null)
            {
                // Entries are not trimmed and empty ones are kept; "x, y" split on ',' gives "x"
                // and " y".
                string[] valueArray = values.Split(splitter);
                for (int i = 0; i < valueArray.Length; i++)
                {
                    valueList.Add(valueArray[i]);
                }
            }
            return valueList;
        }

    }

}
