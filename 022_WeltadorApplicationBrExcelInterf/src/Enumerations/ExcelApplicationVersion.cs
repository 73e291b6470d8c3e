using System;

namespace Weltador.Application.Br.ExcelInterface.Enumerations
{
   /// <summary>
   /// Values rise with release, so ordered comparisons work; Na sits after all releases and must
   /// stay last when adding newer versions.
   /// </summary>
   public enum ExcelApplicationVersion
   {
      /// <summary>
      /// Version 11.0 Excel 2003
      /// </summary>
      Excel2003 = 0,
      /// <summary>
      /// Version 12.0 Excel 2007
      /// </summary>
      Excel2007 = 1,
      /// <summary>
      /// Version 14.0 Excel 2010
      /// </summary>
      Excel2010 = 2,
      /// <summary>
      /// Version 15.0 Excel 2013
      /// </summary>
      Excel2013 = 3,
      /// <summary>
      /// Version 16.0 Excel 2016
      /// </summary>
      Excel2016 = 4,
      /// <summary>
      /// Not Available
      /// </summary>
      Na = 5,

      // Other spellings of the same values, as callers use them.
      Version16 = Excel2016,
      Unknown = Na
   }
}
