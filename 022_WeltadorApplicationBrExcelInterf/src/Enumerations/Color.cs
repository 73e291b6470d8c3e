namespace Weltador.Application.Br.ExcelInterface.Enumerations
{
   /// <summary>
   /// Tab colours; _na is the last value, after the real colours. None (also spelt NoStroke)
   /// clears the tab colour.
   /// </summary>
   public enum Color
   {
      Purple = 0,
      Gray = 1,
      None = 2,
      LightGoldenrodYellow = 3,
      LightGray = 4,
      White = 5,
	    _na = 6,

      NoStroke = None
   }
}
