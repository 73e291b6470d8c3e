namespace Weltador.Application.Br.ExcelInterface.Enumerations
{
   /// <summary>
   /// Zero is A1, so an unset value means A1 style.
   /// </summary>
   public enum XlReferenceStyle
   {
      xlA1 = 0,
      xlR1C1 = 1,

      // Other spellings of the same values, as callers use them.
      XlA1 = xlA1,
      XlR1C1 = xlR1C1,
      A1 = xlA1,
      R1C1 = xlR1C1
   }
}
