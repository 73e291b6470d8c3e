using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using LSInterfaces = Weltador.Elredor.Windows.Forms.Interfaces;
using Weltador.Elredor.Data;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Persisted through ISerializable, so the stored keys written in GetObjectData must match the
   /// names read back in the serialization constructor.
   /// </summary>
   [Serializable]
   public class ElredorClientSearch : ISerializable
   {
      /// <summary>
      /// Splits on an ampersand unless a backslash comes right before it, so an escaped "\&amp;"
      /// stays inside one pair. An ampersand at position zero has no preceding character and is
      /// never matched.
      /// </summary>
      private const string andSplitterPattern = @"(?<=[^\\])&";
      static Regex andSplitter = new Regex(andSplitterPattern);
      /// <summary>
      /// Splits on an equals sign unless it is escaped with a backslash, so a value may carry "\="
      /// through to the condition.
      /// </summary>
      private const string nameValueSplitterPattern = @"(?<=[^\\])=";
      static Regex nameValueSplitter = new Regex(nameValueSplitterPattern);
      private ElredorCondition condition;
      private string savedSearchName;
      private string searchMode;
      private string searchKeywords;
      private string searchKeywordColumnName;
      private List<string> groupingColumns;
      private Dictionary<string, string> summarizeActions;
      private List<ElredorSortingColumn> sortColumns;
      private string customWhereStatement;
      private string customOrderByStatement;
      private string customGroupByStatement;
      private bool caseSensitive;

      public ElredorClientSearch()
      {
      }

      /// <summary>
      /// Fields added to the format later are each read in their own try block, so older payloads
      /// without them still load with a default.
      /// </summary>
      protected ElredorClientSearch(SerializationInfo info, StreamingContext context)
      {
         if(info == null)
         {
            throw new ArgumentNullException("info");
         }

         ElredorDataRow row = new ElredorDataRow();
         // The condition travels as formatted condition-row text, not as a nested serialized
         // object.
         ElredorDataRow.LoadConditionRow(info.GetString("condition"), row);
         condition = row.GetCondition();

         searchKeywords = info.GetString("keywords");
         customWhereStatement = info.GetString("customwhere");
         try
         {
            searchKeywordColumnName = info.GetString("keywordColumnName");
         }
         catch (SerializationException e)
         {
            ElredorTrace.WriteLine("ClientSearch Serialization", e.Message);
            // Backwards compatibility: Keyword column name was added after the-
            // -Search Client persistence file format was defined,
            // which cause this exception for old files.  Just ignore if this
            // happens.
            searchKeywordColumnName = null;
         }

         try
         {
            savedSearchName = info.GetString("savedSearchName");
         }
         catch (SerializationException e)
         {
            ElredorTrace.WriteLine("ClientSearch Serialization", e.Message);
            // Backwards compatibility: Saved Search Name was added after the-
            // -Search Client persistence file format was defined,
            // which cause this exception for old files.  Just ignore if this
            // happens.
            savedSearchName = null;
         }

         try
         {
            searchMode = info.GetString("searchMode");
         }
         catch (SerializationException e)
         {
            ElredorTrace.WriteLine("ClientSearch Serialization", e.Message);
            // Backwards compatibility: Search Mode was added after the-
            // -Search Client persistence file format was defined,
            // which cause this exception for old files.  Just ignore if this
            // happens.
            searchMode = null;
         }

         try
         {
            // When the stored flag is missing, case sensitivity is worked out from the condition
            // instead of defaulting to false.
            this.CaseSensitive = info.GetBoolean("case");
         }
         catch (SerializationException e)
         {
            ElredorTrace.WriteLine("ClientSearch Serialization", e.Message);
            // Backwards compatibility: case sensitivity was added after the-
            // -Search Client persistence file format was defined,
            // which cause this exception for old files.  Just ignore if this
            // happens and determine case sensitivity based in condition.

            this.CaseSensitive = IsCaseSensitive(this.Condition);
         }

         // Grouping and sort columns are stored as one string joined by '^'. Empty segments are
         // skipped, so an empty list round-trips to an empty list.
         string columnSerialization = info.GetString("groupcolumns");
         if (!string.IsNullOrEmpty(columnSerialization))
         {
            foreach (string column in columnSerialization.Split(new char[] { '^' }))
            {
               if (!string.IsNullOrEmpty(column))
               {
                  this.GroupingColumns.Add(column);
               }
            }
         }
         columnSerialization = info.GetString("sortcolumns");
         if (!string.IsNullOrEmpty(columnSerialization))
         {
            foreach (string column in columnSerialization.Split(new char[] { '^' }))
            {
               if (!string.IsNullOrEmpty(column))
               {
                  this.SortColumns.Add(new ElredorSortingColumn(column));
               }
            }
         }
         //need try catch here since old saved searches may not have summarizeactions saved
         try
         {
            string summarizeList = info.GetString("summarizeactions");
            if (!string.IsNullOrEmpty(summarizeList))
            {
               foreach (string summarizeAction in summarizeList.Split(new char[] { '^' }))
               {
                  // Only the value part may hold a raw comma, because keys had their commas
                  // swapped for char 30 when written.
                  string[] kvp = summarizeAction.Split(new char[] { ',' });
                  // The dictionary key is the attribute name, which can contain comma characters
                  // will thus have to replace the comma with another character temporary
                  this.SummarizeActions.Add(kvp[0].Replace(Convert.ToChar(30), ','), kvp[1]);
               }
            }
         }
         catch (SerializationException)
         {
            ElredorTrace.WriteLine("ElredorClientSearch", "Failed to serialize SummarizeActions");
         }
         customOrderByStatement = info.GetString("customorderby");
         customGroupByStatement = info.GetString("customgroupby");
      }

      /// <summary>
      /// The ignore-case operators count as case-insensitive; every other simple operator counts as
      /// case-sensitive. A compound condition is decided by its left side when that is simple,
      /// otherwise by recursing into the right side.
      /// </summary>
      private bool IsCaseSensitive(ElredorCondition condition)
      {
         if (condition == null)
         {
            //if condition is empty as in Infobar search
            return true;
         }

         if (condition is ElredorSimpleCondition)
         {
            ElredorSimpleCondition simple = condition as ElredorSimpleCondition;
            if (simple.OperatorType == ElredorConditionOperatorType.EqualIgnoreCase
                || simple.OperatorType == ElredorConditionOperatorType.NotEqualIgnoreCase
                || simple.OperatorType == ElredorConditionOperatorType.LikeIgnoreCase
                || simple.OperatorType == ElredorConditionOperatorType.NotLikeIgnoreCase)
            {
               return false;
            }
            else
            {
               return true;
            }
         }
         else
         {
            if (condition.Left is ElredorSimpleCondition)
            {
               return IsCaseSensitive(condition.Left);
            }
            else
            {
               return IsCaseSensitive(condition.Right);
            }
         }

      }

      /// <summary>
      /// Runs GetObjectData through BinaryFormatter, so the bytes hold this type's key/value
      /// entries.
      /// </summary>
      private Byte[] GetSerializedByteStream()
      {
         MemoryStream stream = new MemoryStream();
         BinaryFormatter formatter = new BinaryFormatter();
         formatter.Serialize(stream, this);
         return stream.ToArray();
      }


      public bool CaseSensitive
      {
         get
         {
            return caseSensitive;
         }
         set
         {
            caseSensitive = value;
         }
      }

      /// <summary>
      /// Gets/Sets the condition of the search.
      /// </summary>
      public ElredorCondition Condition
      {
         get
         {
            return condition;
         }
         set
         {
            condition = value;
         }
      }


      /// <summary>
      /// Gets/Sets the search keywords that were typed in the keyword box.
      /// </summary>
      public string SearchKeywords
      {
         get
         {
            return searchKeywords;
         }
         set
         {
            searchKeywords = value;
         }
      }

      public string SavedSearchName
      {
         get
         {
            return savedSearchName;
         }
         set
         {
            savedSearchName = value;
         }
      }

      public string SearchMode
      {
         get
         {
            return searchMode;
         }
         set
         {
            searchMode = value;
         }
      }

      public string SearchKeywordColumnName
      {
         get
         {
            return searchKeywordColumnName;
         }
         set
         {
            searchKeywordColumnName = value;
         }
      }

      /// <summary>
      /// Created lazily and never replaced, so callers add to the returned list directly.
      /// </summary>
      public List<string> GroupingColumns
      {
         get
         {
            if(groupingColumns == null)
            {
               groupingColumns = new List<string>();
            }
            return groupingColumns;
         }
      }

      public Dictionary<string, string> SummarizeActions
      {
         get
         {
            if (summarizeActions == null)
            {
               summarizeActions = new Dictionary<string, string>();
            }
            return summarizeActions;
         }
      }

      public List<ElredorSortingColumn> SortColumns
      {
         get
         {
            if(sortColumns == null)
            {
               sortColumns = new List<ElredorSortingColumn>();
            }
            return sortColumns;
         }
      }

      public string CustomWhereStatement
      {
         get
         {
            return customWhereStatement;
         }
         set
         {
            customWhereStatement = value;
         }
      }

      public string CustomOrderByStatement
      {
         get
         {
            return customOrderByStatement;
         }
         set
         {
            customOrderByStatement = value;
         }
      }

      public string CustomGroupByStatement
      {
         get
         {
            return customGroupByStatement;
         }
         set
         {
            customGroupByStatement = value;
         }
      }

      /// <summary>
      /// Produces compressed output. DeserializeBase64 reads both this form and the uncompressed
      /// SerializeBase64 form.
      /// </summary>
      public string ZipAndSerializeBase64()
      {
         Byte[] compressed = ElredorCompressionUtil.Compress(GetSerializedByteStream());
         return Convert.ToBase64String(compressed);
      }

      public string SerializeBase64()
      {
         Byte[] serialized = GetSerializedByteStream();
         return Convert.ToBase64String(serialized, Base64FormattingOptions.None);
      }

      public static ElredorClientSearch DeserializeBase64(string s)
      {
         BinaryFormatter formatter = new BinaryFormatter();
         formatter.Binder = new ClientSearchBinder();
         MemoryStream stream;
         // Compressed data is tried first. InvalidDataException from decompression (IOException
         // under Mono) makes the code retry the same bytes as an uncompressed stream.
         try
         {
            stream = new MemoryStream(Convert.FromBase64String(s));
            return (ElredorClientSearch)formatter.Deserialize(new MemoryStream(ElredorCompressionUtil.Decompress(stream.ToArray())));
         }
         catch (Exception e) when (e is InvalidDataException || e is IOException)
         {
            return (ElredorClientSearch)formatter.Deserialize(new MemoryStream(Convert.FromBase64String(s)));
         }
         catch (FormatException)
         {
            // The old serialization format cannot be deserialized anymore, since
            // everything is saved to the database.
            int seperatorPos = s.IndexOf(':');
            // A non-numeric prefix before ':' makes Convert.ToInt32 throw FormatException from
            // inside this handler.
            if (seperatorPos > 0 && Convert.ToInt32(s.Substring(0, seperatorPos)) > 0)
            {
               ElredorTrace.WriteLine("ElredorClientSearch", "The DeserializeBase64 method failed due to trying deserialize an old serialization format");
               return null;
            }

            throw;
         }
      }

      /// <summary>
      /// Builds an AND chain of String Equal conditions from text such as "a=1&amp;b=2", which
      /// gives A = '1' AND B = '2'. Names are upper-cased; a pair with no '=' compares the name
      /// with an empty string.
      /// </summary>
      static public ElredorClientSearch FromExternalSearch(string externalSearch)
      {
         externalSearch = ElredorUrlParameter.UrlDecode(externalSearch);
         ElredorClientSearch result = new ElredorClientSearch();
         string[] s = andSplitter.Split(externalSearch);
         foreach (string nameValuePair in s)
         {
            string[] nameValue = nameValueSplitter.Split(nameValuePair);
            string defaultValue = "";
            string name = "";
            if (nameValue.Length > 0)
               name = nameValue[0];
            if (nameValue.Length > 1)
               defaultValue = nameValue[1];

            // An escaped ampersand becomes a single '&' in the value.
            defaultValue = defaultValue.Replace("\\&", "&");
            defaultValue = defaultValue.Replace("\\=", "=");
            name = name.ToUpperInvariant();
            if (result.Condition == null)
               result.Condition = new ElredorSimpleCondition(
                  new ElredorDataColumn(name, ElredorAttributeType.Text),
                  ElredorConditionOperatorType.Equal, defaultValue);
            else
               result.Condition = result.Condition
                  .And(new ElredorSimpleCondition(
                        new ElredorDataColumn(name, ElredorAttributeType.Text),
                        ElredorConditionOperatorType.Equal, defaultValue));
         }
         return result;
      }
      public void GetObjectData(SerializationInfo info, StreamingContext context)
      {
         if (info == null)
         {
            throw new ArgumentNullException("info");
         }
         ElredorDataRow row = new ElredorDataRow();
         row.SetCondition(condition);
         info.AddValue("condition", ElredorDataRow.FormatConditionRow(row));

         info.AddValue("keywords", searchKeywords);
         info.AddValue("keywordColumnName", searchKeywordColumnName);
         info.AddValue("savedSearchName", savedSearchName);
         info.AddValue("searchMode", searchMode);
         info.AddValue("case", this.CaseSensitive);
         info.AddValue("customwhere", customWhereStatement);
         info.AddValue("customorderby", customOrderByStatement);
         info.AddValue("customgroupby", customGroupByStatement);
         StringBuilder columnSerialization = new StringBuilder();
         foreach (string column in this.GroupingColumns)
         {
            if(columnSerialization.Length > 0)
            {
               columnSerialization.Append("^");
            }
            columnSerialization.Append(column);
         }
         info.AddValue("groupcolumns", columnSerialization.ToString());

         columnSerialization = new StringBuilder();
         foreach (ElredorSortingColumn column in this.SortColumns)
         {
            if (columnSerialization.Length > 0)
            {
               columnSerialization.Append("^");
            }
            columnSerialization.Append(column.ToString());
         }
         info.AddValue("sortcolumns", columnSerialization.ToString());

         columnSerialization = new StringBuilder();
         // Each entry is written as key,value and entries are joined by '^', so a '^' in a key or
         // value would break the parse back.
         foreach(KeyValuePair<string,string> summarizeOption in this.SummarizeActions)
         {
            if (columnSerialization.Length > 0)
            {
               columnSerialization.Append("^");
            }
            // The key value might contain a comma, which is the seperator key for the loop above when deserializing
            // temporary replace the comma with unicode character 30 wich is the closest equivalent to control character
            columnSerialization.Append(summarizeOption.Key.Replace(',', Convert.ToChar(30)));
            columnSerialization.Append(",");
            columnSerialization.Append(summarizeOption.Value);
         }
         info.AddValue("summarizeactions", columnSerialization.ToString());
      }

      /// <summary>
      /// Only allows the search type itself to be read from a serialized stream.
      /// </summary>
      private sealed class ClientSearchBinder : SerializationBinder
      {
         /// <summary>
         /// Any type name other than ElredorClientSearch in the stream makes deserialization fail.
         /// </summary>
         public override Type BindToType(string assemblyName, string typeName)
         {
            if (typeName == typeof(ElredorClientSearch).FullName)
            {
               return typeof(ElredorClientSearch);
            }
            throw new SerializationException("Unexpected type in serialized search: " + typeName);
         }
      }

   }
}
