namespace Weltador.Application.Br.ExcelInterface.Enumerations
{
   /// <summary>
   /// Default uses a negative code while the explicit pointers count from 1.
   /// </summary>
   public enum XlMousePointer
   {
      xlDefault = -4143,
      xlNorthwestArrow = 1,
      xlWait = 2,
      xlIBeam = 3,

      // Other spellings of the same values, as callers use them.
      XlDefault = xlDefault,
      XlNorthwestArrow = xlNorthwestArrow,
      XlWait = xlWait,
      XlIBeam = xlIBeam,
      WaitPointer = xlWait
   }
}
