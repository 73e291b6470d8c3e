/*
 * List of user global variables that can also be looked up by name, with separate server and
 * client name lists.
 */
using System.Collections.Generic;

namespace Weltador.Elredor.Explorer.Interfaces
{
   public interface IElredorUserSessionGlobalCollection : IList<ElredorUserGlobalVariable>
   {
      bool IsValid(string name);
      ElredorUserGlobalVariable this[string name] { get; }
      IList<string> ListServerSessionGlobals { get; }
      IList<string> ListClientSessionGlobals { get; }
   }
}
