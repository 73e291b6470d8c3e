/*
 * Builds and queries an instance XML document whose root element is AIInstances. CreateInstance
 * writes the declaration and that root. CreateBusinessObject and CreateProperty then append child
 * elements: the first kind can carry an ID attribute, and the second holds a text value. The
 * lookup methods search by tag name and keep only elements placed directly under AIInstances. They
 * match either on the ID attribute or on the text of a named child element, and return the first
 * match in document order or null. FindChildByName, GetPropertyValue and GetAttributeValue are the
 * single-level searches those lookups share.
 */
using System;
using System.Xml;

namespace Weltador.Application.PlantDesign.Driver.XML
{
    class XmlHelper
    {

        /// <summary>
        /// Must run on an empty document: it appends the declaration first and then the only root
        /// element, which later CreateBusinessObject calls use as their parent.
        /// </summary>
        public static XmlElement CreateInstance(XmlDocument xmlDocument, string schemaName, string version)
        {
            XmlDeclaration xmldecl = xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", "yes");
            xmlDocument.AppendChild(xmldecl);

            XmlElement xmlElement = xmlDocument.CreateElement("AIInstances");

            xmlElement.SetAttribute("schema", schemaName);

            xmlElement.SetAttribute("version", version);

            xmlDocument.AppendChild(xmlElement);
           
            return xmlElement;
           
        }

        /// <summary>
        /// Find a AX AI object by its AX object's name
        /// </summary>
        public static string GetGUIDByObjectName(XmlElement xmlElement, string elementName, string objectName)
        {
            // GetElementsByTagName searches every depth, so the parent check below keeps only
            // top-level objects under the root.
            XmlNodeList nodes = xmlElement.GetElementsByTagName(elementName);
            foreach (XmlNode node in nodes)
            {
                // Every element of this name under the root needs a Class child, because its
                // InnerText is read directly.
                if (node.ParentNode.Name.Equals("AIInstances")
                    && FindChildByName(node, "Class").InnerText.Equals(objectName))
                {
                    return GetAttributeValue(node, "ID");
                    
                }
            }
            return null;
        }


        /// <summary>
        /// Same search as GetGUIDByObjectName, but the compared child is named by objectName
        /// instead of being fixed to Class.
        /// </summary>
        public static string GetGUIDBYPropertyObjectName(XmlElement xmlElement, string elementName, string objectName, string objectValue)
        {
            XmlNodeList nodes = xmlElement.GetElementsByTagName(elementName);
            foreach (XmlNode node in nodes)
            {
                if (node.ParentNode.Name.Equals("AIInstances")
                    && FindChildByName(node, objectName).InnerText.Equals(objectValue))
                {
                    return GetAttributeValue(node, "ID");
                }
            }
            return null;
        }

