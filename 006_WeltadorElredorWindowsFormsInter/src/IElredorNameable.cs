/*
 * Gives an object a read-only Name that other code can query without knowing its type.
 */
namespace Weltador.Elredor.Windows.Forms.Interfaces
{
   //===============================================================
   // IElredorNameable
   //===============================================================
   public interface IElredorNameable
   {
      string Name
      {
         get;
      }
   }
}
