/*
 * Exposes two read-write flags: whether the object is updatable, and whether that flag is handled
 * automatically.
 */
namespace Weltador.Elredor.Windows.Forms.Interfaces
{
   //===============================================================
   // IElredorUpdatable
   //===============================================================
   public interface IElredorUpdatable
   {
      bool Updatable
      {
         get;
         set;
      }
      bool AutoHandleUpdatable
      {
         get;
         set;
      }
   }
}
