using System;
using System.Collections.Generic;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Provides a readonly access application owned PL/SQL Enumerations 
   /// </summary>
   public interface IElredorPLSQLEnumeration
   {
      /// <summary>
      /// The name of the PL/SQL Enumeration
      /// </summary>
      string Name { get; }

      /// <summary>
      /// Total number of items in the Enumeration
      /// </summary>
      int Count { get; }

      /// <summary>
      /// The database values for the items in the Enumeration
      /// </summary>
      ISet<string> DbValues { get; }

      /// <summary>
      /// The client values for the items in the Enumeration
      /// </summary>
      IList<string> ClientValues { get; }

      /// <summary>
      /// All the database values and their corresponding client values in a dictionary
      /// </summary>
      IDictionary<string, string> Values { get; }

      /// <summary>
      /// Return true if the DB value is in the Enumeration
      /// </summary>
      /// <param name="dbValue"></param>
      /// <returns></returns>
      bool IsValidDbValue(string dbValue);

      /// <summary>
      /// Return true if the client value is in the Enumeration
      /// </summary>
      /// <param name="clientValue"></param>
      /// <returns></returns>
      bool IsValidClientValue(string clientValue);

      /// <summary>
      /// Throw an exception if the DB value is not in the Enumeration
      /// </summary>
      /// <param name="dbValue"></param>
      void ExistDbValue(string dbValue);

      /// <summary>
      /// Throw an exception if the client value is not in the Enumeration
      /// </summary>
      /// <param name="clientValue"></param>
      void ExistClientValue(string clientValue);

      /// <summary>
      /// Retrieve the DB value corresponding to the specified client value
      /// </summary>
      /// <param name="clientValue"></param>
      /// <returns></returns>
      string Encode(string clientValue);

      /// <summary>
      /// Retrieve the client value corresponding to the specified DB value
      /// </summary>
      /// <param name="dbValue"></param>
      /// <returns></returns>
      string Decode(string dbValue);

      /// <summary>
      /// Retrieve the i:th DB value. Index is zero-based.
      /// </summary>
      /// <param name="index"></param>
      /// <returns></returns>
      string GetDbValue(int index);

      /// <summary>
      /// Retrieve the i:th client value. Index is zero-based
      /// </summary>
      /// <param name="index"></param>
      /// <returns></returns>
      string GetClientValue(int index);
   }
}
