/*
 * Returns either a SpreadsheetXmlSerializer or a MinimalXmlSerializer. The choice comes from a
 * flag, or from whether the root element has a child element named Worksheet.
 */
using System.Xml;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// Chooses the serializer matching the requested or detected XML layout.
    /// </summary>
    public static class XmlSerializerFactory
    {
        internal static XmlSerializer GetXmlSerializer(bool spreadsheet)
        {
            if (spreadsheet) {
                return new SpreadsheetXmlSerializer();
            }
            return new MinimalXmlSerializer();
        }

        public static XmlSerializer GetXmlSerializer(XmlDocument xmlDocument)
        {
            // The indexer returns the first child element with that name, or null. A document with
            // no root element makes DocumentElement null and throws here.
            if (xmlDocument.DocumentElement["Worksheet"] != null) {
                return new SpreadsheetXmlSerializer(xmlDocument);
            }
            return new MinimalXmlSerializer(xmlDocument);
        }

        internal static XmlSerializer GetXmlSerializer(string xml)
        {
            XmlDocument document = new XmlDocument();
            // With no resolver, external resources referenced by the XML are not fetched while
            // parsing. Malformed text makes LoadXml throw.
            document.XmlResolver = null;
            document.LoadXml(xml);
            if (document.DocumentElement["Worksheet"] != null) {
                return new SpreadsheetXmlSerializer(document);
            }
            return new MinimalXmlSerializer(document);
        }
    }
}