        /// <summary>
        /// Only indexes 0 and 1 of both arrays are used, so each needs at least two entries. For
        /// example, objects {"Name","Type"} with values {"P1","Pump"} returns the ID of the first
        /// top-level element whose Name is P1 and whose Type is Pump.
        /// </summary>
        public static string GetGUIDBYKeys(XmlElement xmlElement, string elementName, string[] objects, string[] objectVals)
        {
            XmlNodeList nodes = xmlElement.GetElementsByTagName(elementName);
            foreach (XmlNode node in nodes)
            {
                string objectName = objects[0];
                string objectValue = objectVals[0];
                if (node.ParentNode.Name.Equals("AIInstances")
                    && FindChildByName(node, objectName).InnerText.Equals(objectValue))
                {
                    // Reached only when the first key matched, so the second key narrows the
                    // match.
                    objectName = objects[1];
                    objectValue = objectVals[1];

                    if (node.ParentNode.Name.Equals("AIInstances")
                        && FindChildByName(node, objectName).InnerText.Equals(objectValue))
                    {

                        return GetAttributeValue(node, "ID");
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Find an property object name by GUID
        /// </summary>
        public static string GetPropertyObjectNameByGUID(XmlElement xmlElement, string elementName, string objectName, string GUID)
        {
            XmlNodeList nodes = xmlElement.GetElementsByTagName(elementName);
            foreach (XmlNode node in nodes)
            {
                // Every candidate element needs an ID attribute, since Equals is called on the
                // value GetAttributeValue returns.
                if (node.ParentNode.Name.Equals("AIInstances")
                    && GetAttributeValue(node, "ID").Equals(GUID))
                {
                    // Returns the text of the child named by objectName on the element with the
                    // given ID.
                    return FindChildByName(node, objectName).InnerText;
                }
            }
            return null;
        }


        public static string GetObjectNameByGUID(XmlElement xmlElement, string elementName, string GUID)
        {
            XmlNodeList nodes = xmlElement.GetElementsByTagName(elementName);
            foreach (XmlNode node in nodes)
            {
                if (node.ParentNode.Name.Equals("AIInstances")
                    && GetAttributeValue(node, "ID").Equals(GUID))
                {
                    return FindChildByName(node, "Class").InnerText;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the element node itself, so callers can read or extend it.
        /// </summary>
        public static XmlNode GetElementByGUID(XmlElement xmlElement, string elementName, string GUID)
        {
            XmlNodeList nodes = xmlElement.GetElementsByTagName(elementName);
            foreach (XmlNode node in nodes)
            {
                if (node.ParentNode.Name.Equals("AIInstances")
                    && GetAttributeValue(node, "ID").Equals(GUID))
                {
                    return node;
                }
            }
            return null;
        }

        public static XmlElement CreateProperty(XmlElement parentXmlElement, string name, String value)
        {
            // Nodes are created through the parent's own document so that AppendChild accepts
            // them.
            XmlDocument document = parentXmlElement.OwnerDocument;
            XmlElement element = document.CreateElement(name);
            XmlText text = document.CreateTextNode(value);
            element.AppendChild(text);
            parentXmlElement.AppendChild(element);
            return element;
        }

        /// <summary>
        /// Used for objects that callers later locate by GUID through the ID attribute.
        /// </summary>
        public static XmlElement CreateBusinessObject(XmlElement parentXmlElement, string name, string guid)
        {
            XmlElement element = parentXmlElement.OwnerDocument.CreateElement(name);
            element.SetAttribute("ID", guid);
            parentXmlElement.AppendChild(element);
            return element;
        }

        public static XmlElement CreateBusinessObject(XmlElement parentXmlElement, string name)
        {
            XmlElement element = parentXmlElement.OwnerDocument.CreateElement(name);
            parentXmlElement.AppendChild(element);
            return element;
        }

        /// <summary>
        /// Checks direct children only, with a case-sensitive name comparison, and returns null
        /// when none matches.
        /// </summary>
        public static XmlNode FindChildByName(XmlNode parentXmlNode, string name)
        {
            foreach (XmlNode childXmlNode in parentXmlNode.ChildNodes)
            {
                if (childXmlNode.Name.Equals(name))
                {
                    return childXmlNode;
                }
            }
            return null;
        }

        public static XmlNodeList FindChildrenByName(XmlDocument instanceXml, string name)
        {
            // Searches the whole document, not just one level, for elements with this local name
            // in no namespace.
            return instanceXml.GetElementsByTagName(name,"");
        }

        /// <summary>
        /// Find the value for the specified property
        /// </summary>
        /// <param name="parentNode">parent node</param>
        /// <param name="name">property name</param>
        public static string GetPropertyValue(XmlNode parentNode, string name)
        {
            // Returns null when the property is absent, which lets callers test for a missing
            // value.
            foreach (XmlNode childXmlNode in parentNode.ChildNodes)
            {
                if (childXmlNode.Name.Equals(name))
                {
                    return childXmlNode.InnerText;
                }
            }
            return null;
        }

        public static string GetAttributeValue(XmlNode parentNode, string attrName)
        {
            // Scans the attributes linearly and returns null if none has this name.
            foreach (XmlAttribute attribute in parentNode.Attributes)
            {
                if (attribute.Name.Equals(attrName))
                {
                    return attribute.Value;
                }
            }
            return null;
        }
    }
}
