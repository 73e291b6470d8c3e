/*
 * Reads one language's translations into a key-to-text Hashtable from an XML file under the
 * startup path's language folder. The file name ends with the language code followed by .xml.
 */
using System;
using System.Xml;
using System.Collections;

namespace Weltador.Application.PlantDesign.XmlLocalization
{
    /// <summary>
    /// Summary description for XmlLocalize.
    /// </summary>
    public class XmlLocalize
    {
        private XmlDocument xmlDocument;

        public XmlLocalize()
        {
            
        }

        internal Hashtable GetLanguageValues(string language)
        {
            xmlDocument = new XmlDocument();
            // External resources such as DTDs are not fetched while the document loads.
            xmlDocument.XmlResolver = null;
            Hashtable language_values = new Hashtable();
            string path = System.Windows.Forms.Application.StartupPath + "\\language\\WELTADORAssetInformationIntegrationManagerTrans" + language + ".xml";
            try
            {
                xmlDocument.Load(path);

                // Entries come from the children of the first child of the document's second
                // top-level node. Only elements named Attribute count: each is keyed by its name
                // attribute, with its first child's inner text as the value.
                XmlNodeList xl = xmlDocument.ChildNodes[1].FirstChild.ChildNodes;

                foreach (XmlNode attribute in xl)
                {

                    if (attribute.Name.Equals("Attribute"))
                        language_values.Add(attribute.Attributes["name"].Value.ToString(), attribute.ChildNodes[0].InnerText.ToString());
                }

            }
            catch (Exception ex)
            {
                // A missing file, a duplicate name or an unexpected shape all end here. For any
                // language but en a message box is shown, then the error is rethrown for
                // LocalizeEngine to catch.
                if (!language.Equals("en"))
                {
                    System.Windows.Forms.MessageBox.Show("The language file is missing.  Loading the progam language", "WELTADOR Applications - Error - Missing Language File", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                }
                throw new Exception(ex.Message, ex);
            }
            return language_values;
        }

    }
}
