/*
 * Holds one named usage history (an id, a description and its list of ElredorMRUEntryValue items)
 * and converts entries to and from ElredorDataRow and ElredorDataTable. Conversion goes through
 * one ElredorRecordSerializer for this type. That serializer handles the properties marked
 * ElredorRecordSerializable. The list helpers map entries to rows one by one, keeping their order.
 */
using System.Collections.Generic;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Serialization;

namespace Weltador.Elredor.Windows.Forms.Interfaces
{
   public class ElredorMRUEntry
   {
      #region Fields
      private string entryId;
      private string description;
      private List<ElredorMRUEntryValue> values;
      /// <summary>
      /// Shared by all entries and built on the first call to GetSerializer, so every conversion
      /// reuses the same instance.
      /// </summary>
      static ElredorRecordSerializer serializer;
      #endregion

      #region Properties
      [ElredorRecordSerializable]
      public string EntryId
      {
         get
         {
            return entryId;
         }
         set
         {
            entryId = value;
         }
      }

      [ElredorRecordSerializable]
      public string Description
      {
         get
         {
            return description;
         }
         set
         {
            description = value;
         }
      }

      [ElredorRecordSerializable]
      public List<ElredorMRUEntryValue> Values
      {
         get
         {
            // Created on first read, so Values never returns null. With no setter, callers fill or
            // clear this same list instance.
            if( values == null )
            {
               values = new List<ElredorMRUEntryValue>();
            }
            return values;
         }
      }
      #endregion

      private static ElredorRecordSerializer GetSerializer()
      {
         if( serializer == null )
         {
            serializer = new ElredorRecordSerializer( typeof( ElredorMRUEntry ) );
         }
         return serializer;
      }

      public static ElredorMRUEntry Deserialize(ElredorDataRow row)
      {
         return (ElredorMRUEntry)GetSerializer().Deserialize( row );
      }

      public static ElredorDataRow Serialize(ElredorMRUEntry entry)
      {
         return GetSerializer().Serialize( entry );
      }


      /// <summary>
      /// Each entry becomes one row, in list order. A null list throws at the foreach, while an
      /// empty one gives an empty table.
      /// </summary>
      public static ElredorDataTable SerializeList(List<ElredorMRUEntry> list)
      {
         ElredorDataTable table = new ElredorDataTable();
         ElredorDataRow row;
         foreach(  ElredorMRUEntry entry in list )
         {
            row = Serialize( entry );
            table.Rows.Add( row );
         }
         return table;
      }

      public static List<ElredorMRUEntry> DeserializeList(ElredorDataTable table)
      {
         List<ElredorMRUEntry> list = new List<ElredorMRUEntry>();
         ElredorMRUEntry entry;
         foreach( ElredorDataRow row in table.Rows )
         {
            entry = Deserialize( row );
            list.Add( entry );
         }
         return list;
      }

   }
}
