/*
 * Callbacks an object receives when a binding is added, refreshed or removed.
 */
namespace Weltador.Elredor.Windows.Forms.Interfaces
{
   public interface IElredorControlBindingChanges
   {
      void BindingAdded(object binding);
      void BindingRefreshed(object binding);
      void BindingRemoved(object binding);
   }
}
