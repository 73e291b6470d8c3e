using System;
using System.ComponentModel;


namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   ///   Interface for service <see cref="IElredorUserProfileService"/>
   /// </summary>
   public interface IElredorUserProfileService2 : IElredorUserProfileService
   {
      /// <summary>
      /// Registers the specified event handler for the event of user profile changing.
      /// </summary>
      /// <param name="explorer">The explorer Objects to synchronize with because the handler may modify the GUI.</param>
      /// <param name="callback">The method that handles the event.</param>
      void SubscribeActiveProfileChanging(ISynchronizeInvoke explorer, EventHandler<EventArgs> callback);

      /// <summary>
      /// Unregisters the event handler for the event of user profile changing.
      /// </summary>
      /// <param name="explorer">Explorer Objects to synchronize with</param>
      /// <param name="callback">Event handler callback</param>
      void UnsubscribeActiveProfileChanging(ISynchronizeInvoke explorer, EventHandler<EventArgs> callback);
   }
}
