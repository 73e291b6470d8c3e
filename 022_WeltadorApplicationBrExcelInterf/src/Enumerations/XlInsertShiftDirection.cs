namespace Weltador.Application.Br.ExcelInterface.Enumerations
{
   /// <summary>
   /// Kept apart from the delete directions because the program uses different codes for each.
   /// </summary>
   public enum XlInsertShiftDirection
   {
      xlShiftToRight = -4161,
      xlShiftDown = -4121,

      // Other spellings of the same values, as callers use them.
      XlShiftToRight = xlShiftToRight,
      XlShiftDown = xlShiftDown
   }
}
