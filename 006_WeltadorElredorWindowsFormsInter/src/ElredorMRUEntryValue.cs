/*
 * Stores one remembered value in a usage history: its id, the stored text, when it was last used
 * and how many times. All four properties are marked ElredorRecordSerializable so the record
 * serializer can persist them.
 */
using System;
using Weltador.Elredor.Data.Serialization;

namespace Weltador.Elredor.Windows.Forms.Interfaces
{
   public class ElredorMRUEntryValue
   {
      #region Fields
      private string entryValueId;
      private string entryValue;
      /// <summary>
      /// Until set, MinValue makes this value count as long unused when suggestions are ranked by
      /// recency.
      /// </summary>
      private DateTime lastTimeUsed = DateTime.MinValue;
      private int frequency;
      #endregion
      #region Properties
      [ElredorRecordSerializable]
      public string EntryValueId
      {
         get
         {
            return entryValueId;
         }
         set
         {
            entryValueId = value;
         }
      }

      [ElredorRecordSerializable]
      public string EntryValue
      {
         get
         {
            return entryValue;
         }
         set
         {
            entryValue = value;
         }
      }

      [ElredorRecordSerializable]
      public DateTime LastTimeUsed
      {
         get
         {
            return lastTimeUsed;
         }
         set
         {
            lastTimeUsed = value;
         }
      }

      [ElredorRecordSerializable]
      public int Frequency
      {
         get
         {
            return frequency;
         }
         set
         {
            frequency = value;
         }
      }
      #endregion
   }
}
