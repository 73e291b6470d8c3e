using System;
using System.ComponentModel;

using Weltador.Elredor.Core;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// All whats completely independent from the explorer gui.
   /// </summary>
   public interface IElredorSelectionManager
   {
      /// <summary>
      /// Subscribes a callback event that is called when a navigator node is deleted
      /// </summary>
      /// <param name="callback"></param>
      void SubscribeSelectionRemoved(ISynchronizeInvoke explorer, EventHandler<EventArgs> callback);
      /// <summary>
      /// Unsubscribes an earlier subscribed callback
      /// </summary>
      /// <param name="callback"></param>
      void UnsubscribeSelectionRemoved(ISynchronizeInvoke explorer, EventHandler<EventArgs> callback);
      /// <summary>
      /// Creates entry in database corresponding
      /// </summary>
      /// <param name="selectionName">Selection name, in full format including any path indicators.</param>
      /// <param name="detailUrl">Specify detail page.</param>
      /// <param name="overviewUrl">Overview page.</param>
      /// <returns>Entry key (new or existing one).</returns>
      string CreateNavigatorEntry(string selectionName, ElredorUrlAddress detailUrl, ElredorUrlAddress overviewUrl);

      /// <summary>
      /// Changes the URL stored on an existing entry, found by its key.
      /// </summary>
      void UpdateNavigatorEntryUrl(string entryKey, string url);
      
      /// <summary>
      /// Highlights the entry with this key in the given explorer.
      /// </summary>
      void HighLightNewNavigatorEntry(string entryKey, IElredorExplorer explorer);

      /// <summary>
      /// Tells listeners that a navigator entry has changed.
      /// </summary>
      void NavigatorEntryChanged(IElredorExplorer explorer, ElredorNavigatorEntryEventArgs e);
      /// <summary>
      /// Returns the key for a selection, given its entity and name.
      /// </summary>
      string GetSelectionKey(string entity, string selectionName);
      /// <summary>
      /// Using this is a compile error; call GetSelectionUrl, which fills both URLs in one call.
      /// </summary>
      [Obsolete("Use method GetSelectionUrl instead.", true)]
      string GetSelectionDetailUrl(ElredorVirtualTree virtualTreeSelection);
      /// <summary>
      /// Using this is a compile error; call GetSelectionUrl instead.
      /// </summary>
      [Obsolete("Use method GetSelectionUrl instead.", true)]
      string GetSelectionOverviewUrl(ElredorVirtualTree virtualTreeSelection);
      /// <summary>
      /// Fills detailUrl and overviewUrl through ref parameters.
      /// </summary>
      void GetSelectionUrl(ElredorVirtualTree virtualTreeSelection, ref string detailUrl, ref string overviewUrl);
      /// <summary>
      /// Tells whether the named selection may be edited.
      /// </summary>
      bool IsSelectionEditable(string entity, string selectionName);
      /// <summary>
      /// Note the parameter order here: name comes first, then entity, unlike most methods in this
      /// interface.
      /// </summary>
      bool SelectionAlreadyExist(string selectionName, string entity);
      /// <summary>
      /// Updates the stored row for this key with the given entity and name.
      /// </summary>
      void UpdateSelectionTable(string key, string entity, string selectionName);
      /// <summary>
      /// Reads a selection's values back through ref parameters.
      /// </summary>
      void GetSelection(string entity, string name, ref string detailUrl, ref string overviewUrl, ref string notes, ref string key, ref DateTime entryDate);
      /// <summary>
      /// Returns the key of the saved selection. clearExistingValues controls whether stored values
      /// are cleared first.
      /// </summary>
      string SaveSelection(string entity, string name, string detailUrl, string overviewUrl, string notes, string key, bool clearExistingValues);
      /// <summary>
      /// Removes the selection identified by name, entity and key.
      /// </summary>
      void RemoveSelection(string name, string entity, string key);
   }
}
