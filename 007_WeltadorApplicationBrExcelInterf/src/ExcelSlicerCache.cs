/*
 * Wraps one slicer cache definition of an Open XML workbook behind the IExcelSlicerCache
 * interface, reading and writing the definition element directly. Slicers and PivotTables build a
 * new collection from the same workbook and definition on each access, so they reflect the
 * document as it is at that moment. Delete ties these together: it finds the package part holding
 * this cache, removes every slicer that uses it along with the slicer's drawing anchor, deletes
 * the part, and then drops the workbook extension entry that pointed at it. The COM-related
 * members return fixed values, and IsComObject reports false.
 */
using DocumentFormat.OpenXml.Office2010.Excel;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Collections.Generic;
using System.Linq;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.ExcelInterface.Enumerations;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
   public class ExcelSlicerCache : IExcelSlicerCache
   {
      public object ContextObject
      {
         get { return _slicerCacheDefinition; }
      }

      /// <summary>
      /// The cache element that every member reads and edits; Delete finds its package part by
      /// comparing against this object.
      /// </summary>
      private readonly SlicerCacheDefinition _slicerCacheDefinition;

      private readonly Workbook _excelWorkBook;


      public ExcelSlicerCache(Workbook excelWorkBook, SlicerCacheDefinition slicerCacheDefinition)
      {
         _excelWorkBook = excelWorkBook;
         _slicerCacheDefinition = slicerCacheDefinition;
      }

      public int ReleaseComObject()
      {
         return 1;
      }

      public bool IsComObject()
      {
         return false;
      }

      public IExcelSlicers Slicers
      {
         // A new collection is returned on each access, and it scans the worksheets only when it
         // is enumerated.
         get { return new ExcelSlicers(_excelWorkBook, _slicerCacheDefinition); }
      }

      /// <summary>
      /// Does nothing when no slicer cache part of the workbook holds this exact definition object,
      /// as after a second call.
      /// </summary>
      public void Delete()
      {
         DocumentFormat.OpenXml.Packaging.SlicerCachePart slicerCachePartToDelete = null;

         foreach (DocumentFormat.OpenXml.Packaging.SlicerCachePart slicerCachePart in _excelWorkBook.WorkbookPart.SlicerCacheParts)
         {
            if (slicerCachePart.SlicerCacheDefinition == _slicerCacheDefinition)
            {
               slicerCachePartToDelete = slicerCachePart;
               break;
            }
         }

         if (slicerCachePartToDelete != null)
         {
            // The relationship id is read before DeletePart because the workbook extension entry
            // refers to the cache by this id, and the relationship no longer exists once the part
            // is deleted.
            string idToDelete = _excelWorkBook.WorkbookPart.GetIdOfPart(slicerCachePartToDelete);
            var twoCellAnchorsToRemove = new List<DocumentFormat.OpenXml.Drawing.Spreadsheet.TwoCellAnchor>();

            // Enumeration returns a snapshot list, so removing each slicer inside the loop does
            // not disturb the iteration. The anchors are only gathered here and are taken out of
            // the drawing after the part is deleted.
            foreach (ExcelSlicer excelSlicer in Slicers)
            {
               DocumentFormat.OpenXml.Drawing.Spreadsheet.TwoCellAnchor twoCellAnchor = excelSlicer.GetSlicerTwoCellAnchor();
               twoCellAnchorsToRemove.Add(twoCellAnchor);
               excelSlicer.Remove();
            }

            _excelWorkBook.WorkbookPart.DeletePart(slicerCachePartToDelete);

            foreach (var item in twoCellAnchorsToRemove)
            {
               item.Remove();
            }

            // Only the first workbook extension list is searched, and only the first slicer cache
            // entry whose id matches is removed.
            WorkbookExtensionList workbookExtensionList = _excelWorkBook.WorkbookPart.Workbook.Descendants<WorkbookExtensionList>().FirstOrDefault();
            if (workbookExtensionList != null)
            {
               SlicerCache slicerCacheToRemove = workbookExtensionList.Descendants<SlicerCache>()
                  .ToList()
                  .Where(sl => sl.Id.Value == idToDelete).FirstOrDefault();
               if (slicerCacheToRemove != null)
               {
                  slicerCacheToRemove.Remove();
               }
            }
         }
      }

      public IExcelSlicerPivotTables PivotTables
      {
         get { return new ExcelSlicerPivotTables(_excelWorkBook, _slicerCacheDefinition); }
      }

      public string SourceName
      {
         get { return _slicerCacheDefinition.SourceName.Value; }
      }

      public bool ShowAllItems
      {
         get
         {
            // Showing all items is the default. The result is false only when some extension of
            // the definition contains a hide-items-with-no-data element, and true when the
            // extension list is missing or holds no such element.
            SlicerCacheDefinitionExtensionList defExtensions = _slicerCacheDefinition.SlicerCacheDefinitionExtensionList;

            if (defExtensions != null)
            {
               foreach (SlicerCacheDefinitionExtension defExtension in defExtensions.Descendants<SlicerCacheDefinitionExtension>())
               {
                  if (defExtension.Descendants<DocumentFormat.OpenXml.Office2013.Excel.SlicerCacheHideItemsWithNoData>().FirstOrDefault() != null)
                  {
                     return false;
                  }
               }
            }

            return true;
         }
         set
         {
            // Setting false adds a hide element when none exists; setting true removes any
            // existing hide element, so the getter returns true again.
            if (value != true)
            {
               SlicerCacheDefinitionExtensionList defExtensions = _slicerCacheDefinition.SlicerCacheDefinitionExtensionList;

               if (defExtensions != null)
               {
                  // Set when a hide element already exists, in which case nothing is added, so
                  // assigning false twice still leaves a single element.
                  bool slicerShowWithNoData = false;

                  foreach (SlicerCacheDefinitionExtension defExtension in defExtensions.Descendants<SlicerCacheDefinitionExtension>())
                  {
                     if (defExtension.Descendants<DocumentFormat.OpenXml.Office2013.Excel.SlicerCacheHideItemsWithNoData>().FirstOrDefault() != null)
                     {
                        slicerShowWithNoData = true;
                     }
                  }

                  if (!slicerShowWithNoData)
                  {
                     // The new extension wraps the hide element, which is the shape the getter
                     // looks for.
                     SlicerCacheDefinitionExtension slicerInfo = new SlicerCacheDefinitionExtension() { Uri = "{470722E0-AACD-4C17-9CDC-17EF765DBC7E}" };
                     DocumentFormat.OpenXml.Office2013.Excel.SlicerCacheHideItemsWithNoData hideNoData = new DocumentFormat.OpenXml.Office2013.Excel.SlicerCacheHideItemsWithNoData();
                     slicerInfo.AppendChild(hideNoData);
                     defExtensions.AppendChild(slicerInfo);
                  }
               }
               else
               {
                  // When there is no extension list yet, the list, the extension and the hide
                  // element are all created and appended to the definition.
                  SlicerCacheDefinitionExtensionList slicerList = new SlicerCacheDefinitionExtensionList();
                  SlicerCacheDefinitionExtension slicerInfo = new SlicerCacheDefinitionExtension() { Uri = "{470722E0-AACD-4C17-9CDC-17EF765DBC7E}" };
                  DocumentFormat.OpenXml.Office2013.Excel.SlicerCacheHideItemsWithNoData hideNoData = new DocumentFormat.OpenXml.Office2013.Excel.SlicerCacheHideItemsWithNoData();
                  slicerInfo.AppendChild(hideNoData);
                  slicerList.AppendChild(slicerInfo);
                  _slicerCacheDefinition.AppendChild(slicerList);
               }
            }
            else if (_slicerCacheDefinition.SlicerCacheDefinitionExtensionList != null)
            {
               // ToList takes a snapshot first, because removing elements while walking the live
               // Descendants sequence would change that sequence.
               foreach (DocumentFormat.OpenXml.Office2013.Excel.SlicerCacheHideItemsWithNoData hideNoData in _slicerCacheDefinition.SlicerCacheDefinitionExtensionList.Descendants<DocumentFormat.OpenXml.Office2013.Excel.SlicerCacheHideItemsWithNoData>().ToList())
               {
                  // An extension left without content is removed with its hide element.
                  var extension = hideNoData.Parent;
                  hideNoData.Remove();
                  if (extension is SlicerCacheDefinitionExtension && !extension.HasChildren)
                  {
                     extension.Remove();
                  }
               }
            }
        }
      }

      /// <summary>
      /// Both sort properties go straight to TabularSlicerCache, so they expect a cache built on
      /// tabular data.
      /// </summary>
      public XlSlicerSort SortItems 
      {
         get
         {
            // A missing sortOrder attribute is read as ascending.
            if (_slicerCacheDefinition.SlicerCacheData.TabularSlicerCache.SortOrder != null) 
            {
               return EnumUtil.ToInterfaceXlSlicerSort(_slicerCacheDefinition.SlicerCacheData.TabularSlicerCache.SortOrder.Value);
            }
            else
            {
               return XlSlicerSort.xlSlicerSortAscending;
            }
         }
         set
         {
            if (_slicerCacheDefinition.SlicerCacheData.TabularSlicerCache.SortOrder != null)
            {
               _slicerCacheDefinition.SlicerCacheData.TabularSlicerCache.SortOrder.Value = EnumUtil.ToOxmlSlicerSort(value);
            }
            else
            {
               // The typed SortOrder property stays null until the attribute exists, so the
               // attribute is first written with a placeholder value and then overwritten with the
               // converted enum.
               _slicerCacheDefinition.SlicerCacheData.TabularSlicerCache.SetAttribute(new DocumentFormat.OpenXml.OpenXmlAttribute("sortOrder", string.Empty, "ascending"));
               _slicerCacheDefinition.SlicerCacheData.TabularSlicerCache.SortOrder.Value = EnumUtil.ToOxmlSlicerSort(value);
            }
         }
      }

      public bool SortUsingCustomLists 
      {
         get
         {
            // A missing customListSort attribute counts as false.
            return (_slicerCacheDefinition.SlicerCacheData.TabularSlicerCache.CustomListSort != null) && _slicerCacheDefinition.SlicerCacheData.TabularSlicerCache.CustomListSort.Value;
         }
         set
         {
            if (_slicerCacheDefinition.SlicerCacheData.TabularSlicerCache.CustomListSort != null)
            {
               _slicerCacheDefinition.SlicerCacheData.TabularSlicerCache.CustomListSort.Value = value;
            }
            else
            {
               // As with SortOrder, the attribute is created with a placeholder so that the typed
               // property becomes non-null and can be assigned.
               _slicerCacheDefinition.SlicerCacheData.TabularSlicerCache.SetAttribute(new DocumentFormat.OpenXml.OpenXmlAttribute("customListSort", string.Empty, "0"));
               _slicerCacheDefinition.SlicerCacheData.TabularSlicerCache.CustomListSort.Value = value;
            }
         }
      }
   }
}
