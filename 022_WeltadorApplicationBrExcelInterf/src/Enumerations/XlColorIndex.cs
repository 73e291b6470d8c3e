namespace Weltador.Application.Br.ExcelInterface.Enumerations
{
   /// <summary>
   /// Both members are negative sentinel codes rather than palette positions.
   /// </summary>
   public enum XlColorIndex
   {
      xlColorIndexNone = -4142,
      xlColorIndexAutomatic = -4105,

      // Other spellings of the same values, as callers use them.
      XlColorIndexNone = xlColorIndexNone,
      XlColorIndexAutomatic = xlColorIndexAutomatic,
      NO_COLOR = xlColorIndexNone
   }
}
