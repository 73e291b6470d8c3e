/*
 * Turns grid rows, filter settings and highlight settings into a compact XML table, and reads or
 * edits such a table later. Each table is a T root with a CS case-sensitivity attribute, R
 * children for rows, and D children for cells in column order. The static generators and
 * GenerateXml each build a new document and return its outer XML. The accessors work on the
 * document given to the constructor and find a cell by its row node and zero-based position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// Base for serializers that hold one XML document; every row and cell accessor reads or
    /// changes that shared document in place.
    /// </summary>
    public abstract class XmlSerializer
    {
        protected XmlDocument _xmlDocument;
        internal XmlSerializer(XmlDocument xmlDocument)
        {
            this._xmlDocument = xmlDocument;
        }

        /// <summary>
        /// Returns an empty string instead of a bare table when the root has no children, so
        /// callers can test for content with a string check; it needs a non-null document with a
        /// root element.
        /// </summary>
        internal string GetInnerXml()
        {
            if (this.GetXmlRows().Count == 0)
            {
                return "";
            }
            return this._xmlDocument.InnerXml;
        }

        internal abstract string GenerateXml(IList list, ElredorDataGridColumnCollection displayingColumns, int columnCount, bool exportData);

        public abstract void SetDataInsideRow(XmlNode xmlRow, int index, string value);

        public abstract string GetDataInsideRow(XmlNode xmlRow, int index);

        public abstract XmlNodeList GetXmlRows();

        internal abstract IEnumerable<string> GetDataEnumerator(XmlNode xmlRow);

        internal abstract IEnumerable<XmlNode> GetRowEnumerator();

        internal abstract void SetCaseSensitive(bool flag);

        internal abstract bool GetCaseSensitive();

        internal abstract void SetDataType(XmlNode xmlRow, Type type);
    }

    class MinimalXmlSerializer : XmlSerializer
    {
        internal const String XML_TABLE = "T";
        internal const String XML_ROW = "R";
        internal const String XML_DATA = "D";
        internal const String XML_CASESENSITIVE = "CS";

        /// <summary>
        /// Leaves the document null, so such an instance can still call GenerateXml, which builds
        /// its own document, but not the members that read _xmlDocument.
        /// </summary>
        internal MinimalXmlSerializer() : this(null) { }

        internal MinimalXmlSerializer(XmlDocument xmlDocument) : base(xmlDocument) { }

        /// <summary>
        /// Builds a one-row table with six cells: empty, the highlight text, the style, the colour
        /// code as decimal text, empty, and "False"; for example, colour 255 becomes the cell text
        /// 255.
        /// </summary>
        internal static string GenerateHighlighterXml(string highlightText, string textStyle, int colorCode)
        {
            XmlDocument xmlDocument = new XmlDocument();
            XmlNode nodeRoot = xmlDocument.AppendChild(xmlDocument.CreateElement(XML_TABLE));
            // Every row and cell element is created in the root's namespace.
            String xmlns = nodeRoot.NamespaceURI;

            // set case-sensitive default value
            XmlAttribute attCaseSensitive = xmlDocument.CreateAttribute(XML_CASESENSITIVE);
            // Every generated table starts out case-insensitive, and SetCaseSensitive relies on
            // this attribute being present.
            attCaseSensitive.Value = "false";
            nodeRoot.Attributes.Append(attCaseSensitive);

            XmlNode nodeRow = null;
            XmlNode nodeData = null;

            nodeRow = nodeRoot.AppendChild(xmlDocument.CreateElement(XML_ROW, xmlns));
            nodeData = nodeRow.AppendChild(xmlDocument.CreateElement(XML_DATA, xmlns));
            nodeData.InnerText = "";
            nodeData = nodeRow.AppendChild(xmlDocument.CreateElement(XML_DATA, xmlns));
            nodeData.InnerText = highlightText;
            nodeData = nodeRow.AppendChild(xmlDocument.CreateElement(XML_DATA, xmlns));
            nodeData.InnerText = textStyle;
            nodeData = nodeRow.AppendChild(xmlDocument.CreateElement(XML_DATA, xmlns));
            nodeData.InnerText = colorCode.ToString();
            nodeData = nodeRow.AppendChild(xmlDocument.CreateElement(XML_DATA, xmlns));
            nodeData.InnerText = "";
            nodeData = nodeRow.AppendChild(xmlDocument.CreateElement(XML_DATA, xmlns));
            nodeData.InnerText = "False";
            return xmlDocument.OuterXml;
        }

        /// <summary>
        /// Builds a one-row table with five cells in a fixed order (condition, filter text,
        /// "False", "True", empty), so readers find each setting by its position.
        /// </summary>
        internal static string GenerateFilterXml(string filterText, string condition)
        {
            XmlDocument xmlDocument = new XmlDocument();
            XmlNode nodeRoot = xmlDocument.AppendChild(xmlDocument.CreateElement(XML_TABLE));
            String xmlns = nodeRoot.NamespaceURI;

            // set case-sensitive default value
            XmlAttribute attCaseSensitive = xmlDocument.CreateAttribute(XML_CASESENSITIVE);
            attCaseSensitive.Value = "false";
            nodeRoot.Attributes.Append(attCaseSensitive);

            XmlNode nodeRow = null;
            XmlNode nodeData = null;

            nodeRow = nodeRoot.AppendChild(xmlDocument.CreateElement(XML_ROW, xmlns));
            nodeData = nodeRow.AppendChild(xmlDocument.CreateElement(XML_DATA, xmlns));
            nodeData.InnerText = condition;
            nodeData = nodeRow.AppendChild(xmlDocument.CreateElement(XML_DATA, xmlns));
            nodeData.InnerText = filterText;
            nodeData = nodeRow.AppendChild(xmlDocument.CreateElement(XML_DATA, xmlns));
            nodeData.InnerText = "False";
            nodeData = nodeRow.AppendChild(xmlDocument.CreateElement(XML_DATA, xmlns));
            nodeData.InnerText = "True";
            nodeData = nodeRow.AppendChild(xmlDocument.CreateElement(XML_DATA, xmlns));
            nodeData.InnerText = "";
            return xmlDocument.OuterXml;
        }

        /// <summary>
        /// Builds a table from ElredorDataGridRow items using the first columnCount cells of each;
        /// two rows and three columns with export on give three rows of three cells, the first
        /// holding column titles.
        /// </summary>
        internal override string GenerateXml(IList list, ElredorDataGridColumnCollection displayingColumns, int columnCount, bool exportData)
        {
            // if there in no data, return empty string
            if (list.Count < 1)
                return "";

            // generate xml
            XmlDocument xmlDocument = new XmlDocument();
            XmlNode nodeRoot = xmlDocument.AppendChild(xmlDocument.CreateElement(XML_TABLE));
            String xmlns = nodeRoot.NamespaceURI;

            // set case-sensitive default value
            XmlAttribute attCaseSensitive = xmlDocument.CreateAttribute(XML_CASESENSITIVE);
            attCaseSensitive.Value = "false";
            nodeRoot.Attributes.Append(attCaseSensitive);

            XmlNode nodeRow = null;
            XmlNode nodeData = null;
            String strHeadTitle = "";
            // add header for export
            if (exportData)
            {
                // create header row
                nodeRow = nodeRoot.AppendChild(xmlDocument.CreateElement(XML_ROW, xmlns));
                // The header row is added only on export, and displayingColumns must hold at least
                // columnCount entries or the indexing fails.
                for (int i = 0; i < columnCount; i++)
                {
                    strHeadTitle = displayingColumns[i].Text;
                    nodeData = nodeRow.AppendChild(xmlDocument.CreateElement(XML_DATA, xmlns));
                    nodeData.InnerText = strHeadTitle;
                }
            }

            ElredorDataGridCell elredorCell = null;
            for (int i = 0; i < list.Count; i++)
            {
                nodeRow = nodeRoot.AppendChild(xmlDocument.CreateElement(XML_ROW, xmlns));
                for (int j = 0; j < columnCount; j++)
                {
                    // Export goes through the long overload of the cells indexer, the other path
                    // through its int overload.
                    if (exportData)
                        elredorCell = ((ElredorDataGridRow)list[i]).cells[(long)j];
                    else
                        elredorCell = ((ElredorDataGridRow)list[i]).cells[j];
                    nodeData = nodeRow.AppendChild(xmlDocument.CreateElement(XML_DATA, xmlns));
                    // Export writes the formatted text the grid displays, while the other path
                    // keeps the unformatted text.
                    nodeData.InnerText = exportData ? elredorCell.DisplayingText : elredorCell.UnformatedText;
                }
            }
            return xmlDocument.OuterXml;
        }

        /// <summary>
        /// Returns the root's live child list, so it reflects later edits and counts every child
        /// node, not only R elements.
        /// </summary>
        public override XmlNodeList GetXmlRows()
        {
            XmlNodeList xmlRows = this._xmlDocument.DocumentElement.ChildNodes;
            return xmlRows;
        }

        internal override IEnumerable<XmlNode> GetRowEnumerator()
        {
            XmlNodeList xmlRows = this.GetXmlRows();

            foreach (XmlNode row in xmlRows)
            {
                yield return row;
            }
        }

        /// <summary>
        /// Yields cell texts one at a time in document order, by indexing the row's children rather
        /// than filtering by element name.
        /// </summary>
        internal override IEnumerable<string> GetDataEnumerator(XmlNode xmlRow)
        {
            XmlNodeList xmlList = xmlRow.ChildNodes;
            for (int i = 0; i < xmlList.Count; i++)
            {
                yield return xmlList[i].InnerText;
            }
        }

        /// <summary>
        /// index is a zero-based cell position; an index past the last cell makes ChildNodes return
        /// null, so reading InnerText throws.
        /// </summary>
        public override string GetDataInsideRow(XmlNode xmlRow, int index)
        {
            return xmlRow.ChildNodes[index].InnerText;
        }

        public override void SetDataInsideRow(XmlNode xmlRow, int index, string value)
        {
            xmlRow.ChildNodes[index].InnerText = value;
        }

        internal override bool GetCaseSensitive()
        {
            // Stays false when the CS attribute is missing or empty; bool.TryParse also leaves
            // false for text it can't parse and ignores letter case, so "TRUE" reads as true.
            bool iBCaseSensitive = false;
            if ((this._xmlDocument.DocumentElement.Attributes.GetNamedItem(XML_CASESENSITIVE) != null) && !string.IsNullOrEmpty(this._xmlDocument.DocumentElement.Attributes.GetNamedItem(XML_CASESENSITIVE).InnerText))
                bool.TryParse(this._xmlDocument.DocumentElement.Attributes.GetNamedItem(XML_CASESENSITIVE).InnerText, out iBCaseSensitive);
            return iBCaseSensitive;
        }

        internal override void SetCaseSensitive(bool flag)
        {
            // Writes "True" or "False"; the CS attribute must already exist, because GetNamedItem
            // otherwise returns null and this line throws.
            this._xmlDocument.DocumentElement.Attributes.GetNamedItem(XML_CASESENSITIVE).InnerText = flag.ToString();
        }

        internal override void SetDataType(XmlNode xmlRow, Type type)
        {
        }
    }
}
