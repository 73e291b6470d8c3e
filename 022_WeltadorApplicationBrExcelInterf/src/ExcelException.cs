using System;

namespace Weltador.Application.Br.ExcelInterface
{
   /// <summary>
   /// Exception class for ExcelInterface
   /// </summary>
   public class ExcelException : Exception
   {
      /// <summary>
      /// Default Constructor.
      /// </summary>
      public ExcelException(Exception innerException) :
         base("Excel Exception Occured", innerException)
      {
      }
   }
}
