/*
 * Lets a bound object report the name of its default property as a string.
 */
using System.ComponentModel;

namespace Weltador.Elredor.Windows.Forms.Interfaces
{
   //===============================================================
   // Declarations
   //===============================================================
   public interface IElredorBoundMeta
   {
      string DefaultProperty { get; }
   }
}
