/*
 * Reads and edits the custom document properties part of an Office Open XML package through
 * System.IO.Packaging, whatever the document type. Each method opens the package for reading and
 * writing and follows the first package relationship of the custom-properties type to the part. It
 * loads that part into an XmlDocument with the d and vt prefixes bound, then finds properties by
 * their name attribute. Changes are saved by recreating the part's stream before the package is
 * disposed. UpdateCustomProperties chains a removal and a set, using the version string from
 * FileProcessor. No method catches exceptions, so I/O and XML errors reach the caller.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Xml;
using PropertyTypes = Weltador.Application.BAReportUpgradeUtility.PropertyTypes;

namespace Weltador.Application.BusinessAnalytics.Rendering
{
    /// <summary>
    /// Contains utility methods for editing office open xml document properties.  This technique for accessing document prperties is supported by all open xml format 
    /// document types. 
    /// </summary>
    internal static class OpenXmlFileProcessor
    {
        /// <summary>
        /// Package-level relationship type that points to the custom properties part; only the
        /// first such relationship is followed.
        /// </summary>
        private const string customPropertiesRelationshipType = @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/custom-properties";
        /// <summary>
        /// Namespace of the Properties and property elements, bound to prefix d for the XPath
        /// queries.
        /// </summary>
        private const string customPropertiesSchema = @"http://schemas.openxmlformats.org/officeDocument/2006/custom-properties";
        /// <summary>
        /// Namespace of the typed value elements such as vt:lpwstr, bound to prefix vt.
        /// </summary>
        private const string customVTypesSchema = @"http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes";
        private const string documentRelationshipType = @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";

        /// <summary>
        /// Reads the custom Business Analytics properties that were set previously and make necessary changes accordingly.
        /// 1) Remove _AssemblyName custom property
        /// 2) Remove _AssemblyLocation custom property
        /// 3) Set WELTADOR BA Client Version custom property
        /// </summary> 
        public static bool UpdateCustomProperties(string fullName)
        {
            // RemoveCustomProperty returns true whenever it completes, so the set step runs unless
            // the removal throws. An empty client version is stored as an empty Text value.
            return RemoveCustomProperty(fullName, new string[] { "_AssemblyName", "_AssemblyLocation" }) && SetCustomProperty(fullName, FileProcessor.BA_CLIENT_VER_PARAM, Convert.ToString(FileProcessor.GetBAClientVersion()), PropertyTypes.Text);
        }

        /// <summary>
        /// Returns null when the package has no custom properties part. It returns an empty string
        /// when the part exists but has no property of that name, and the property's text
        /// otherwise. The file is opened with write access, so a read-only file makes Package.Open
        /// throw.
        /// </summary>
        public static string GetCustomProperty(string docName, string propertyName)
        {
            string propertyValue = string.Empty;
            PackagePart customPropertiesPart = null;
            using (Package package = Package.Open(docName, FileMode.Open, FileAccess.ReadWrite))
            {
                foreach (PackageRelationship documentRelationship in package.GetRelationshipsByType(customPropertiesRelationshipType))
                {
                    // Resolving the relationship target against the root gives the absolute part
                    // URI that GetPart expects.
                    Uri RelativeUri = PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), documentRelationship.TargetUri);
                    customPropertiesPart = package.GetPart(RelativeUri);
                    break;
                }

                if (customPropertiesPart != null)
                {
                    NameTable table = new NameTable();
                    XmlNamespaceManager ns = new XmlNamespaceManager(table);
                    ns.AddNamespace("d", customPropertiesSchema);
                    ns.AddNamespace("vt", customVTypesSchema);

                    XmlDocument doc = new XmlDocument(table);
                    //Load the Custom feed file into an XMLDocument  
                    doc.Load(customPropertiesPart.GetStream());

                    // The query starts at the Properties root and returns the first property whose
                    // name attribute equals propertyName exactly.
                    string query = string.Format("d:Properties/d:property[@name='{0}']", propertyName);

                    XmlNode property = doc.SelectSingleNode(query, ns);
                    if (property != null)
                    {
                        propertyValue = property.InnerText;
                    }
                }
                else
                    return null;

            }

            return propertyValue;
        }

        /// <summary>
        /// Sets the custom property based in the parameters
        /// </summary>
        public static bool SetCustomProperty(string docName, string propertyName, object propertyValue, PropertyTypes propertyType)
        {
            // The method returns false only when an existing property element has no child value
            // element. That element is left as it is, and the part is still rewritten.
            bool foundProperty = false;
            string type = "vt:lpwstr";
            string propertyValueText = null;
            // Maps the property type to its vt element name and formats the value. Except for
            // Text, the value must have exactly the matching CLR type. For example, a long passed
            // as NumberInteger leaves the text null and triggers the exception below.
            switch (propertyType)
            {
                case PropertyTypes.DateTime:
                    type = "vt:filetime";
                    if (propertyValue.GetType() == typeof(DateTime))
                    {
                        // The sortable s pattern is followed by a literal Z, using the DateTime's
                        // own clock time.
                        propertyValueText = string.Format("{0:s}Z", Convert.ToDateTime(propertyValue));
                    }
                    break;
                case PropertyTypes.NumberInteger:
                    type = "vt:i4";
                    if (propertyValue.GetType() == typeof(int))
                    {
                        propertyValueText = Convert.ToInt32(propertyValue).ToString();
                    }
                    break;
                case PropertyTypes.NumberDouble:
                    type = "vt:r8";
                    if (propertyValue.GetType() == typeof(double))
                    {
                        propertyValueText = Convert.ToDouble(propertyValue).ToString();
                    }
                    break;
                case PropertyTypes.Text:
                    type = "vt:lpwstr";
                    // Convert.ToString turns null into an empty string, so Text accepts a null
                    // value. The other cases call GetType and throw on null.
                    propertyValueText = Convert.ToString(propertyValue);
                    break;
                case PropertyTypes.YesNo:
                    type = "vt:bool";
                    if (propertyValue.GetType() == typeof(bool))
                    {
                        // Boolean.ToString gives True or False, and lowercasing yields the true or
                        // false form written into vt:bool.
                        propertyValueText = Convert.ToBoolean(propertyValue).ToString().ToLower();
                    }
                    break;
            }

            // The value is checked before the package is opened, so a rejected value leaves the
            // file unmodified.
            if (propertyValueText == null)
            {
                throw new InvalidDataException("Invalid parameter value.");
            }

            using (Package package = Package.Open(docName, FileMode.Open, FileAccess.ReadWrite))
            {
                //first lets find the mainDocumentPart
                foreach (PackageRelationship documentRelationship in package.GetRelationshipsByType(documentRelationshipType))
                {
                    Uri relativeUri = PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), documentRelationship.TargetUri);
                    package.GetPart(relativeUri);
                    break;
                }

                //next up, the custom documents custom.xml part   
                PackagePart customPropertiesPart = null;
                foreach (PackageRelationship customFilerelation in package.GetRelationshipsByType(customPropertiesRelationshipType))
                {
                    Uri relativeUr = PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), customFilerelation.TargetUri);
                    customPropertiesPart = package.GetPart(relativeUr);
                    break;
                }

                NameTable table = new NameTable();
                XmlNamespaceManager ns = new XmlNamespaceManager(table);
                ns.AddNamespace("d", customPropertiesSchema);
                ns.AddNamespace("vt", customVTypesSchema);

                Uri customUri = new Uri("/docProps/custom.xml", UriKind.Relative);
                XmlDocument doc = null;
                XmlNode if_properties = null;

                // Without a custom properties part, a new /docProps/custom.xml part is created
                // with an empty Properties root that declares the vt namespace. A package-level
                // relationship is added so that later reads find the part.
                if (customPropertiesPart == null)
                {
                    //create the new document
                    doc = new XmlDocument(table);

                    customPropertiesPart = package.CreatePart(customUri, "application/vnd.openxmlformats-officedocument.custom-properties+xml");
                    if_properties = doc.CreateElement("Properties", customPropertiesSchema);
                    if_properties.Attributes.Append(doc.CreateAttribute("xmlns:vt"));
                    if_properties.Attributes["xmlns:vt"].Value = customVTypesSchema;
                    doc.AppendChild(if_properties);

                    package.CreateRelationship(customUri, TargetMode.Internal, customPropertiesRelationshipType);
                }
                else
                {
                    // get the document and go find the node
                    doc = new XmlDocument(table);
                    doc.Load(customPropertiesPart.GetStream());
                    if_properties = doc.DocumentElement;
                }

                //find the property element
                string query = string.Format("d:Properties/d:property[@name='{0}']", propertyName);

                XmlNode node = doc.SelectSingleNode(query, ns);
                XmlNode typedChild = null;
                // An existing property is updated in place only if its first child has the same
                // qualified name as the target type, prefix included. Otherwise the whole property
                // is removed and rebuilt below with the new type, which also gives it a new pid.
                if (node != null && node.HasChildNodes)
                {
                    typedChild = node.ChildNodes[0];
                    if (typedChild != null)
                    {
                        string typedChildName = typedChild.Name;
                        if (type == typedChildName)
                        {
                            typedChild.InnerText = propertyValueText;
                            foundProperty = true;
                        }
                        else
                        {
                            node.ParentNode.RemoveChild(node);
                            node = null;
                        }
                    }
                }

                if (node == null)
                {
                    // A new property gets the pid after the last property's pid, or 2 when the
                    // root is empty. For example, a last pid of 5 gives 6.
                    string pidText = "2";
                    XmlNode docElement = doc.DocumentElement;
                    if (docElement.HasChildNodes)
                    {
                        XmlNode lastChild = docElement.LastChild;
                        if (lastChild != null)
                        {
                            XmlAttribute lastAttribute = lastChild.Attributes["pid"];
                            if (lastAttribute != null)
                            {
                                pidText = lastAttribute.Value;
                                int pidNumber = 0;
                                if (Int32.TryParse(pidText, out pidNumber))
                                {
                                    pidText = Convert.ToString(pidNumber + 1);
                                }
                            }
                        }
                    }
                    node = doc.CreateElement("property", customPropertiesSchema);
                    node.Attributes.Append(doc.CreateAttribute("name"));
                    node.Attributes["name"].Value = propertyName;
                    node.Attributes.Append(doc.CreateAttribute("fmtid"));
                    // Every property created here carries this same fmtid value.
                    node.Attributes["fmtid"].Value = "{D5CDD505-2E9C-101B-9397-08002B2CF9AE}";
                    node.Attributes.Append(doc.CreateAttribute("pid"));
                    node.Attributes["pid"].Value = pidText;

                    typedChild = doc.CreateElement(type, customVTypesSchema);
                    typedChild.InnerText = propertyValueText;
                    node.AppendChild(typedChild);
                    // The property is appended at the end, so it becomes the last child that the
                    // next pid calculation reads.
                    if_properties.AppendChild(node);
                    foundProperty = true;
                }

                // FileMode.Create truncates the part stream, so the saved XML replaces the old
                // content instead of overwriting only its start.
                doc.Save(customPropertiesPart.GetStream(FileMode.Create, FileAccess.Write));
            }

            return foundProperty;
        }

        /// <summary>
        /// Removes the first property with the given name and rewrites the part only when one was
        /// removed. It returns true whenever it does not throw, including when the package has no
        /// custom properties part.
        /// </summary>
        public static bool RemoveCustomProperty(string docName, string propertyName)
        {
            using (Package package = Package.Open(docName, FileMode.Open, FileAccess.ReadWrite))
            {
                //first lets find the mainDocumentPart
                foreach (PackageRelationship documentRelationship in package.GetRelationshipsByType(documentRelationshipType))
                {
                    Uri relativeUri = PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), documentRelationship.TargetUri);
                    package.GetPart(relativeUri);
                    break;
                }

                //next up, the custom documents custom.xml part   
                PackagePart customPropertiesPart = null;
                foreach (PackageRelationship customFilerelation in package.GetRelationshipsByType(customPropertiesRelationshipType))
                {
                    Uri relativeUr = PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), customFilerelation.TargetUri);
                    customPropertiesPart = package.GetPart(relativeUr);
                    break;
                }

                NameTable table = new NameTable();
                XmlNamespaceManager ns = new XmlNamespaceManager(table);
                ns.AddNamespace("d", customPropertiesSchema);
                ns.AddNamespace("vt", customVTypesSchema);

                Uri customUri = new Uri("/docProps/custom.xml", UriKind.Relative);
                XmlDocument doc = null;
               
                if (customPropertiesPart == null)
                {
                    return true;
                }

                // get the document and go find the node
                doc = new XmlDocument(table);
                doc.Load(customPropertiesPart.GetStream());
                
                //find the property element
                string query = string.Format("d:Properties/d:property[@name='{0}']", propertyName);
                XmlNode node = doc.SelectSingleNode(query, ns);
                
                if (node != null)
                {
                    node.ParentNode.RemoveChild(node);
                    node = null;

                    doc.Save(customPropertiesPart.GetStream(FileMode.Create, FileAccess.Write));
                }
            }

            return true;
        }

        /// <summary>
        /// Remove custom properties
        /// </summary>
        public static bool RemoveCustomProperty(string docName, string[] propertyNames)
        {
            using (Package package = Package.Open(docName, FileMode.Open, FileAccess.ReadWrite))
            {
                //first lets find the mainDocumentPart
                foreach (PackageRelationship documentRelationship in package.GetRelationshipsByType(documentRelationshipType))
                {
                    Uri relativeUri = PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), documentRelationship.TargetUri);
                    package.GetPart(relativeUri);
                    break;
                }

                //next up, the custom documents custom.xml part   
                PackagePart customPropertiesPart = null;
                foreach (PackageRelationship customFilerelation in package.GetRelationshipsByType(customPropertiesRelationshipType))
                {
                    Uri relativeUr = PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), customFilerelation.TargetUri);
                    customPropertiesPart = package.GetPart(relativeUr);
                    break;
                }

                NameTable table = new NameTable();
                XmlNamespaceManager ns = new XmlNamespaceManager(table);
                ns.AddNamespace("d", customPropertiesSchema);
                ns.AddNamespace("vt", customVTypesSchema);

                Uri customUri = new Uri("/docProps/custom.xml", UriKind.Relative);
                XmlDocument doc = null;

                if (customPropertiesPart == null)
                {
                    return true;
                }

                // get the document and go find the node
                doc = new XmlDocument(table);
                doc.Load(customPropertiesPart.GetStream());

                // Tracks whether anything was removed, so an unchanged part is not rewritten.
                bool docChanged = false;
                //find the property node
                foreach (string propertyName in propertyNames)
                {
                    //find the property element
                    string query = string.Format("d:Properties/d:property[@name='{0}']", propertyName);
                    
                    XmlNode node = doc.SelectSingleNode(query, ns);

                    if (node != null)
                    {
                        node.ParentNode.RemoveChild(node);
                        node = null;
                        docChanged = true;
                    }
                }

                if (docChanged)
                {
                    doc.Save(customPropertiesPart.GetStream(FileMode.Create, FileAccess.Write));
                }
            }

            return true;
        }
    }
}
