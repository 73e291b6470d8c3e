/*
 * Creates a MostRecentlyUsed that works directly on the given entry's values.
 */
namespace Weltador.Elredor.Windows.Forms.Interfaces
{
   public static class ElredorMruFactory
   {
      public static IElredorUserProfileMru CreateInstance( ElredorMRUEntry interactionEntry )
      {
         return new MostRecentlyUsed( interactionEntry );
      }
   }
}
