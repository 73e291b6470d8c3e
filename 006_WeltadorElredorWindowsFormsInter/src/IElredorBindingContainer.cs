/*
 * Lets a container expose the Component it uses as its ElredorBindingManager.
 */
using System.ComponentModel;

namespace Weltador.Elredor.Windows.Forms.Interfaces
{
   //===============================================================
   // IElredorBindingContainer
   //===============================================================
   public interface IElredorBindingContainer
   {
      Component ElredorBindingManager { get; }
   }

}
