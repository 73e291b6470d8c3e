namespace Weltador.Application.Br.Authenticator.Enumerations
{
   /// <summary>
   /// Defines the known endpoints that data can be retrieved from.
   /// </summary>
   public enum EndpointTypeEnum
   {
      /// <summary>
      /// Main WELTADOR ODATA endpoint (WeltadorApp)
      /// </summary>
      Main,
      /// <summary>
      /// Integration endpoint.
      /// </summary>
      Integration,

      // Other names of the same values, as callers use them.
      Core = Main,
      ReportingEngine = Main,
      Internal = Integration
   }

}
