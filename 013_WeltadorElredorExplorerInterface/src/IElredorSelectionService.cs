/*
 * Selection service contract with a hidden activation entry point and URL navigation.
 */
using System.ComponentModel;

namespace Weltador.Elredor.Explorer.Interfaces
{
   public interface IElredorSelectionService
   {
      /// <summary>
      /// These attributes hide Activate from code completion and property grids, but it stays
      /// callable.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
      void Activate(ElredorVirtualTree root, string rootLabelName, string key);

      void Navigate(Core.ElredorUrlAddress url, ElredorExplorerNavigationService.ElredorNavigationOptions options);
   }
}
