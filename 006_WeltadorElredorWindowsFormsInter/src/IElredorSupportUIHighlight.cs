/*
 * Lets an object highlight an element, given either as an IConvertible value or as any object, and
 * clear the highlight again.
 */
namespace Weltador.Elredor.Windows.Forms.Interfaces
{
   //===============================================================
   // IElredorSupportUIHighlight
   //===============================================================
   public interface IElredorSupportUIHighlight
   {
      void HighLight<T>(T element) where T : System.IConvertible;

      void HighLight(object element);

      void ClearHighlight();
   }
}
