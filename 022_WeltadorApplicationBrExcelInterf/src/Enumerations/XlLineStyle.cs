namespace Weltador.Application.Br.ExcelInterface.Enumerations
{
   /// <summary>
   /// Border line styles, with the program's own codes. The Xl… names and NO_LINES are other
   /// spellings of the same values that callers use.
   /// </summary>
   public enum XlLineStyle
   {
      xlContinuous = 1,
      xlDash = -4115,
      xlDashDot = 4,
      xlDashDotDot = 5,
      xlDot = -4118,
      xlDouble = -4119,
      xlSlantDashDot = 13,
      xlLineStyleNone = -4142,

      XlContinuous = xlContinuous,
      XlDash = xlDash,
      XlDashDot = xlDashDot,
      XlDashDotDot = xlDashDotDot,
      XlDot = xlDot,
      XlDouble = xlDouble,
      XlSlantDashDot = xlSlantDashDot,
      XlLineStyleNone = xlLineStyleNone,
      NO_LINES = xlLineStyleNone
   }
}
