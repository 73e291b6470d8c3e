/*
 * Wraps one Excel drawing shape, exposing its position, size, name, type, text frame and corner
 * cells, and moves it by worksheet rows and columns. MoveDown and MoveRight shift the shape by the
 * distance between its current top-left cell and a target cell, which keeps the shape's offset
 * within that cell. AdjstShapeTop and AdjustShapeLeft make the same kind of shift using an
 * expansion map indexed by the shape's zero-based row or column. They read the target position
 * from the report sheet and release the fetched range. Reads such as ID, Name and Type rethrow a
 * COMException as ExcelException.
 */
using System;
using System.Collections.Generic;
using Weltador.Application.Br.Util.Common;
using Weltador.Application.Br.ExcelInterface.Enumerations;

using VSTOApps = Microsoft.Office.Interop.Excel;

namespace Weltador.Application.Br.ExcelInterface.Vsto
{
   internal class ExcelShape : IExcelShape
    {
       private VSTOApps.Shape vstoObject;

       public object ContextObject
       {
           get
           {
               try
               {
                   return vstoObject;
               }
               catch (System.Runtime.InteropServices.COMException ex)
               {
                   throw new ExcelException(ex);
               }
           }
       }

       public ExcelShape(VSTOApps.Shape shape)
       {
           try
           {
               vstoObject = shape;
           }
           catch (System.Runtime.InteropServices.COMException ex)
           {
               throw new ExcelException(ex);
           }
       }

       public int ID
       {
           get
           {
               try
               {
                   return vstoObject.ID;
               }
               catch (System.Runtime.InteropServices.COMException ex)
               {
                   throw new ExcelException(ex);
               }
           }
       }

       /// <summary>
       /// Each read creates a new ExcelTextFrame around the shape's current TextFrame.
       /// </summary>
       public IExcelTextFrame ExcelTextFrame
       {
           get 
           { 
               try
               {
                   return new ExcelTextFrame(vstoObject.TextFrame);
               }
               catch (System.Runtime.InteropServices.COMException ex)
               {
                   throw new ExcelException(ex);
               }
           }
       }

       /// <summary>
       /// Looks up the cell rowCount rows below the top-left cell in column 1 and adds the
       /// difference between that cell's Top and the current cell's Top to the shape's Top.
       /// Example: a shape anchored in row 3, with rows 15 points high and rowCount 2, targets row
       /// 5 at Top 60 against row 3 at 30, so it moves 30 points down. A negative count moves it
       /// up, and the target row must stay at 1 or above.
       /// </summary>
       public void MoveDown(int rowCount)
       {
           var currentLoaction = vstoObject.TopLeftCell;
           VSTOApps.Worksheet workSheet = currentLoaction.Worksheet;
           var newLocation = workSheet.Range[workSheet.Cells[currentLoaction.Row + rowCount, 1], workSheet.Cells[currentLoaction.Row + rowCount, 1]];
           float heightDiff = (float)newLocation.Top - (float)currentLoaction.Top;
           vstoObject.Top = vstoObject.Top + heightDiff;
       }

       /// <summary>
       /// Mirrors MoveDown along columns. The target is the cell colCount columns right of the
       /// top-left cell, in row 1, and the shape's Left grows by the gap between the two cells'
       /// Left values, which accounts for unequal column widths.
       /// </summary>
       public void MoveRight(int colCount)
       {
           var currentLoaction = vstoObject.TopLeftCell;
           VSTOApps.Worksheet workSheet = currentLoaction.Worksheet;
           var newLocation = workSheet.Range[workSheet.Cells[1, currentLoaction.Column + colCount], workSheet.Cells[1, currentLoaction.Column + colCount]];
           float widthDiff = (float)newLocation.Left - (float)currentLoaction.Left;
           vstoObject.Left = vstoObject.Left + widthDiff;
       }

       public float Width
       {
           get
           {
               try
               {
                   return vstoObject.Width;
               }
               catch (System.Runtime.InteropServices.COMException ex)
               {
                   throw new ExcelException(ex);
               }
           }
           set
           {
           }
       }

       public float Height
       {
           get
           {
               try
               {
                   return vstoObject.Height;
               }
               catch (System.Runtime.InteropServices.COMException ex)
               {
                   throw new ExcelException(ex);
               }
           }
           set
           {
           }
       }

       /// <summary>
       /// Each read builds a new ExcelRange over the interop cell under the shape's top-left
       /// corner.
       /// </summary>
       public IExcelRange TopLeftCell
       {
           get
           {
               try
               {
                   return new ExcelRange(vstoObject.TopLeftCell);
               }
               catch (System.Runtime.InteropServices.COMException ex)
               {
                   throw new ExcelException(ex);
               }
           }
       }

       public IExcelRange BottomRightCell
       {
           get
           {
               try
               {
                   return new ExcelRange(vstoObject.BottomRightCell);
               }
               catch (System.Runtime.InteropServices.COMException ex)
               {
                   throw new ExcelException(ex);
               }
           }
       }

