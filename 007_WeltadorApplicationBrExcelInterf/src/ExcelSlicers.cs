/*
 * Lists the slicers that use one slicer cache and adds new ones to a worksheet. Enumeration walks
 * every worksheet's slicers parts and keeps the slicers whose cache attribute equals the cache
 * definition's name. Adding a slicer writes to three places that must agree: a workbook defined
 * name for the cache, a slicer element in the worksheet's first slicers part, and a copy of an
 * existing slicer drawing anchor renamed to the new slicer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Office2010.Excel;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DefinedNames = DocumentFormat.OpenXml.Spreadsheet.DefinedNames;
using DefinedName = DocumentFormat.OpenXml.Spreadsheet.DefinedName;
using OxExcelSlicers = DocumentFormat.OpenXml.Office2010.Excel.SlicerList;
using OxExcelSlicer = DocumentFormat.OpenXml.Office2010.Excel.Slicer;
using OxExcelSlicerCache = DocumentFormat.OpenXml.Office2010.Excel.SlicerCacheDefinition;
using drawing = DocumentFormat.OpenXml.Drawing;
using s_drawing = DocumentFormat.OpenXml.Drawing.Spreadsheet;
using def = DocumentFormat.OpenXml.OpenXmlAttribute;
using SlicerXml = DocumentFormat.OpenXml.Office2010.Drawing.Slicer;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
   public class ExcelSlicers : IExcelSlicers
   {
      private readonly OxExcelSlicerCache _slicerCacheDefinition;
      private readonly Workbook _excelWorkBook;
      private readonly List<IExcelSlicer> ooxmlExcelSlicers = new List<IExcelSlicer>();

      public ExcelSlicers(Workbook excelWorkBook, OxExcelSlicerCache slicerCacheDefinition)
      {
         _slicerCacheDefinition = slicerCacheDefinition;
         _excelWorkBook = excelWorkBook;
      }

      public IEnumerator GetEnumerator()
      {
         // A new list is built on every call, so callers may remove slicers while iterating over
         // the result.
         var ooxmlExcelSlicers = new List<IExcelSlicer>();

         foreach (Sheet sheet in _excelWorkBook.Sheets)
         {
            object part = _excelWorkBook.WorkbookPart.GetPartById(sheet.Id);
            if (part is WorksheetPart)
            {
               WorksheetPart worksheetPart = part as WorksheetPart;
               var slicerParts = worksheetPart.SlicersParts.ToList();
               foreach (SlicersPart sPart in slicerParts)
               {
                  foreach (OxExcelSlicer slicer in sPart.Slicers)
                  {
                     if (slicer.Cache.Value.Equals(_slicerCacheDefinition.Name.Value))
                     {
                        ooxmlExcelSlicers.Add(new ExcelSlicer(slicer, worksheetPart));
                     }
                  }
               }
            }
         }

         return ooxmlExcelSlicers.GetEnumerator();
      }

      public object ContextObject
      {
         get { return ooxmlExcelSlicers; }
      }

      public int ReleaseComObject()
      {
         return 1;
      }

      public bool IsComObject()
      {
         return false;
      }

      /// <summary>
      /// The worksheet must already have a slicers part and a drawing with at least one slicer
      /// anchor, because the new slicer and its anchor are derived from them.
      /// </summary>
      public IExcelSlicer Add(IExcelWorksheet workSheet)
      {
         Worksheet worksheetcontext = ((Worksheet)workSheet.ContextObject);

         // Add defined name for the slicer cache
         DefinedNames definedNames = _excelWorkBook.WorkbookPart.Workbook.DefinedNames;
         // The cache name is registered as a defined name with the value #N/A, unless the name
         // already exists.
         DefinedName defText = new DefinedName()
         {
            Name = _slicerCacheDefinition.Name
         };
         defText.Text = "#N/A";
         if (!definedNames.Elements<DefinedName>().Any(d => d.Name != null && d.Name.Value == _slicerCacheDefinition.Name.Value))
            definedNames.AppendChild(defText);

         string slicerName = "";
         DocumentFormat.OpenXml.OpenXmlElement slicerList = worksheetcontext.WorksheetPart.SlicersParts.FirstOrDefault().Slicers;
         // The new name is derived from the last slicer in the list: an empty list gives Slicer_A,
         // and a last slicer named Slicer_A gives Slicer_A 1, then Slicer_A 1 1.
         var sl = slicerList.Descendants<OxExcelSlicer>().LastOrDefault();
         if (sl == null)
         {
            slicerName = "Slicer_A";
         }
         else
         {
            slicerName = sl.Name + " 1";
         }
         var newSlicer = new OxExcelSlicer
         {
            Name = slicerName,
            Cache = _slicerCacheDefinition.Name,
            Caption = slicerName,
            RowHeight = 241300U
         };
         slicerList.AppendChild(newSlicer);

         // The count is taken before the clone is appended. With two slicer anchors on the sheet,
         // count is 2, and the copy of the last anchor gets graphic frame id 2.
         var newTwoCellAnchor = GetExistingTwoCellAnchor(worksheetcontext, out int count);
         s_drawing.TwoCellAnchor newSlicerAnchor = (s_drawing.TwoCellAnchor)newTwoCellAnchor.Clone();
         worksheetcontext.WorksheetPart.DrawingsPart.WorksheetDrawing.AppendChild(newSlicerAnchor);

         //Update ids
         newSlicerAnchor.Descendants<s_drawing.Shape>().FirstOrDefault().NonVisualShapeProperties.NonVisualDrawingProperties.Id.Value = 1U;
         // The frame name and the embedded slicer name are both set to the new slicer's name, so
         // the copied drawing refers to the new slicer element rather than the original one.
         newSlicerAnchor.Descendants<s_drawing.GraphicFrame>().FirstOrDefault().NonVisualGraphicFrameProperties.NonVisualDrawingProperties.Name = slicerName;
         newSlicerAnchor.Descendants<s_drawing.GraphicFrame>().FirstOrDefault().NonVisualGraphicFrameProperties.NonVisualDrawingProperties.Id = Convert.ToUInt32(count);
         newSlicerAnchor.Descendants<s_drawing.GraphicFrame>().FirstOrDefault().Graphic.GraphicData.Descendants<SlicerXml.Slicer>().FirstOrDefault().Name = slicerName;

         return new ExcelSlicer(newSlicer, worksheetcontext.WorksheetPart);
      }

      /// <summary>
      /// Returns the last anchor on the sheet that contains a slicer graphic frame and counts all
      /// such anchors; when there are none, it returns null with a count of 0.
      /// </summary>
      private s_drawing.TwoCellAnchor GetExistingTwoCellAnchor(Worksheet worksheet, out int outTwoCellAnchorCount)
      {
         outTwoCellAnchorCount = 0;
         s_drawing.TwoCellAnchor twoCellAnchor = null;
         foreach (s_drawing.TwoCellAnchor anchor in worksheet.WorksheetPart.DrawingsPart.WorksheetDrawing.Elements<s_drawing.TwoCellAnchor>())
         {
            // Only two-cell anchors are considered; those without a slicer graphic frame are
            // skipped.
            if (anchor.Descendants<s_drawing.GraphicFrame>().FirstOrDefault()?.Graphic?.GraphicData?.Descendants<SlicerXml.Slicer>().FirstOrDefault() != null)
            {
               twoCellAnchor = anchor;
               outTwoCellAnchorCount = outTwoCellAnchorCount + 1;
            }
         }
         return twoCellAnchor;
      }
   }
}
