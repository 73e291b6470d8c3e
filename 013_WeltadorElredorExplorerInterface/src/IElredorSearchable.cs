using System;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// <para>
   /// Implemented by objects that provides searchable columns
   /// </para>
   /// </summary>
   public interface IElredorSearchable
   {
      /// <summary>
      /// Raised when search entity has been changed.
      /// </summary>
      event EventHandler SearchEntityChanged;
      /// <summary>
      /// Retrieves the actual search entity.
      /// </summary>
      ElredorDataColumnCollection SearchEntity { get; }
      /// <summary>
      /// Indirectly indicates if the entity stated in <see cref="SearchEntity"/> can be searched on.
      /// </summary>
      bool IsSearchable { get; }
   }
}
