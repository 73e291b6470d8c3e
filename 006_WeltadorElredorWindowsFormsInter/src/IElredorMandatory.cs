/*
 * Marks an object whose mandatory state can be read and set through one Boolean property.
 */
namespace Weltador.Elredor.Windows.Forms.Interfaces
{
   //===============================================================
   // IElredorMandatory
   //===============================================================
   public interface IElredorMandatory
   {
      bool Mandatory
      {
         get;
         set;
      }
   }
}
