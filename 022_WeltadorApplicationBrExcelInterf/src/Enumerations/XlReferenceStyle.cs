namespace Weltador.Application.Br.ExcelInterface.Enumerations
{
   /// <summary>
   /// Zero is A1, so an unset value means A1 style.
   /// </summary>
   public enum XlReferenceStyle
   {
      xlA1 = 0,
      xlR1C1 = 1
   }
}
