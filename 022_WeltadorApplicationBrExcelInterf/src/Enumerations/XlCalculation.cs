namespace Weltador.Application.Br.ExcelInterface.Enumerations
{
   /// <summary>
   /// Values are the program's own codes, so the negative numbers must not be renumbered.
   /// </summary>
   public enum XlCalculation
   {
      xlCalculationManual = -4135,
      xlCalculationAutomatic = -4105,
      xlCalculationSemiautomatic = 2,

      // Other spellings of the same values, as callers use them.
      XlCalculationManual = xlCalculationManual,
      XlCalculationAutomatic = xlCalculationAutomatic,
      XlCalculationSemiautomatic = xlCalculationSemiautomatic,
      Manual = xlCalculationManual,
      Automatic = xlCalculationAutomatic
   }
}
