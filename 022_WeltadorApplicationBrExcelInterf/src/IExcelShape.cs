/*
 * Shape contract covering identity and type, position and size as floats, top-left and
 * bottom-right cells, text frame and deletion. MoveDown and MoveRight take whole row and column
 * counts rather than float offsets.
 */
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.Util.Common;
using System.Collections.Generic;

namespace Weltador.Application.Br.ExcelInterface
{
   /// <summary>
   /// Excel Shape interface
   /// </summary>
   public interface IExcelShape : IExcelBase
   {
      int ID { get; }
      float Width { get; set; }
      float Height { get; set; }
      float Left { get; set; }
      IExcelRange TopLeftCell { get; }
      IExcelRange BottomRightCell { get; }
      MsoShapeType Type { get; }
		string TypeAsString { get; }
      string Name { get; set; }
      float Top { get; set; }
      void Delete();
		IExcelTextFrame ExcelTextFrame { get;}
      void MoveDown( int rowCount );
      void MoveRight( int colCount );
      /// <summary>
      /// These two methods take the report sheet, a row or column expansion map of CellRef lists,
      /// and the virtual sheet. The maps have the same types that IExcelRange's output members
      /// take.
      /// </summary>
      void AdjstShapeTop(IExcelWorksheet excelReportSheet, List<CellRef>[] rowExpMap, IVirtualExcelSheet vSheet);
      void AdjustShapeLeft(IExcelWorksheet excelReportSheet, List<CellRef>[] colExpMap, IVirtualExcelSheet vSheet);
      void IncreaseShapeHight(IVirtualExcelSheet vSheet);
      void IncreaseShapeWidth(IVirtualExcelSheet vSheet);
   }
}
