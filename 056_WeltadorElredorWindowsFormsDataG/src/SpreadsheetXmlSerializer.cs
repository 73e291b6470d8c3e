/*
 * Writes grid rows as an XML spreadsheet workbook in the
 * urn:schemas-microsoft-com:office:spreadsheet namespace, and reads or edits the rows of such a
 * workbook held in the base class's _xmlDocument. GenerateXml builds its own document, independent
 * of _xmlDocument: a Workbook with one style, s21, and one worksheet holding an optional header
 * row plus one Row per list item. The other members walk DocumentElement, Worksheet, Table, Row,
 * Cell and Data in turn, so they need a loaded document of that shape, with cells addressed by
 * child position. Case sensitivity is stored in the worksheet's ss:CaseSensitive attribute, which
 * GenerateXml writes as False.
 */
#region Using directives
using System;
using System.Xml;
using System.Collections.Generic;
using System.Collections;
#endregion

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    class SpreadsheetXmlSerializer : XmlSerializer
    {
        internal const string XML_WORKSHEET = "Worksheet";
        internal const string XML_TABLE = "Table";
        internal const string XML_ROW = "Row";
        internal const string XML_CELL = "Cell";
        internal const string XML_DATA = "Data";
        internal const string XML_STYLEID = "StyleID";
        internal const string XML_TYPE = "Type";
        internal const string XML_STRING = "String";
        internal const string XML_NUMBER = "Number";

        /// <summary>
        /// GetNamedItem looks this up by qualified name, so a loaded workbook must use the ss
        /// prefix for this attribute, as the generated one does.
        /// </summary>
        internal const string XML_CASESENSITIVE = "ss:CaseSensitive";

        /// <summary>
        /// Passes a null document to the base; GenerateXml builds its own document and does not
        /// need one.
        /// </summary>
        internal SpreadsheetXmlSerializer()
            : this(null)
        {
        }

        internal SpreadsheetXmlSerializer(XmlDocument xmlDocument)
            : base(xmlDocument)
        {
        }

        /// <summary>
        /// An empty list gives an empty string and no header row. columnCount must not exceed the
        /// count of displayingColumns or the cell count of any row. With exportData, a header row
        /// of column Text values in style s21 comes first and each cell holds DisplayingText;
        /// otherwise there is no header and cells hold UnformatedText. A cell is typed Number only
        /// when IsNumeric() is true and it is not a DateTime, so dates are written as String.
        /// </summary>
        internal override string GenerateXml(System.Collections.IList list, ElredorDataGridColumnCollection displayingColumns, int columnCount, bool exportData)
        {
            if (list.Count < 1)
            {
                return "";
            }
            System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
            string sXml = "<?xml version=\"1.0\"?>";
            sXml += "<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">";

            sXml += "<Styles>";
            sXml += "<Style ss:ID=\"s21\">";
            sXml += "<Borders>";
            sXml += "<Border ss:Position=\"Bottom\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\" ss:Color=\"#0000FF\"/>";
            sXml += "<Border ss:Position=\"Left\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\" ss:Color=\"#0000FF\"/>";
            sXml += "<Border ss:Position=\"Right\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\" ss:Color=\"#0000FF\"/>";
            sXml += "<Border ss:Position=\"Top\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\" ss:Color=\"#0000FF\"/>";
            sXml += "</Borders>";
            sXml += "<Interior ss:Color=\"#99CCFF\" ss:Pattern=\"Solid\"/>";
            sXml += "</Style>";
            sXml += "</Styles>";

            sXml += "<Worksheet ss:Name=\"Sheet1\" ss:CaseSensitive=\"False\"><Table></Table></Worksheet>";
            sXml += "</Workbook>";

            xmlDocument.LoadXml(sXml);

            ElredorDataGridCell dataGridCell = null;
            System.Xml.XmlNode xmlRow = null;
            System.Xml.XmlNode xmlCell = null;
            System.Xml.XmlNode xmlData = null;
            System.Xml.XmlAttribute xmlAttribute = null;
            System.Xml.XmlNode xmlNodeTable = xmlDocument.DocumentElement[XML_WORKSHEET][XML_TABLE];
            string strNamespaceURI = xmlNodeTable.NamespaceURI;
            string sColHeader = "";

            if (exportData)
            {
                // Elements are created in the Table's namespace URI so they join the spreadsheet
                // default namespace; created without it, they would serialize with xmlns="" and
                // fall outside the workbook's namespace.
                xmlRow = xmlNodeTable.AppendChild(xmlDocument.CreateElement(XML_ROW, strNamespaceURI));
                for (int i = 0; i < columnCount; i++)
                {
                    sColHeader = displayingColumns[i].Text;
                    xmlCell = xmlRow.AppendChild(xmlDocument.CreateElement(XML_CELL, strNamespaceURI));
                    xmlAttribute = xmlCell.Attributes.Append(xmlDocument.CreateAttribute(XML_STYLEID, strNamespaceURI));
                    xmlAttribute.InnerText = "s21";
                    xmlData = xmlCell.AppendChild(xmlDocument.CreateElement(XML_DATA, strNamespaceURI));
                    xmlData.InnerText = sColHeader;
                    xmlAttribute = xmlData.Attributes.Append(xmlDocument.CreateAttribute(XML_TYPE, strNamespaceURI));
                    xmlAttribute.InnerText = XML_STRING;
                }
            }

            for (int j = 0; j < list.Count; j++)
            {
                xmlRow = xmlNodeTable.AppendChild(xmlDocument.CreateElement(XML_ROW, strNamespaceURI));
                for (int i = 0; i < columnCount; i++)
                {
                    if (exportData)
                    {
                        dataGridCell = ((ElredorDataGridRow)list[j]).cells[(long)i];
                    }
                    else
                    {
                        dataGridCell = ((ElredorDataGridRow)list[j]).cells[i];
                    }
                    xmlCell = xmlRow.AppendChild(xmlDocument.CreateElement(XML_CELL, strNamespaceURI));
                    xmlData = xmlCell.AppendChild(xmlDocument.CreateElement(XML_DATA, strNamespaceURI));
                    xmlData.InnerText = exportData ? dataGridCell.DisplayingText : dataGridCell.UnformatedText;
                    xmlAttribute = xmlData.Attributes.Append(xmlDocument.CreateAttribute(XML_TYPE, strNamespaceURI));
                    xmlAttribute.InnerText = (dataGridCell.IsNumeric() && dataGridCell.DataType != TypeCode.DateTime) ? XML_NUMBER : XML_STRING;
                }
            }

            return xmlDocument.OuterXml;
        }

        /// <summary>
        /// Returns the live ChildNodes of Table, so every child node counts as a row and later
        /// changes to the document show up in the list.
        /// </summary>
        public override XmlNodeList GetXmlRows()
        {
            XmlNodeList rowList = _xmlDocument.DocumentElement[XML_WORKSHEET][XML_TABLE].ChildNodes;
            return rowList;
        }

        internal override IEnumerable<System.Xml.XmlNode> GetRowEnumerator()
        {
            System.Xml.XmlNodeList xmlRowList = GetXmlRows();
            foreach (System.Xml.XmlNode xmlRow in xmlRowList)
            {
                yield return xmlRow;
            }
        }

        /// <summary>
        /// Yields the Data text of each child of the row in document order, so position stands for
        /// column. A child without a Data element makes the indexer return null, and the access
        /// throws NullReferenceException.
        /// </summary>
        internal override IEnumerable<string> GetDataEnumerator(System.Xml.XmlNode xmlRow)
        {
            System.Xml.XmlNodeList xmlDataList = xmlRow.ChildNodes;
            for (int i = 0; i < xmlDataList.Count; i++)
            {
                yield return xmlDataList[i][XML_DATA].InnerText;
            }
        }

        /// <summary>
        /// index is the zero-based child position within the row; an index past the end gives null
        /// from ChildNodes, and the Data lookup then throws.
        /// </summary>
        public override string GetDataInsideRow(System.Xml.XmlNode xmlRow, int index)
        {
            return xmlRow.ChildNodes[index][XML_DATA].InnerText;
        }

        public override void SetDataInsideRow(System.Xml.XmlNode xmlRow, int index, string value)
        {
            xmlRow.ChildNodes[index][XML_DATA].InnerText = value;
        }

        /// <summary>
        /// Defaults to false when the attribute is missing or empty. bool.TryParse accepts "True"
        /// or "False" in any case and ignores surrounding white space; any other text leaves
        /// caseSensitive false.
        /// </summary>
        internal override bool GetCaseSensitive()
        {
            bool caseSensitive = false;
            if (_xmlDocument.DocumentElement[XML_WORKSHEET].Attributes.GetNamedItem(XML_CASESENSITIVE) != null &&
                !String.IsNullOrEmpty(_xmlDocument.DocumentElement[XML_WORKSHEET].Attributes.GetNamedItem(XML_CASESENSITIVE).InnerText))
            {
                bool.TryParse(_xmlDocument.DocumentElement[XML_WORKSHEET].Attributes.GetNamedItem(XML_CASESENSITIVE).InnerText, out caseSensitive);
            }
            return caseSensitive;
        }

        /// <summary>
        /// Writes "True" or "False", the form GetCaseSensitive reads back. The attribute must
        /// already exist, since GetNamedItem returns null otherwise and the assignment throws.
        /// </summary>
        internal override void SetCaseSensitive(bool flag)
        {
            _xmlDocument.DocumentElement[XML_WORKSHEET].Attributes.GetNamedItem(XML_CASESENSITIVE).InnerText = flag.ToString();
        }

        /// <summary>
        /// Retypes only the row's second cell (child index 1) and takes the first attribute of its
        /// Data element as the Type attribute, as in GenerateXml's output. Numeric non-DateTime
        /// types become Number, and the application culture's decimal separator is replaced by "."
        /// (for example, "3,5" becomes "3.5" under a comma culture). Byte, SByte and Single are not
        /// numeric for IsNumeric, so they become String.
        /// </summary>
        internal override void SetDataType(XmlNode xmlRow, Type type)
        {
            TypeCode typeCode = Type.GetTypeCode(type);
            if (Utilities.IsNumeric(typeCode) && typeCode != TypeCode.DateTime)
            {
                xmlRow.ChildNodes[1][XML_DATA].Attributes[0].Value = SpreadsheetXmlSerializer.XML_NUMBER;
                string text = GetDataInsideRow(xmlRow, 1);
                xmlRow.ChildNodes[1][XML_DATA].InnerText = text.Replace(System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
            }
            else
            {
                xmlRow.ChildNodes[1][XML_DATA].Attributes[0].Value = SpreadsheetXmlSerializer.XML_STRING;
            }
        }
    }
}
