using System;
using System.Collections.Generic;
using System.Linq;
using Weltador.Elredor.Explorer.Interfaces;
using System.ComponentModel;
using System.Xml.Serialization;
using Weltador.Elredor.Data;
using Weltador.Elredor.Core;
using Weltador.Elredor.AccessProvider;

namespace Weltador.Elredor.Explorer.Interfaces
{
  #region IElredorBroadcastMessagesHandler

  /// <summary>
  /// A handler for broadcast messages
  /// </summary>
  public interface IElredorBroadcastMessagesService
  {
    /// <summary>
    /// Gets all the the user associated broadcast messages from database
    /// </summary>
    /// <returns></returns>
    IDictionary<string,ElredorCommonMessage> GetBroadcastMessages();

    /// <summary>
    /// Add the given broadcast message Ids to the closed broadcast message list in Session Constants
    /// </summary>
    /// <param name="broadcastMsgIdArray"></param>
    void AddToClosedBroadcastMessageIdList(string[] broadcastMsgIdArray);

    /// <summary>
    /// Add a callback to SubscribeBroadcastMessageHandler's invoke list
    /// </summary>
    /// <param name="callback"></param>
    void SubscribeBroadcastMessageUpdates(ISynchronizeInvoke explorer, EventHandler<ElredorBroadcastMessagesEventArgs> callback);

    /// <summary>
    /// Remove a callback from SubscribeBroadcastMessageHandler's invoke list
    /// </summary>
    /// <param name="callback"></param>
    void UnsubscribeBroadcastMessageUpdates(ISynchronizeInvoke explorer, EventHandler<ElredorBroadcastMessagesEventArgs> callback);

    }
  #endregion
}
