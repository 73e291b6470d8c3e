using System.Collections.Generic;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Provides a cached access to the application owned PL/SQL Enumerations.
   /// </summary>
   public interface IElredorPLSQLEnumerationService
   {
      /// <summary>
      /// Retrieve a specified PL/SQL Enumeration from the cache. If the Enumeration
      /// is not present in the cache it is fetched from the server and stored in
      /// the cache.
      /// </summary>
      /// <param name="name"></param>
      /// <returns></returns>
      IElredorPLSQLEnumeration Get(string name);

      /// <summary>
      /// Get multiple Enumerations in on batch. This is more efficient than retriving
      /// them one by one.
      /// </summary>
      /// <param name="names"></param>
      /// <returns></returns>
      IDictionary<string, IElredorPLSQLEnumeration> GetMulti(params string[] names);

      /// <summary>
      /// Clear all caches used by this service
      /// </summary>
      void Reset();
   }
}
