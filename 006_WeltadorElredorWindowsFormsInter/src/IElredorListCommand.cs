using System.Collections.Generic;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms.Interfaces
{
   /// <summary>
   /// Supplies the list command for a column.
   /// </summary>
   public interface  IElredorListCommand
   {
      /// <summary>
      /// CALLIST
      /// </summary>
      /// <param name="col">Column with name CALLIST</param>
      /// <returns>List commnad for found column</returns>
      string GetListCommand(ElredorDataColumn col);
   }
}
