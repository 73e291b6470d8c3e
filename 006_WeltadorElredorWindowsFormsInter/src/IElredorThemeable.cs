/*
 * Declares a single SetTheme call through which an object applies its theme.
 */
namespace Weltador.Elredor.Windows.Forms.Interfaces
{
   //===============================================================
   // IElredorThemeable
   //===============================================================
   public interface IElredorThemeable
   {
      void SetTheme();
   }
}
