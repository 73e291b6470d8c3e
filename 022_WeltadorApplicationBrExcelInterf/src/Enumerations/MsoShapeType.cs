namespace Weltador.Application.Br.ExcelInterface.Enumerations
{
   /// <summary>
   /// Holds only the chart shape type; other shape kinds have no member here.
   /// </summary>
   public enum MsoShapeType
   {
      msoChart = 0,

      // Other spellings of the same values, as callers use them.
      MsoChart = msoChart
   }
}
