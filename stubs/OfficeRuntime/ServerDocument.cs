// Stand-in for the Office add-in runtime's ServerDocument (Microsoft.VisualStudio.Tools.Applications), which attaches a
// document customization to an Office file. As the runtime does, it records the customization in the file's custom
// properties _AssemblyName and _AssemblyLocation ("<deployment manifest>|<solution id>|vstolocal").
using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.CustomProperties;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.VariantTypes;

namespace Microsoft.VisualStudio.Tools.Applications
{
    /// <summary>Thrown when a customization is added to a document that already has one.</summary>
    public class DocumentAlreadyCustomizedException : Exception
    {
        public DocumentAlreadyCustomizedException(string message) : base(message) { }
    }

    public static class ServerDocument
    {
        private const string AssemblyNameProperty = "_AssemblyName";
        private const string AssemblyLocationProperty = "_AssemblyLocation";

        public static bool IsCustomized(string documentPath)
        {
            using (SpreadsheetDocument doc = SpreadsheetDocument.Open(documentPath, false))
            {
                return Find(doc, AssemblyLocationProperty) != null;
            }
        }

        public static void RemoveCustomization(string documentPath)
        {
            using (SpreadsheetDocument doc = SpreadsheetDocument.Open(documentPath, true))
            {
                foreach (string name in new[] { AssemblyNameProperty, AssemblyLocationProperty })
                {
                    Find(doc, name)?.Remove();
                }
                doc.CustomFilePropertiesPart?.Properties.Save();
            }
        }

        public static void AddCustomization(string documentPath, string assemblyName, Guid solutionId, Uri deploymentManifestLocation,
            bool makePathsRelative, out string[] nonpublicCachedDataMembers)
        {
            // The out array is always empty here, whereas the runtime returns the non-public
            // members marked for data caching.
            nonpublicCachedDataMembers = new string[0];
            // Only Excel workbooks can be opened here, because the file is always opened as a
            // spreadsheet; the runtime's ServerDocument also handles Word documents.
            using (SpreadsheetDocument doc = SpreadsheetDocument.Open(documentPath, true))
            {
                if (Find(doc, AssemblyLocationProperty) != null)
                {
                    throw new DocumentAlreadyCustomizedException("The document is already customized: " + documentPath);
                }
                string manifest = deploymentManifestLocation.IsAbsoluteUri && deploymentManifestLocation.IsFile
                    ? deploymentManifestLocation.LocalPath : deploymentManifestLocation.OriginalString;
                if (makePathsRelative && Path.IsPathRooted(manifest)
                    && string.Equals(Path.GetDirectoryName(manifest), Path.GetDirectoryName(Path.GetFullPath(documentPath)), StringComparison.Ordinal))
                {
                    manifest = Path.GetFileName(manifest);
                }
                CustomFilePropertiesPart part = doc.CustomFilePropertiesPart ?? doc.AddCustomFilePropertiesPart();
                if (part.Properties == null)
                {
                    part.Properties = new Properties();
                }
                Add(part.Properties, AssemblyNameProperty, "*");
                Add(part.Properties, AssemblyLocationProperty, manifest + "|" + solutionId.ToString() + "|vstolocal");
                part.Properties.Save();
            }
        }

        private static CustomDocumentProperty Find(SpreadsheetDocument doc, string name)
        {
            Properties props = doc.CustomFilePropertiesPart?.Properties;
            return props?.Elements<CustomDocumentProperty>().FirstOrDefault(p => p.Name == name);
        }

        private static void Add(Properties props, string name, string value)
        {
            int pid = props.Elements<CustomDocumentProperty>().Select(p => (int)(p.PropertyId?.Value ?? 1)).DefaultIfEmpty(1).Max() + 1;
            props.AppendChild(new CustomDocumentProperty(new VTLPWSTR(value))
            {
                FormatId = "{D5CDD505-2E9C-101B-9397-08002B2CF9AE}", PropertyId = pid, Name = name
            });
        }
    }
}
