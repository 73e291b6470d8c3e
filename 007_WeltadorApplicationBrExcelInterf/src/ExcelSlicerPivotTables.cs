/*
 * Lists, adds and removes the pivot tables tied to one slicer cache by editing the cache
 * definition's pivot table entries, each of which names a pivot table and the sheet that holds it.
 * Adding and enumerating both resolve names by walking the workbook's sheets, loading each sheet's
 * worksheet part and matching the name against its pivot table definitions. The COM-related
 * members throw NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Spreadsheet;
using OxExcelSlicerPivotTables = DocumentFormat.OpenXml.Office2010.Excel.SlicerCachePivotTables;
using OxExcelSlicerPivotTable = DocumentFormat.OpenXml.Office2010.Excel.SlicerCachePivotTable;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
   public class ExcelSlicerPivotTables : IExcelSlicerPivotTables
   {
      private DocumentFormat.OpenXml.Office2010.Excel.SlicerCacheDefinition slicerCacheDefinition;
      private Workbook excelWorkBook;
      public object ContextObject
      {
         get { return slicerCacheDefinition; }
      }

      public ExcelSlicerPivotTables(Workbook excelWorkBook, DocumentFormat.OpenXml.Office2010.Excel.SlicerCacheDefinition slicerCacheDefinition)
      {
         this.slicerCacheDefinition = slicerCacheDefinition;
         this.excelWorkBook = excelWorkBook;
      }

      public int ReleaseComObject()
      {
         throw new NotSupportedException();
      }

      public bool IsComObject()
      {
         throw new NotSupportedException();
      }

      public void RemovePivotTable(IExcelPivotTable pivotTable)
      {
         // Entries are matched by name only, and only the first match is removed; an unknown name
         // changes nothing.
         OxExcelSlicerPivotTable oxTableToRemove = slicerCacheDefinition.Descendants<OxExcelSlicerPivotTable>().ToList()
            .Where(p => (string)p.Name == pivotTable.Name)
            .FirstOrDefault();

         if (oxTableToRemove != null)
         {
            oxTableToRemove.Remove();
         }
      }

      public void AddPivotTable(IExcelPivotTable pivotTable)
      {
         OxExcelSlicerPivotTables excelPivotTables = null;
         // Only a direct child container is reused, and one is created the first time a pivot
         // table is added.
         excelPivotTables = slicerCacheDefinition.Elements<OxExcelSlicerPivotTables>().FirstOrDefault();
            
         if (excelPivotTables == null)
         {
            excelPivotTables = slicerCacheDefinition.AppendChild(new OxExcelSlicerPivotTables());
         }

         // TabId is the id of the sheet that holds the pivot table, or 1 if no sheet holds it.
         uint tabId = 1;
         // The id comes from the first sheet, in workbook order, whose worksheet part has a pivot
         // table with this name. Parts that are not worksheet parts fail the cast and are skipped.
         foreach (Sheet sheet in excelWorkBook.Descendants<Sheet>())
         {
            var workSheetPart = excelWorkBook.WorkbookPart.GetPartById(sheet.Id) as DocumentFormat.OpenXml.Packaging.WorksheetPart;
            if (workSheetPart != null && workSheetPart.PivotTableParts.Any(p => p.PivotTableDefinition.Name.Value == pivotTable.Name))
            {
               tabId = sheet.SheetId.Value;
               break;
            }
         }
         // No check for an existing entry is made, so adding the same pivot table twice appends a
         // second entry.
         excelPivotTables.AppendChild(new OxExcelSlicerPivotTable() { Name = pivotTable.Name, TabId = tabId });
      }

      public IEnumerator GetEnumerator()
      {
         var ooxmlExcelPivotTables = new List<ExcelPivotTable>();
         // Results follow sheet order first and entry order within each sheet. Entries whose name
         // matches no pivot table on any worksheet are left out, and one entry yields one wrapper
         // for each sheet that has a pivot table of that name.
         List<OxExcelSlicerPivotTable> pivotTablesFound = slicerCacheDefinition.Descendants<OxExcelSlicerPivotTable>().ToList();

         foreach (Sheet sheet in excelWorkBook.Descendants<Sheet>())
         {
            object part = excelWorkBook.WorkbookPart.GetPartById(sheet.Id);
            if (part is DocumentFormat.OpenXml.Packaging.WorksheetPart) 
            {
               DocumentFormat.OpenXml.Packaging.WorksheetPart workSheetPart = part as DocumentFormat.OpenXml.Packaging.WorksheetPart;

               foreach (OxExcelSlicerPivotTable pTable in pivotTablesFound)
               {
                  var resultPivots = workSheetPart.PivotTableParts.ToList()
                     .Where(p => p.PivotTableDefinition.Name.Value.Equals(pTable.Name.Value))
                     .FirstOrDefault();

                  if (resultPivots != null)
                  {
                     ooxmlExcelPivotTables.Add(new ExcelPivotTable(resultPivots));
                  }
               }
            }
            
         }

         return ooxmlExcelPivotTables.GetEnumerator();
      }
   }
}
