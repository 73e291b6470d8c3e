namespace Weltador.Application.Br.ExcelInterface.Enumerations
{
   /// <summary>
   /// Tab colours; _na is the last value, after the real colours.
   /// </summary>
   public enum Color
   {
      Purple = 0,
      Gray = 1,
	    _na = 2
   }
}
