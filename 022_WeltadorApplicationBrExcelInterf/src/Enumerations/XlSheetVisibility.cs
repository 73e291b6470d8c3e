namespace Weltador.Application.Br.ExcelInterface.Enumerations
{
   /// <summary>
   /// Visible is -1, not 1; very hidden sheets are a separate state from hidden ones.
   /// </summary>
   public enum XlSheetVisibility
   {
      xlSheetVisible = -1,
      xlSheetHidden = 0,
      xlSheetVeryHidden = 2,

      // Other spellings of the same values, as callers use them.
      XlSheetVisible = xlSheetVisible,
      XlSheetHidden = xlSheetHidden,
      XlSheetVeryHidden = xlSheetVeryHidden,
      Hidden = xlSheetHidden
   }
}
