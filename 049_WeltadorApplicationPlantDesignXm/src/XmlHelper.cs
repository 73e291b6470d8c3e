/*
 * Builds the XML elements that XmlSerialization writes out: a root element that carries the schema
 * name and version, one element per business object that carries its ID, State and ImportState as
 * attributes, and child elements for properties. Each helper creates its node through the parent's
 * OwnerDocument, appends it to that parent and returns it, so callers can nest further elements
 * under the result.
 */
using System;
using System.Xml;
using Weltador.Application.PlantDesign.Schema;

namespace Weltador.Application.PlantDesign.XmlSerialization
{
    internal class XmlHelper
    {
        #region Static Methods

        /// <summary>
        /// Call this only on an empty document, because XmlDocument accepts only one declaration
        /// and one document element and appending a second throws. CreateMainInstance passes a
        /// freshly created document for this reason.
        /// </summary>
        public static XmlElement CreateInstance(XmlDocument xmlDocument, string schemaName, string version)
        {
            XmlDeclaration xmlDeclaration = xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", "yes");
            xmlDocument.AppendChild(xmlDeclaration);

            XmlElement xmlInstance = xmlDocument.CreateElement("AIInstances");
            xmlInstance.SetAttribute("schema", schemaName);
            xmlInstance.SetAttribute("version", version);
            xmlDocument.AppendChild(xmlInstance);

            return xmlInstance;
        }

        public static XmlElement CreateBusinessObject(XmlElement parentXmlElement, string name, string guid, AIBusinessObjectState state, AIBusinessObjectImportState importState)
        {
			XmlElement xmlInstance = parentXmlElement.OwnerDocument.CreateElement(name);
			xmlInstance.SetAttribute("ID", guid);
			xmlInstance.SetAttribute("State", state.ToString());
			xmlInstance.SetAttribute("ImportState", importState.ToString());
			parentXmlElement.AppendChild(xmlInstance);

			return xmlInstance;
		}


        public static XmlElement CreateArrayProperty(XmlElement parentXmlElement, string name)
        {
            XmlElement xmlInstanceElement = parentXmlElement.OwnerDocument.CreateElement(name);
            parentXmlElement.AppendChild(xmlInstanceElement);
            return xmlInstanceElement;
        }

        /// <summary>
        /// Returns null and appends nothing when value is null or empty. Such a property is simply
        /// absent from the file, and on reading it back CreateProperties never touches that
        /// property.
        /// </summary>
        public static XmlElement CreateProperty(XmlElement parentXmlElement, string name, string value)
        {
            if (!String.IsNullOrEmpty(value))
            {
            	XmlDocument xmlDocument = parentXmlElement.OwnerDocument;

            	XmlElement xmlElement = xmlDocument.CreateElement(name);
				XmlText text = xmlDocument.CreateTextNode(value);
				xmlElement.AppendChild(text);
            	parentXmlElement.AppendChild(xmlElement);
            	return xmlElement;
            }

            return null;
        }

        #endregion
    }
}
