using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Spreadsheet;
using OxExcelSlicerPivotTables = DocumentFormat.OpenXml.Office2010.Excel.SlicerCachePivotTables;
using OxExcelSlicerPivotTable = DocumentFormat.OpenXml.Office2010.Excel.SlicerCachePivotTable;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
   /// <summary>
   /// Pivot tables linked to one slicer cache, held as name entries inside the cache definition.
   /// </summary>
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
         // Matches by pivot table name and removes only the first match; an unknown name does
         // nothing.
         OxExcelSlicerPivotTable oxTableToRemove = slicerCacheDefinition.Descendants<OxExcelSlicerPivotTable>().ToList()
            .Where(p => (string)p.Name == pivotTable.Name)
            .FirstOrDefault();

         if (oxTableToRemove != null)
         {
            oxTableToRemove.Remove();
         }
      }

      /// <summary>
      /// Creates the pivot table list element on first use. Duplicates are not checked, so adding
      /// the same table twice adds two entries.
      /// </summary>
      public void AddPivotTable(IExcelPivotTable pivotTable)
      {
         OxExcelSlicerPivotTables excelPivotTables = null;
         excelPivotTables = slicerCacheDefinition.Elements<OxExcelSlicerPivotTables>().FirstOrDefault();
            
         if (excelPivotTables == null)
         {
            excelPivotTables = slicerCacheDefinition.AppendChild(new OxExcelSlicerPivotTables());
         }

         // TabId is always written as 1, whichever sheet holds the pivot table.
         excelPivotTables.AppendChild(new OxExcelSlicerPivotTable() { Name = pivotTable.Name, TabId = 1 });
      }

      /// <summary>
      /// Resolves each linked name to a pivot table part by searching every worksheet. A name that
      /// matches tables on several sheets yields one table per sheet, and names with no match are
      /// skipped.
      /// </summary>
      public IEnumerator GetEnumerator()
      {
         var ooxmlExcelPivotTables = new List<ExcelPivotTable>();
         List<OxExcelSlicerPivotTable> pivotTablesFound = slicerCacheDefinition.Descendants<OxExcelSlicerPivotTable>().ToList();

         foreach (Sheet sheet in excelWorkBook.Descendants<Sheet>())
         {
            object part = excelWorkBook.WorkbookPart.GetPartById(sheet.Id);
            // Sheet ids can point at chart sheets or other non-worksheet parts; these are ignored.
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
