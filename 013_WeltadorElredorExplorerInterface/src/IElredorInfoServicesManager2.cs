namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Returns only the host address as a string; callers build full report paths themselves.
   /// </summary>
   public interface IElredorInfoServicesManager2
   {
      /// <summary>
      /// Fetches the SSRS host url .
      /// </summary>
      string GetSSRSHostUrl();
   }
}
