/*
 * Reads, writes and deletes custom document properties in an Office Open XML package, working on
 * its custom properties part directly with System.IO.Packaging and XmlDocument. Each method opens
 * the file read-write and finds the part through the package-level custom-properties relationship.
 * It then loads the part and looks properties up by name with an XPath query under the d and vt
 * prefixes. Edits are saved by truncating and rewriting the part, and the package is written out
 * when its using block disposes it. SetCustomProperty creates the part and its relationship when
 * missing, while the getter and the removers treat a missing part as nothing to do.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

namespace Weltador.Application.BAReportUpgradeUtility
{
    public class OpenXmlFileProcessor
    {
        /// <summary>
        /// Package-level relationship type that leads from the package root to the custom
        /// properties part.
        /// </summary>
        private const string customPropertiesRelationshipType =
                    "http://schemas.openxmlformats.org/officeDocument/2006/relationships/custom-properties";

        /// <summary>
        /// Namespace of the Properties root and its property elements, bound to prefix d for the
        /// XPath queries.
        /// </summary>
        private const string customPropertiesSchema =
                    "http://schemas.openxmlformats.org/officeDocument/2006/custom-properties";

        /// <summary>
        /// Namespace of the typed value elements such as vt:lpwstr, bound to prefix vt.
        /// </summary>
        private const string customVTypesSchema =
                "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes";

        private const string documentRelationshipType =
        "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";


        /// <summary>
        /// Removes two assembly properties and then sets the client version as text, each step
        /// opening the file on its own. The removal returns true whenever it does not throw, so the
        /// version is written unless an exception escapes to the caller.
        /// </summary>
        public static bool UpdateCustomProperties(String fullName)
        {
            return RemoveCustomProperty(fullName, new[] {"_AssemblyName", "_AssemblyLocation"})
                   && SetCustomProperty(fullName, "WELTADOR BA Client Version", FileProcessor.GetBAClientVersion(),
                       PropertyTypes.Text);
        }

        public static string GetCustomProperty(String docName, string propertyName)
        {
            // Stays empty when the part exists but holds no property of that name; null is
            // returned only when the package has no custom properties relationship.
            string propertyValue = string.Empty;
            PackagePart customPropertiesPart = null;
            // Opened read-write even though this method only reads, so the file must be writable
            // and not held open elsewhere.
            using (Package pkg = Package.Open(docName, FileMode.Open, FileAccess.ReadWrite))
            {
                // Only the first relationship of this type is used.
                foreach (PackageRelationship relationship in
                    pkg.GetRelationshipsByType(customPropertiesRelationshipType))
                {
                    // Relationship targets are resolved against the package root to get the part's
                    // absolute URI.
                    Uri customPropertiesUri = PackUriHelper.ResolvePartUri(
                        new Uri("/", UriKind.Relative), relationship.TargetUri);
                    customPropertiesPart = pkg.GetPart(customPropertiesUri);
                    break;
                }

                if (customPropertiesPart != null)
                {
                    NameTable nt = new NameTable();
                    XmlNamespaceManager nsManager = new XmlNamespaceManager(nt);
                    nsManager.AddNamespace("d", customPropertiesSchema);
                    nsManager.AddNamespace("vt", customVTypesSchema);
                    XmlDocument customPropsXml = new XmlDocument(nt);
                    customPropsXml.Load(customPropertiesPart.GetStream());

                    // The name sits inside single quotes in the XPath, so it must not contain a
                    // single quote itself. The path is relative to the document node, so
                    // d:Properties matches the root element.
                    string targetPropertyPath =
                        string.Format("d:Properties/d:property[@name='{0}']", propertyName);
                    XmlNode customNode =
                        customPropsXml.SelectSingleNode(targetPropertyPath, nsManager);

                    if (customNode != null)
                    {
                        // The property's InnerText is the text of its typed value child, e.g. a
                        // vt:lpwstr child holding TRUE gives "TRUE".
                        propertyValue = customNode.InnerText;
                    }

                }
                else
                {
                    return null;
                }
            }

            return propertyValue;
        }

        public static bool SetCustomProperty(String docName, string propertyName, Object propertyValue,
            PropertyTypes propertyType)
        {
            bool returnValue = false;
            string xsdPropertyType = "vt:lpwstr";
            string propertyValueStr = null;
            // Each branch picks the vt element name and builds the text form of the value. A value
            // whose runtime type differs from the requested kind leaves the text null.
            switch (propertyType)
            {
                case PropertyTypes.DateTime:
                    xsdPropertyType = "vt:filetime";
                    if (propertyValue.GetType() == typeof(DateTime))
                    {
                        // Written in the sortable pattern followed by Z, without converting the
                        // value's time zone.
                        propertyValueStr = string.Format("{0:s}Z", Convert.ToDateTime(propertyValue));
                    }
                    break;
                case PropertyTypes.NumberInteger:
                    xsdPropertyType = "vt:i4";
                    // The type check is exact: a long 5 passed as NumberInteger has type Int64,
                    // not Int32, and is rejected. A null value throws here from GetType.
                    if (propertyValue.GetType() == typeof(Int32))
                    {
                        propertyValueStr = Convert.ToInt32(propertyValue).ToString();
                    }
                    break;
                case PropertyTypes.NumberDouble:
                    xsdPropertyType = "vt:r8";
                    if (propertyValue.GetType() == typeof(double))
                    {
                        // Invariant culture keeps the decimal separator a dot, e.g. 1.5 becomes
                        // "1.5" whatever the current culture.
                        propertyValueStr = Convert.ToDouble(propertyValue).ToString(CultureInfo.InvariantCulture);
                    }
                    break;
                case PropertyTypes.Text:
                    xsdPropertyType = "vt:lpwstr";
                    // Text accepts any object, and Convert.ToString turns null into an empty
                    // string, so this branch never leaves the text null.
                    propertyValueStr = Convert.ToString(propertyValue);
                    break;
                case PropertyTypes.YesNo:
                    xsdPropertyType = "vt:bool";
                    if (propertyValue.GetType() == typeof(bool))
                    {
                        // bool.ToString gives True or False, lowered here to true or false.
                        propertyValueStr = Convert.ToBoolean(propertyValue).ToString().ToLower();
                    }
                    break;
            }
            // Rejected values throw before the package is opened, so the file is not touched.
            if (propertyValueStr == null)
            {
                throw (new InvalidDataException("Invalid parameter value."));
            }

            using (Package pkg = Package.Open(docName, FileMode.Open, FileAccess.ReadWrite))
            {
                foreach (PackageRelationship relationship in
                    pkg.GetRelationshipsByType(documentRelationshipType))
                {
                    Uri documentUri = PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative),
                        relationship.TargetUri);
                    pkg.GetPart(documentUri);
                    break;
                }

                PackagePart customPropertiesPart = null;
                foreach (PackageRelationship relationship in
                    pkg.GetRelationshipsByType(customPropertiesRelationshipType))
                {
                    Uri customPropertiesUri = PackUriHelper.ResolvePartUri(
                        new Uri("/", UriKind.Relative), relationship.TargetUri);
                    customPropertiesPart = pkg.GetPart(customPropertiesUri);
                    break;
                }

                NameTable nt = new NameTable();
                XmlNamespaceManager nsManager = new XmlNamespaceManager(nt);
                nsManager.AddNamespace("d", customPropertiesSchema);
                nsManager.AddNamespace("vt", customVTypesSchema);

                Uri customPropertiesPartUri = new Uri("/docProps/custom.xml", UriKind.Relative);
                XmlDocument customPropsXml = null;

                XmlNode propsNode = null;
                // With no custom part yet, a fresh document with an empty Properties root is
                // built. The part is created at /docProps/custom.xml with a package-level
                // relationship to it, so later calls find it.
                if (customPropertiesPart == null)
                {
                    customPropsXml = new XmlDocument(nt);

                    customPropertiesPart = pkg.CreatePart(customPropertiesPartUri,
                        "application/vnd.openxmlformats-officedocument.custom-properties+xml");

                    propsNode = customPropsXml.CreateElement("Properties", customPropertiesSchema);

                    // Declares the vt prefix once on the root, so value elements named vt:...
                    // beneath it are written without a declaration of their own.
                    propsNode.Attributes.Append(customPropsXml.CreateAttribute("xmlns:vt"));
                    propsNode.Attributes["xmlns:vt"].Value = customVTypesSchema;

                    customPropsXml.AppendChild(propsNode);

                    pkg.CreateRelationship(customPropertiesPartUri,
                        TargetMode.Internal, customPropertiesRelationshipType);


                }
                else
                {
                    customPropsXml = new XmlDocument(nt);
                    customPropsXml.Load(customPropertiesPart.GetStream());
                    // An existing part is loaded, and its root element becomes the parent of any
                    // new property.
                    propsNode = customPropsXml.DocumentElement;
                }

                string targetPropertyPath = string.Format("d:Properties/d:property[@name='{0}']", propertyName);
                XmlNode property = customPropsXml.SelectSingleNode(targetPropertyPath, nsManager);
                XmlNode propertyValueNode = null;
                // Only the first child is taken as the value element, and its qualified name is
                // compared as text. vt:lpwstr against vt:lpwstr updates in place, while vt:i4
                // against vt:lpwstr removes the property so it is rebuilt below with the new type.
                // A value element under another prefix also counts as a mismatch.
                if (property != null && property.HasChildNodes)
                {
                    propertyValueNode = property.ChildNodes[0];
                    if (propertyValueNode != null)
                    {
                        String propertyValueNodeName = propertyValueNode.Name;

                        if (xsdPropertyType == propertyValueNodeName)
                        {
                            propertyValueNode.InnerText = propertyValueStr;
                            returnValue = true;

                        }
                        else
                        {
                            property.ParentNode.RemoveChild(property);
                            property = null;
                        }
                    }
                }

                // Reached when no property had the name or a mismatched one was just removed. A
                // property found with no children skips this block, so nothing is set and false is
                // returned.
                if (property == null)
                {
                    // The new pid is one more than the last child's pid, e.g. a last pid of 5
                    // gives 6. With no children or no pid attribute it stays 2, and a non-numeric
                    // last pid is reused as it is.
                    string nextPropertyPid = "2";
                    XmlNode properties = customPropsXml.DocumentElement;
                    if (properties.HasChildNodes)
                    {
                        XmlNode prevProperty = properties.LastChild;
                        if (prevProperty != null)
                        {
                            XmlAttribute prevPidAttrbute = prevProperty.Attributes["pid"];
                            if (prevPidAttrbute != null)
                            {
                                nextPropertyPid = prevPidAttrbute.Value;
                                int nextPropertyPidNumber = 0;
                                if (int.TryParse(nextPropertyPid, out nextPropertyPidNumber))
                                {
                                    nextPropertyPid = Convert.ToString(nextPropertyPidNumber + 1);
                                }
                            }
                        }
                    }
                    // The new property gets its name, the fixed fmtid and the pid, then a single
                    // typed value child in the vt namespace.
                    property = customPropsXml.CreateElement("property", customPropertiesSchema);

                    property.Attributes.Append(customPropsXml.CreateAttribute("name"));
                    property.Attributes["name"].Value = propertyName;

                    property.Attributes.Append(customPropsXml.CreateAttribute("fmtid"));
                    property.Attributes["fmtid"].Value = "{D5CDD505-2E9C-101B-9397-08002B2CF9AE}";

                    property.Attributes.Append(customPropsXml.CreateAttribute("pid"));
                    property.Attributes["pid"].Value = nextPropertyPid;

                    propertyValueNode = customPropsXml.CreateElement(xsdPropertyType, customVTypesSchema);
                    propertyValueNode.InnerText = propertyValueStr;

                    property.AppendChild(propertyValueNode);

                    // Appended to the root, so it becomes the last child from which the next pid
                    // is derived.
                    propsNode.AppendChild(property);
                    returnValue = true;
                }

                // FileMode.Create truncates the part before the whole document is written, so no
                // old XML is left behind a shorter one. This save also runs when nothing was
                // changed.
                customPropsXml.Save(customPropertiesPart.GetStream(FileMode.Create,
                    FileAccess.Write));
            }

            return returnValue;
        }

        /// <summary>
        /// Deletes the property with this name and returns true whether or not it existed; the part
        /// is rewritten only when something was removed.
        /// </summary>
        public static bool RemoveCustomProperty(String docName, string propertyName)
        {
            using (Package pkg = Package.Open(docName, FileMode.Open, FileAccess.ReadWrite))
            {
                foreach (PackageRelationship relationship in
                    pkg.GetRelationshipsByType(documentRelationshipType))
                {
                    Uri documentUri = PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative),
                        relationship.TargetUri);
                    pkg.GetPart(documentUri);
                    break;
                }

                PackagePart customPropertiesPart = null;
                foreach (PackageRelationship relationship in
                    pkg.GetRelationshipsByType(customPropertiesRelationshipType))
                {
                    Uri customPropertiesUri = PackUriHelper.ResolvePartUri(
                        new Uri("/", UriKind.Relative), relationship.TargetUri);
                    customPropertiesPart = pkg.GetPart(customPropertiesUri);
                    break;
                }

                NameTable nt = new NameTable();
                XmlNamespaceManager nsManager = new XmlNamespaceManager(nt);
                nsManager.AddNamespace("d", customPropertiesSchema);
                nsManager.AddNamespace("vt", customVTypesSchema);

                Uri customPropertiesPartUri = new Uri("/docProps/custom.xml", UriKind.Relative);
                XmlDocument customPropsXml = null;

                XmlNode propsNode = null;
                // No custom properties relationship means there is nothing to remove, which counts
                // as success.
                if (customPropertiesPart == null)
                {
                    return true;
                }

                {
                    customPropsXml = new XmlDocument(nt);
                    customPropsXml.Load(customPropertiesPart.GetStream());
                    propsNode = customPropsXml.DocumentElement;
                }

                string targetPropertyPath = string.Format("d:Properties/d:property[@name='{0}']", propertyName);
                // SelectSingleNode returns only the first match, so a second property with the
                // same name stays.
                XmlNode property = customPropsXml.SelectSingleNode(targetPropertyPath, nsManager);

                if (property != null)
                {
                    property.ParentNode.RemoveChild(property);
                    property = null;
                    customPropsXml.Save(customPropertiesPart.GetStream(FileMode.Create,
                        FileAccess.Write));
                }

                return true;
            }
        }

        /// <summary>
        /// Same lookup as the single-name overload, but it removes every listed name in one package
        /// open and saves at most once.
        /// </summary>
        public static bool RemoveCustomProperty(String docName, string[] propertyNames)
        {
            using (Package pkg = Package.Open(docName, FileMode.Open, FileAccess.ReadWrite))
            {
                foreach (PackageRelationship relationship in
                    pkg.GetRelationshipsByType(documentRelationshipType))
                {
                    Uri documentUri = PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative),
                        relationship.TargetUri);
                    pkg.GetPart(documentUri);
                    break;
                }

                PackagePart customPropertiesPart = null;
                foreach (PackageRelationship relationship in
                    pkg.GetRelationshipsByType(customPropertiesRelationshipType))
                {
                    Uri customPropertiesUri = PackUriHelper.ResolvePartUri(
                        new Uri("/", UriKind.Relative), relationship.TargetUri);
                    customPropertiesPart = pkg.GetPart(customPropertiesUri);
                    break;
                }

                NameTable nt = new NameTable();
                XmlNamespaceManager nsManager = new XmlNamespaceManager(nt);
                nsManager.AddNamespace("d", customPropertiesSchema);
                nsManager.AddNamespace("vt", customVTypesSchema);

                Uri customPropertiesPartUri = new Uri("/docProps/custom.xml", UriKind.Relative);
                XmlDocument customPropsXml = null;

                // A missing part returns true before the names are read, even when the array is
                // null.
                if (customPropertiesPart == null)
                {
                    return true;
                }

                {
                    customPropsXml = new XmlDocument(nt);
                    customPropsXml.Load(customPropertiesPart.GetStream());
                }

                bool anyOneDeleted = false;
                // Names are looked up in turn against the already edited document, so listing a
                // name twice removes two properties that share it. An empty array saves nothing.
                foreach (string propertyName in propertyNames)
                {
                    string targetPropertyPath = string.Format("d:Properties/d:property[@name='{0}']", propertyName);
                    XmlNode property = customPropsXml.SelectSingleNode(targetPropertyPath, nsManager);

                    if (property != null)
                    {
                        property.ParentNode.RemoveChild(property);
                        property = null;
                        anyOneDeleted = true;
                    }
                }

                // The part is rewritten only if at least one property was removed; otherwise it
                // stays as loaded.
                if (anyOneDeleted)
                {
                    customPropsXml.Save(customPropertiesPart.GetStream(FileMode.Create,
                    FileAccess.Write));
                }

                // True on every path that does not throw.
                return true;
            }
        }
    }
}
