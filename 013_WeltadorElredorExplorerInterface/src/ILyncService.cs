/*
 * Presence and communication contract keyed by SIP address: subscribe to status changes, send a
 * message, place a call and read status text.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Weltador.Elredor.Explorer.Interfaces
{
   public interface ILyncService
   {
      /// <summary>
      /// The returned task yields a PresenceStatus.
      /// </summary>
      Task<PresenceStatus> SubscribeToStatusChanges(String sip, ISynchronizeInvoke invoker, EventHandler<ContactStatusChangedEventArgs> callback);
      void UnsubscribeToStatusChanges(String sip, ISynchronizeInvoke invoker, EventHandler<ContactStatusChangedEventArgs> callback);
      void ReInitialize();
      void DoMessage(string sip);
      void DoCall(string sip);
      string GetStatusMessage(string sip);
   }
}
