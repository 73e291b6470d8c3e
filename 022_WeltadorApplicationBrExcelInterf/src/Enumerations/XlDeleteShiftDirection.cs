namespace Weltador.Application.Br.ExcelInterface.Enumerations
{
   /// <summary>
   /// These codes differ from the insert shift codes and cannot be swapped between the two enums.
   /// </summary>
   public enum XlDeleteShiftDirection
   {
      xlShiftUp = -4162,
      xlShiftToLeft = -4159,

      // Other spellings of the same values, as callers use them.
      XlShiftUp = xlShiftUp,
      XlShiftToLeft = xlShiftToLeft,
      Up = xlShiftUp
   }
}
