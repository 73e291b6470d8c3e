// Stand-in for the Windows Script Host shell object (IWshRuntimeLibrary, wshom.ocx), which writes Windows .lnk shortcut
// files. This one writes the shortcut's fields as "Name=value" lines to the shortcut file, and reads them back from it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string FullName { get; }
        string TargetPath { get; set; }
        string Arguments { get; set; }
        string WorkingDirectory { get; set; }
        string IconLocation { get; set; }
        string Description { get; set; }
        void Save();
    }

    public class WshShell
    {
        /// <summary>Opens the shortcut at the path (its fields are read when the file exists) or a new one.</summary>
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }

    internal class WshShortcut : IWshShortcut
    {
        private readonly Dictionary<string, string> fields = new Dictionary<string, string>();

        internal WshShortcut(string fullName)
        {
            FullName = fullName;
            if (File.Exists(fullName))
            {
                foreach (string line in File.ReadAllLines(fullName).Where(l => l.Contains("=")))
                {
                    fields[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                }
            }
        }

        public string FullName { get; }
        public string TargetPath { get { return Get("TargetPath"); } set { fields["TargetPath"] = value; } }
        public string Arguments { get { return Get("Arguments"); } set { fields["Arguments"] = value; } }
        public string WorkingDirectory { get { return Get("WorkingDirectory"); } set { fields["WorkingDirectory"] = value; } }
        public string IconLocation { get { return Get("IconLocation"); } set { fields["IconLocation"] = value; } }
        public string Description { get { return Get("Description"); } set { fields["Description"] = value; } }

        public void Save()
        {
            File.WriteAllLines(FullName, fields.Select(f => f.Key + "=" + f.Value));
        }

        private string Get(string name)
        {
            string value;
            return fields.TryGetValue(name, out value) ? value : string.Empty;
        }
    }
}
