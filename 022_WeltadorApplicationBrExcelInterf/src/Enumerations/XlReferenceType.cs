namespace Weltador.Application.Br.ExcelInterface.Enumerations
{
   /// <summary>
   /// Each value fixes which parts of a reference, row or column, are absolute.
   /// </summary>
   public enum XlReferenceType
   {
      xlAbsolute = 1,
      xlAbsRowRelColumn = 2,
      xlRelRowAbsColumn = 3,
      xlRelative = 4,

      // Other spellings of the same values, as callers use them.
      XlAbsolute = xlAbsolute,
      XlAbsRowRelColumn = xlAbsRowRelColumn,
      XlRelRowAbsColumn = xlRelRowAbsColumn,
      XlRelative = xlRelative,
      RelativeColAbsoluteRow = xlAbsRowRelColumn,
      xlRelRowRelColumn = xlRelative
   }
}
