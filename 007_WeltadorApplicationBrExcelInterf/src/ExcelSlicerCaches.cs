/*
 * Exposes the slicer caches of an OOXML workbook and creates new ones. Enumeration wraps the
 * definition of each slicer cache part in an ExcelSlicerCache. Add builds a slicer cache part for
 * one field of a pivot table. The tab id, pivot cache id and item count it needs come from three
 * private helpers, which search the workbook's sheets and the worksheet's pivot table parts. Add
 * then registers the new part's relationship id in the workbook extension list. The class is not
 * COM-backed, so ReleaseComObject just returns 1 and IsComObject returns false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Office2010.Excel;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
    public class ExcelSlicerCaches : IExcelSlicerCaches
    {
        /// <summary>
        /// Workbook that every lookup and every new slicer cache part is attached to.
        /// </summary>
        private readonly Workbook _excelWorkBook;

        public ExcelSlicerCaches(Workbook excelWorkBook)
        {
            _excelWorkBook = excelWorkBook;
        }

        /// <summary>
        /// Builds a new list on each call, so the enumerator is a snapshot: parts added afterwards
        /// do not appear in it.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            List<ExcelSlicerCache> slicerCacheList = new List<ExcelSlicerCache>();
            foreach (SlicerCachePart part in _excelWorkBook.WorkbookPart.SlicerCacheParts)
            {
                slicerCacheList.Add(new ExcelSlicerCache(_excelWorkBook, part.SlicerCacheDefinition));
            }
            return slicerCacheList.GetEnumerator();
        }

        public object ContextObject => _excelWorkBook; 

        public int ReleaseComObject()
        {
            return 1;
        }

        public bool IsComObject()
        {
            return false;
        }

        public IExcelSlicerCache Add(IExcelPivotTable pivot, string sourceName)
        {
            // The part must be added before its relationship id is read, because the cache name
            // and the workbook registration both use that id.
            var existingSlicersCachePart = _excelWorkBook.WorkbookPart.AddNewPart<SlicerCachePart>();
            // The Ignorable prefixes listed here must be declared, which the namespace
            // declarations below do.
            var slicerCacheDefinition = new SlicerCacheDefinition() { MCAttributes = new MarkupCompatibilityAttributes() { Ignorable = "x xr10" } };
            existingSlicersCachePart.SlicerCacheDefinition = slicerCacheDefinition;

            slicerCacheDefinition.AddNamespaceDeclaration("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
            slicerCacheDefinition.AddNamespaceDeclaration("x", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            slicerCacheDefinition.AddNamespaceDeclaration("xr10", "http://schemas.microsoft.com/office/spreadsheetml/2016/revision10");
            // Fixed uid attribute in the revision namespace, set the same way on every cache this
            // method creates.
            slicerCacheDefinition.SetAttribute(new OpenXmlAttribute("xr10", "uid", "http://schemas.microsoft.com/office/spreadsheetml/2016/revision10", "{70F74EAF-D251-4165-8AEC-744404E6CD40}"));

            // Add expects the concrete ExcelPivotTable, whose worksheet part holds the pivot table
            // parts searched by the helpers.
            var pivotTableNative = pivot as ExcelPivotTable;
            WorksheetPart worksheetPart = pivotTableNative.GetWorksheet().WorksheetPart;
            uint tabid = GetWorksheetTabId(worksheetPart.Worksheet);
            uint pivotCacheId = GetPivotCacheId(worksheetPart, pivotTableNative.Name);

            slicerCacheDefinition.SourceName = sourceName;
            string slicerCachePartRelationId = _excelWorkBook.WorkbookPart.GetIdOfPart(existingSlicersCachePart);
            // For example, a relationship id of rId5 gives the cache name Slicer_rId5.
            slicerCacheDefinition.Name = "Slicer_" + slicerCachePartRelationId;
            int tabularSlicerCacheItemsCount = GetPivotCacheFieldItemCount(worksheetPart, pivotTableNative.Name, sourceName);

            // Ties the cache to the pivot table by its name and by the tab id of its sheet.
            SlicerCachePivotTables slicerCachePivotTables1 = slicerCacheDefinition.AppendChild(new SlicerCachePivotTables());
            slicerCachePivotTables1.AppendChild(new SlicerCachePivotTable() { Name = pivotTableNative.Name, TabId = tabid });

            SlicerCacheData slicerCacheData1 = slicerCacheDefinition.AppendChild(new SlicerCacheData());
            TabularSlicerCache tabularSlicerCache1 = slicerCacheData1.AppendChild(new TabularSlicerCache()
            {
                PivotCacheId = pivotCacheId,
                SortOrder = TabularSlicerCacheSortOrderValues.Ascending
            });

            TabularSlicerCacheItems tabularSlicerCacheItems1 = tabularSlicerCache1.AppendChild(new TabularSlicerCacheItems() { Count = Convert.ToUInt32(tabularSlicerCacheItemsCount) });
            // One item per shared item of the field, all selected; a count of 3 gives atoms 0, 1
            // and 2.
            for (int i = 0; i < tabularSlicerCacheItemsCount; i++)
            {
                tabularSlicerCacheItems1.AppendChild(new TabularSlicerCacheItem() { Atom = Convert.ToUInt32(i), IsSelected = true });
            }

            // Reuses the first existing extension list, or appends a new one to the workbook.
            WorkbookExtensionList workbookExtensionList = _excelWorkBook.WorkbookPart.Workbook.Descendants<WorkbookExtensionList>().FirstOrDefault();
            if (workbookExtensionList == null)
            {
                workbookExtensionList = new WorkbookExtensionList();
                _excelWorkBook.WorkbookPart.Workbook.AppendChild(workbookExtensionList);
            }
            // Searches every extension in the list; if none holds slicer caches, adds an extension
            // with a fixed Uri to hold them.
            SlicerCaches slicerCaches = workbookExtensionList.Descendants<SlicerCaches>().FirstOrDefault();
            if (slicerCaches == null)
            {
                slicerCaches = workbookExtensionList.AppendChild(new WorkbookExtension() { Uri = "{BBE1A952-AA13-448e-AADC-164F8A28A991}" }).AppendChild(new SlicerCaches());
            }

            // Refers to the part by its relationship id, which is what links the new part to the
            // workbook.
            slicerCaches.AppendChild(new SlicerCache() { Id = slicerCachePartRelationId });

            return new ExcelSlicerCache(_excelWorkBook, slicerCacheDefinition);
        }

        /// <summary>
        /// Compares each sheet's Worksheet with the given one by reference and returns that sheet's
        /// SheetId, or 0 if no sheet matches.
        /// </summary>
        private uint GetWorksheetTabId(Worksheet worksheet)
        {
            foreach (Sheet sheet in _excelWorkBook.Sheets!)
            {
                Worksheet? ws = (_excelWorkBook.WorkbookPart!.GetPartById(sheet.Id!) as WorksheetPart)?.Worksheet;
                if (ws == worksheet)
                {
                    return sheet.SheetId!.Value;
                }
            }
            return 0;
        }

        /// <summary>
        /// Defaults to 1 if no pivot table has this name or no extension carries a PivotCacheId.
        /// The loop never breaks, so the last value found wins.
        /// </summary>
        private uint GetPivotCacheId(WorksheetPart worksheetPart, string pivotName)
        {
            uint pivotCacheId = 1;
            foreach (PivotTablePart part in worksheetPart.PivotTableParts)
            {
                if (part.PivotTableDefinition.Name!.Equals(pivotName))
                {
                    foreach (PivotCacheDefinitionExtension extension in part.PivotTableCacheDefinitionPart.PivotCacheDefinition.PivotCacheDefinitionExtensionList?.Elements<PivotCacheDefinitionExtension>() ?? Enumerable.Empty<PivotCacheDefinitionExtension>())
                    {
                        var cacheDefinition = extension.Descendants<DocumentFormat.OpenXml.Office2010.Excel.PivotCacheDefinition>().FirstOrDefault();
                        if (cacheDefinition?.PivotCacheId != null)
                        {
                            pivotCacheId = cacheDefinition.PivotCacheId.Value;
                        }
                    }
                }
            }
            return pivotCacheId;
        }

        /// <summary>
        /// Defaults to 1. Stops at the first pivot table whose cache has a field named sourceName
        /// and returns that field's SharedItems count.
        /// </summary>
        private int GetPivotCacheFieldItemCount(WorksheetPart worksheetPart, string pivotName, string sourceName)
        {
            int pivotCacheFieldItemCount = 1;
            foreach (PivotTablePart part in worksheetPart.PivotTableParts)
            {
                if (part.PivotTableDefinition.Name!.Equals(pivotName))
                {
                    IEnumerable<DocumentFormat.OpenXml.Spreadsheet.CacheField> cacheFields = part.PivotTableCacheDefinitionPart.PivotCacheDefinition.CacheFields!.Descendants<DocumentFormat.OpenXml.Spreadsheet.CacheField>().Where(f => (string)f.Name! == sourceName);
                    DocumentFormat.OpenXml.Spreadsheet.CacheField? field = cacheFields.FirstOrDefault();
                    if (field != null)
                    {
                        pivotCacheFieldItemCount = (int)field.SharedItems!.Count!.Value;
                        break;
                    }
                }
            }
            return pivotCacheFieldItemCount;
        }
    }
}
