/*
 * Slicer contract: parent sheet, caption, position and size as doubles, header and locking
 * switches, column count, row height, and a style typed as object.
 */
namespace Weltador.Application.Br.ExcelInterface
{
   /// <summary>
   /// Excel Slicer interface
   /// </summary>
   public interface IExcelSlicer : IExcelBase
   {
      IExcelWorksheet Parent { get; }
      string Caption { get; set; }
      double Top { get; set; }
      double Left { get; set; }
      double Width { get; set; }
      double Height { get; set; }
      bool DisplayHeader { get; set; }
      bool DisableMoveResizeUI { get; set; }
      bool Locked { get; set; }
      int NumberOfColumns { get; set; }
      double RowHeight { get; set; }
      object Style { get; set; }
   }
}
