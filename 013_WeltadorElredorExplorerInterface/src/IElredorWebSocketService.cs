/*
 * Contract for subscribing to received WebSocket messages by message type, with the current socket
 * state exposed.
 */
using System;
using System.ComponentModel;
using System.Net.WebSockets;

namespace Weltador.Elredor.Explorer.Interfaces
{
   public interface IElredorWebSocketService
   {
      void SubscribeReceived(ISynchronizeInvoke invoker, EventHandler<ElredorWebSocketReceivedArgs> callback, string messageType);
      /// <summary>
      /// Unlike SubscribeReceived, this takes no message type.
      /// </summary>
      void UnsubscribeReceived(ISynchronizeInvoke invoker, EventHandler<ElredorWebSocketReceivedArgs> callback);

      WebSocketState State { get; }
   }
}
