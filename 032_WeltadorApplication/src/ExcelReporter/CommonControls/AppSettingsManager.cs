using System;
using System.IO;
using System.Drawing;

namespace Weltador.Application.ExcelReporter.CommonControls
{
    /// <summary>
    /// Persists user's app settings in text file stored 
    /// in the user's app data folder.
    /// </summary>
    class AppSettingsManager
    {
        //folder for user's app data
        private static string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        //folder for Business Reporter within user's app data folder
        private static string dir = Path.Combine(appData, @"WELTADOR\WELTADOR Business Reporter");
        //file for saving all app settings set by user
        private static string file = Path.Combine(dir, "AppSettings.txt");

        /// <summary>
        /// Saves setting in file
        /// </summary>
        /// <param name="settingName">name of the setting</param>
        /// <param name="value">value of the setting</param>
        public static void SaveSetting(string settingName, string value)
        {
            // The folder must exist before the file is written or appended to.
            if ((!Directory.Exists(dir)))
                Directory.CreateDirectory(dir);

            // Name and value are joined by '^'. Reading returns only the text between the first
            // and second '^', so a value holding '^' comes back cut short.
            string setting = string.Format(@"{0}^{1}", settingName, value);
            bool settingUpdated = false;
            if ((File.Exists(file)))
            {
                string[] settings = File.ReadAllLines(file);
                string[] updatedSettings = new string[settings.Length];
                int weltador = 0;
                foreach (string st in settings)
                {
                    string name = null;
                    try
                    {
                        // The name is the text before the first '^'. A line with no '^' is taken
                        // whole as the name.
                        name = st.Split('^')[0];
                    }
                    catch
                    {
                        name = "";
                    }
                    // Every line with a matching name is replaced, so duplicate entries all get
                    // the new value.
                    if ((name.Equals(settingName)))
                    {
                        updatedSettings[weltador] = setting;
                        settingUpdated = true;
                    }
                    else
                    {
                        updatedSettings[weltador] = st;
                    }
                    weltador++;
                }
                File.WriteAllLines(file, updatedSettings);
            }
            // Runs when the file was missing or held no matching name. AppendAllText creates the
            // file if needed.
            if ((!settingUpdated))
                File.AppendAllText(file, (setting + Environment.NewLine));
        }

        /// <summary>
        /// Reads setting (value) from file.
        /// </summary>
        /// <param name="settingName">name of the setting</param>
        /// <returns>the value of setting or null if the setting isn't found in the file</returns>
        public static string ReadSetting(string settingName)
        {
            if ((File.Exists(file)))
            {
                string[] settings = File.ReadAllLines(file);
                foreach (string st in settings)
                {
                    try
                    {
                        // The first line whose name matches wins. A line with no '^' throws on
                        // index 1; the exception is swallowed and the line is skipped.
                        if ((st.Split('^')[0].Equals(settingName)))
                            return st.Split('^')[1];
                    }
                    catch { }
                }
            }
            return null;
        }

        public static void SaveColorSetting(string settingName, Color color)
        {
            // Stored as a signed ARGB integer. Opaque white, for example, is saved as -1.
            SaveSetting(settingName, color.ToArgb().ToString());
        }

        public static Color ReadColorSetting(string settingName, Color defaultColor)
        {
            string colorSetting = ReadSetting(settingName);
            if ((colorSetting != null))
                return Color.FromArgb(Convert.ToInt32(colorSetting));
            return defaultColor;
        }

        public static void SaveBoolSetting(string settingName, bool valueB)
        {
            string value = ((valueB) ? "true" : "false");
            SaveSetting(settingName, value);
        }

        public static bool ReadBoolSetting(string settingName, bool defaultValue)
        {
            string boolSetting = ReadSetting(settingName);
            if ((boolSetting != null))
            {
                // The check is case-sensitive. Any value other than exactly "true", such as
                // "True", reads as false.
                if ((boolSetting.Equals("true")))
                    return true;
                else
                    return false;
            }
            return defaultValue;
        }
    }
}
