/*
 * Finds a pivot table by name among a worksheet's pivot table parts and exposes it as the layout's
 * PivotTable; no COM object is involved, so release does nothing.
 */
using DocumentFormat.OpenXml.Packaging;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
    internal class ExcelPivotLayout : IExcelPivotLayout
    {
        private ExcelPivotTable pivotTable;

        public IExcelPivotTable PivotTable
        {
            get { return pivotTable; }
        }

        public ExcelPivotLayout(string pivotTableName, WorksheetPart worksheetPart)
        {
            // Every part is checked, so when several share the name the last match wins, and when
            // none match pivotTable stays null.
            foreach (PivotTablePart part in worksheetPart.PivotTableParts)
            {
                if (part.PivotTableDefinition.Name.Value.Equals(pivotTableName))
                {
                    this.pivotTable = new ExcelPivotTable(part);
                }
            }
        }
        public object ContextObject
        {
            get
            {
                return this.pivotTable;
            }
        }

        public bool IsComObject()
        {
            return false;
        }

        public int ReleaseComObject()
        {
            return 0;
        }
    }
}
