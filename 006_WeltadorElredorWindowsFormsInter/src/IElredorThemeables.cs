/*
 * Declares two contracts. The first exposes an object's themeables as an untyped array. The second
 * is a themeable container that also reports through UseThemes whether themes apply.
 */
namespace Weltador.Elredor.Windows.Forms.Interfaces
{
   //===============================================================
   // IElredorThemeables
   //===============================================================
   public interface IElredorThemeables
   {
      object[] Themeables
      {
         get;
      }
   }

   //===============================================================
   // IElredorThemedContainer
   //===============================================================
   public interface IElredorThemedContainer : IElredorThemeable
   {
      bool UseThemes
      {
         get;
      }
   }
}