       /// <summary>
       /// Converts the interop shape type to the interface MsoShapeType through EnumUtil, whereas
       /// TypeAsString returns the interop enum's own name.
       /// </summary>
       public MsoShapeType Type
       {
           get
           {
               try
               {
                   return Enumerations.EnumUtil.ToInterfaceMsoShapeType(vstoObject.Type);
               }
               catch (System.Runtime.InteropServices.COMException ex)
               {
                   throw new ExcelException(ex);
               }
           }
       }

       public string Name
       {
           get
           {
               try
               {
                   return vstoObject.Name;
               }
               catch (System.Runtime.InteropServices.COMException ex)
               {
                   throw new ExcelException(ex);
               }
           }
           set
           {
               try
               {
                   vstoObject.Name = value;
               }
               catch (System.Runtime.InteropServices.COMException ex)
               {
                   throw new ExcelException(ex);
               }
           }
       }

       public float Top 
       {
           get
           {
               return vstoObject.Top;
           }
           set
           {
               vstoObject.Top = value;
           }
       }

       public float Left
       {
           get
           {
               return vstoObject.Left;
           }
           set
           {
               vstoObject.Left = value;
           }
       }

       public string TypeAsString
       {
           get
           {
               return vstoObject.Type.ToString();
           }
       }

       public void Delete()
       {
           try
           {
               vstoObject.Delete();
           }
           catch (System.Runtime.InteropServices.COMException ex)
           {
               throw new ExcelException(ex);
           }
       }

       public int ReleaseComObject()
       {
           try
           {
               return ExcelUtilVsto.ReleaseComObject(vstoObject);
           }
           catch (System.Runtime.InteropServices.COMException ex)
           {
               throw new ExcelException(ex);
           }
       }

       public bool IsComObject()
       {
           try
           {
               return ExcelUtilVsto.IsComObject(vstoObject);
           }
           catch (System.Runtime.InteropServices.COMException ex)
           {
               throw new ExcelException(ex);
           }
       }

       /// <summary>
       /// Maps the shape's top-left row to the zero-based index stRow and does nothing when that
       /// index is past the end of rowExpMap or its entry is null or empty. Otherwise the first
       /// CellRef's Row plus one names the report-sheet row, and Top moves by that row's Top minus
       /// the current cell's Top. Example: a shape in row 4 gives index 3; if rowExpMap[3][0].Row
       /// is 7, row 8 is fetched, and with Tops of 105 and 45 the shape moves 60 points down.
       /// </summary>
       public void AdjstShapeTop(IExcelWorksheet excelReportSheet, List<CellRef>[] rowExpMap, IVirtualExcelSheet vSheet)
       {
           int wbTopRow = rowExpMap.Length - 1;

           int stRow = this.TopLeftCell.Row - 1;

           if (stRow <= wbTopRow)
           {
               List<CellRef> lists = rowExpMap[stRow];
               if ((lists != null) && (lists.Count > 0))
               {
                   IExcelRange firstEpanableRange =
                       excelReportSheet.Rows.GetItem(lists[0].Row + 1) as IExcelRange;

                   float heightDiff = (float)((double)firstEpanableRange.Top - (double)TopLeftCell.Top);
                   if (heightDiff != 0)
                   {
                       this.Top += heightDiff;
                   }

                   // Releases the row range fetched from the report sheet once its Top has been
                   // read.
                   firstEpanableRange.ReleaseComObject();
               }
           }
       }

       /// <summary>
       /// Column counterpart of AdjstShapeTop: the index is the top-left column minus one, the
       /// first CellRef's Col plus one selects the report-sheet column, and Left shifts by that
       /// column's Left minus the current cell's Left. An out-of-range index, or a null or empty
       /// entry, leaves the shape where it is.
       /// </summary>
       public void AdjustShapeLeft(IExcelWorksheet excelReportSheet, List<CellRef>[] colExpMap, IVirtualExcelSheet vSheet)
       {
           int wbTopCol = colExpMap.Length - 1;

           int stCol = this.TopLeftCell.Column - 1;

           if (stCol <= wbTopCol)
           {
               List<CellRef> lists = colExpMap[stCol];
               if ((lists != null) && (lists.Count > 0))
               {
                   IExcelRange firstEpanableRange =
                       excelReportSheet.Columns.GetItem(lists[0].Col + 1) as IExcelRange;

                   float widthDiff = (float)((double)firstEpanableRange.Left - (double)TopLeftCell.Left);
                   if (widthDiff != 0)
                   {
                       this.Left += widthDiff;
                   }

                   firstEpanableRange.ReleaseComObject();
               }
           }
       }

       public void IncreaseShapeHight(IVirtualExcelSheet vSheet)
       {
       }

       public void IncreaseShapeWidth(IVirtualExcelSheet vSheet)
       {
       }
    }
}
