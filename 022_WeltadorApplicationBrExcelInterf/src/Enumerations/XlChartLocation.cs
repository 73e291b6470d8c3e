namespace Weltador.Application.Br.ExcelInterface.Enumerations
{
   /// <summary>
   /// Numbering starts at 1, so a default zero value matches no member.
   /// </summary>
   public enum XlChartLocation
   {
      xlLocationAsNewSheet = 1,
      xlLocationAsObject = 2,
      xlLocationAutomatic = 3,

      // Other spellings of the same values, as callers use them.
      XlLocationAsNewSheet = xlLocationAsNewSheet,
      XlLocationAsObject = xlLocationAsObject,
      XlLocationAutomatic = xlLocationAutomatic
   }
}
