namespace Weltador.Application.Br.Authenticator.Interfaces
{
   /// <summary>
   /// Interface that can be used by an object that needs the SessionContext in order to perform
   /// initialization tasks.
   /// </summary>
   public interface IServerContextInitiator
   {
      /// <summary>
      /// Called with the session context so the implementer can read its settings and services.
      /// </summary>
      void InitContext(ISessionContext sessionContext);
   }
}
