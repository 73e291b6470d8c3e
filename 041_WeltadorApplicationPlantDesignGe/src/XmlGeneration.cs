/*
 * Builds a translation XML file from the entries of a .resx resource file. CreateLanguageGeneral
 * calls GetResources, which loads the resource file and returns its data elements. Each entry
 * becomes an Attribute element, named after the entry, with a Text child holding the entry's text,
 * all under a single Context element. The finished document is saved in the startup directory.
 */
using System;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Collections;

namespace Weltador.Application.PlantDesign.GenerateXml
{
    public class XmlGeneration
    {
        public XmlGeneration()
        {
           
        }

        public void CreateLanguageGeneral()
        {
            XmlDocument transDesignDoc = new XmlDocument();
            XmlDeclaration xmldecl;
            xmldecl = transDesignDoc.CreateXmlDeclaration("1.0", "UTF-8", "yes");
            // The declaration is appended before the root element so that it is written first when
            // the document is saved.
            transDesignDoc.AppendChild(xmldecl);

            XmlElement textDefinitionElem = transDesignDoc.CreateElement("TextDefinition");
            textDefinitionElem.SetAttribute("version", "1.0");
            textDefinitionElem.SetAttribute("language", "general");
            textDefinitionElem.SetAttribute("module", "AIIM");
            textDefinitionElem.SetAttribute("type", "VC");
            transDesignDoc.AppendChild(textDefinitionElem);
         
            //Context Element
            XmlElement contextElem;
            contextElem = transDesignDoc.CreateElement("Context");
            contextElem.SetAttribute("name", "Strings");
            contextElem.SetAttribute("type", "Strings");
            textDefinitionElem.AppendChild(contextElem);

            XmlElement actualTypeElement;
            XmlText actualTypeText;            
            actualTypeElement = transDesignDoc.CreateElement("Property");
            actualTypeElement.SetAttribute("name", "actual_type");
            actualTypeText = transDesignDoc.CreateTextNode("Strings");
            actualTypeElement.AppendChild(actualTypeText);            
            contextElem.AppendChild(actualTypeElement);

            ArrayList resourceCol = GetResources();

            for (int i = 0; i < resourceCol.Count; i++)
            {
                XmlNode dataNode = (XmlNode)resourceCol[i];
                //Attribute Element
                XmlElement attributeElem;
                attributeElem = transDesignDoc.CreateElement("Attribute");
                // Every data entry must carry a name attribute; if one is missing, the indexer
                // yields null and this line throws.
                attributeElem.SetAttribute("name", dataNode.Attributes["name"].Value.ToString());

                //Text Element
                XmlElement textElem;
                XmlText textText;
                textElem = transDesignDoc.CreateElement("Text");
                // Only the text of the data node's first child is copied, so any later children of
                // the entry are ignored.
                textText = transDesignDoc.CreateTextNode(dataNode.ChildNodes[0].InnerText.ToString());
                textElem.AppendChild(textText);
                attributeElem.AppendChild(textElem);

                contextElem.AppendChild(attributeElem);
            }

            // Save replaces any file already at this path.
            string filePath = System.Windows.Forms.Application.StartupPath + "\\WELTADORAssetInformationIntegrationManagerTrans.xml";
            transDesignDoc.Save(filePath);
        }

        private ArrayList GetResources()
        {                       
            XmlDocument doc = new XmlDocument();

            ArrayList resourceCol = new ArrayList();
            string filePath = System.Windows.Forms.Application.StartupPath;
            // The path is built from the parent of the startup directory. For example, a startup
            // path of C:\App\bin gives C:\App followed by the resource folder path.
            filePath = Directory.GetParent(filePath).FullName + "\\WELTADOR Asset Information Integration Manager\\Weltador.Application.PlantDesign.XmlLocalization\\LanguageGeneral.resx";
            doc.Load(filePath);

            // This assumes the declaration is the document's first child and the root element
            // comes next; only direct children of that root named data are collected.
            XmlNodeList oNodes = doc.FirstChild.NextSibling.ChildNodes;
            foreach (XmlNode oNode in oNodes)
            {
                if (oNode.Name.Equals("data"))
                {
                    resourceCol.Add(oNode);
                }
            }
            return resourceCol;
        }
    }
}
