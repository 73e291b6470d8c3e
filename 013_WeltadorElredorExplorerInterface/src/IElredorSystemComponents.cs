using System.Collections;
using System.Collections.Generic;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   ///  Service interface to determine the status of 
   ///  system modules.
   /// </summary>
   public interface IElredorSystemComponents
   {
      /// <summary>
      ///  Checks if a particular system module is
      ///  active and installed.
      /// </summary>
      /// <param name="component"></param>
      /// <returns></returns>
      bool IsInstalled(string component);

      /// <summary>
      ///  Retreives the description of a particular
      ///  installed and active system module.
      /// </summary>
      /// <param name="component"></param>
      /// <returns></returns>
      string GetDescription(string component);

      /// <summary>
      ///  Retreives the version information of a
      ///  particular installed and active system module.
      /// </summary>
      /// <param name="component"></param>
      /// <returns></returns>
      string GetVersion(string component);

      /// <summary>
      /// Gets the names of all registered system modules. Only modules that registered after a successful solution model load are enumerated.
      /// </summary>
      IEnumerable<string> Enumerate { get; }

      /// <summary>
      /// Gets the names of all registered and active system modules. Only modules that registered after a successful solution model load are enumerated.
      /// </summary>
      IEnumerable<string> EnumerateInstalled { get; }
   }
}
