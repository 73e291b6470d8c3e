/*
 * Keeps a usage history of entered values for one ElredorMRUEntry and turns it into ranked
 * suggestions. Every add, removal and clear works directly on the entry's Values list, so the
 * changes land in the entry that ElredorMRUEntry can serialize. Plain text is stored as given. A
 * reference row is packed into one string of three '|'-separated sections (search values, display
 * text, key values) and then stored through the same text path. On each request, suggestions are
 * rebuilt into one shared list and ordered by ElredorMruSuggestion.CompareTo.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Text;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms.Interfaces
{
   /// <summary>
   /// Per-entry history of entered values, kept in the ElredorMRUEntry value list and ranked by
   /// ElredorMruSuggestion ordering.
   /// </summary>
   internal class MostRecentlyUsed : IElredorUserProfileMru
   {
      #region Const
      /// <summary>
      /// Trimming starts only when more than this many values exist, so up to 101 can be stored.
      /// Adding to 101 values first drops 25, leaving 76, then appends the new one for 77.
      /// </summary>
      private const int MAX_NO_ENTRIES = 100;
      private const int NO_ENTRIES_TO_REMOVE_WHEN_HIT_MAXIMUM = 25;
      /// <summary>
      /// Caps reference suggestions only; text suggestions are returned without a limit.
      /// </summary>
      private const int MAX_NO_ENTRIES_TO_SHOW = 7;
      /// <summary>
      /// Separates the values inside one section of a stored reference string, as in the search
      /// section "Smith;42".
      /// </summary>
      private const string DELIMITER = ";";
      /// <summary>
      /// Separates the three sections of a stored reference string.
      /// </summary>
      private const string PRESENTATION_DELIMITER = "|";

      #endregion

      #region Fields

      /// <summary>
      /// Cleared and refilled by every suggestion request. This same instance is what callers
      /// receive.
      /// </summary>
      private List<ElredorMruSuggestion> mruList = null;
      /// <summary>
      /// When built from an entry, this is the same list object as the entry's Values, so changes
      /// here change the entry.
      /// </summary>
      private List<ElredorMRUEntryValue> interactionEntryValues = null;
      private ElredorMRUEntry interactionEntry = null;

      #endregion

      #region Constructors

      /// <summary>
      /// Leaves interactionEntryValues null. InteractionEntryValues must be set before calling any
      /// method that walks the values.
      /// </summary>
      internal MostRecentlyUsed()
      {
         mruList = new List<ElredorMruSuggestion>();
      }

      internal MostRecentlyUsed( ElredorMRUEntry interactionEntry )
      {
         mruList = new List<ElredorMruSuggestion>();
         this.interactionEntry = interactionEntry;
         interactionEntryValues = interactionEntry.Values;
      }

      #endregion

      #region Properties

      internal List<ElredorMRUEntryValue> InteractionEntryValues
      {
         get
         {
            return interactionEntryValues;
         }

         set
         {
            interactionEntryValues = value;
         }
      }

      internal ElredorMRUEntry InteractionEntry
      {
         get
         {
            return interactionEntry;
         }

         set
         {
            interactionEntry = value;
         }
      }

      #endregion

      #region Private Methods
      /// <summary>
      /// Returns the index of the first value equal to text ignoring case, or -1. So "ABC" finds a
      /// stored "abc", and Add then keeps the original spelling.
      /// </summary>
      private int FindEntryValue(string text)
      {
         int number_ = 0;

         foreach( ElredorMRUEntryValue u in interactionEntryValues )
         {
            if( string.Compare( u.EntryValue, text, true ) == 0 )
            {
               return number_;
            }
            number_++;
         }
         return -1;
      }

      /// <summary>
      /// Removes only the first value with this id and returns at once. Continuing a foreach over a
      /// list that was just changed would throw.
      /// </summary>
      private void RemoveEntryValue(string entryValueId)
      {
         foreach( ElredorMRUEntryValue u in interactionEntryValues )
         {
            if( u.EntryValueId == entryValueId )
            {
               interactionEntryValues.Remove( u );
               return;
            }
         }
      }

      private int Count()
      {
         return interactionEntryValues.Count;
      }

      /// <summary>
      /// Wraps each stored value in a suggestion holding only id, frequency and last use, which is
      /// all CompareTo needs.
      /// </summary>
      private ArrayList GetArrayList()
      {
         ArrayList tempList = new ArrayList();

         foreach( ElredorMRUEntryValue u in interactionEntryValues )
         {
            tempList.Add( new ElredorMruSuggestion( u.EntryValueId, u.Frequency, u.LastTimeUsed, null, null ) );
         }
         return tempList;
      }

      /// <summary>
      /// Drops the 25 lowest-ranked values. After the sort the best come first, so the loop
      /// removes, by id, the entries at indexes Count-1 down to Count-25. It is only reached with
      /// more than 100 values, so those indexes exist.
      /// </summary>
      private void RemoveEntries()
      {
         ArrayList tempList = GetArrayList();
         tempList.Sort();
         for( int i = 0; i < NO_ENTRIES_TO_REMOVE_WHEN_HIT_MAXIMUM; i++ )
         {
            RemoveEntryValue( ((ElredorMruSuggestion)tempList[tempList.Count - (i + 1)]).Id );
         }
      }

      /// <summary>
      /// Example: stored "Smith;42|John Smith|42" and enteredText "sm". The search section splits
      /// into "Smith" and "42"; "Smith" starts with "sm" ignoring case, so formattedText becomes
      /// "John Smith" and keyValues becomes ["42"]. An empty enteredText matches any search value.
      /// The string needs at least three sections or the indexing throws.
      /// </summary>
      private void FindMatch(string enteredText, string text, out string[] keyValues, out string formattedText)
      {
         // The caller reuses these variables across values and tests formattedText for null, so
         // both are reset before searching.
         formattedText = null;
         keyValues = null;

         string[] components = text.Split( PRESENTATION_DELIMITER.ToCharArray() );
         string[] parameters = components[0].Split( DELIMITER.ToCharArray() );

         foreach( string parameter in parameters )
         {
            if( parameter.Length >= enteredText.Length && string.Compare( parameter.Substring( 0, enteredText.Length ), enteredText, true ) == 0 )
            {
               formattedText = components[1];
               keyValues = components[2].Split( DELIMITER.ToCharArray() );
               break;
            }
         }
      }

      /// <summary>
      /// Treats null, DBNull and the empty string alike as no value.
      /// </summary>
      private bool IsNullValue(object value)
      {
         return ((value == null) || value.Equals( System.DBNull.Value ) || value.Equals( "" ));
      }

      /// <summary>
      /// In reference mode, only values that FindMatch accepts are added, with their display text
      /// and key values. In text mode, every stored value is added as its own text, without looking
      /// at enteredText.
      /// </summary>
      private List<ElredorMruSuggestion> GetSuggestions(string enteredText, bool reference)
      {
         mruList.Clear();
         string formattedText = null;
         string[] keyValues = null;
         foreach( ElredorMRUEntryValue u in interactionEntryValues )
         {
            if( reference )
            {
               FindMatch( enteredText, u.EntryValue, out keyValues, out formattedText );
               if( formattedText != null )
               {
                  mruList.Add( new ElredorMruSuggestion( u.EntryValueId, u.Frequency, u.LastTimeUsed, formattedText, keyValues ) );
               }
            }
            else
            {
               formattedText = u.EntryValue;
               mruList.Add( new ElredorMruSuggestion( u.EntryValueId, u.Frequency, u.LastTimeUsed, formattedText, null ) );
            }
         }
         // Sort after frequency, and time used
         // The entries are sorted so that the most frequent used will comes first
         // If the frequency is the same then the one that last has been used will come first
         mruList.Sort();

         // Take out MAX_NO_ENTRIES_TO_SHOW, if needed
         if( reference && mruList.Count > MAX_NO_ENTRIES_TO_SHOW )
         {
            // Keeps the seven best entries. With 10 matches, RemoveRange(7, 3) drops indexes 7 to
            // 9.
            int count = this.mruList.Count;
            mruList.RemoveRange( MAX_NO_ENTRIES_TO_SHOW, count - MAX_NO_ENTRIES_TO_SHOW );
         }
         return mruList;
      }

      /// <summary>
      /// Removes only the first match, then returns, because the enumerator fails after a change.
      /// Reference mode compares the display section exactly, including case; text mode compares
      /// the whole stored value exactly, unlike the case-insensitive lookup in FindEntryValue.
      /// </summary>
      private void Remove(string text, bool reference)
      {
         foreach( ElredorMRUEntryValue u in interactionEntryValues )
         {
            if( reference )
            {
               string searchString = u.EntryValue;
               string[] components = searchString.Split( PRESENTATION_DELIMITER.ToCharArray() );
               if( components[1] == text )
               {
                  interactionEntryValues.Remove( u ); ;
                  return;
               }
            }
            else
            {
               if( u.EntryValue == text )
               {
                  interactionEntryValues.Remove( u );
                  return;
               }
            }
         }
      }

      /// <summary>
      /// Returns the primary key values as strings. Without primary key columns it returns the
      /// first column's value, or "" when that is empty, so the result always holds at least one
      /// string.
      /// </summary>
      private StringCollection GetPrimaryKeyValues(ElredorDataRow row)
      {
         StringCollection primaryKeyValues = new StringCollection();

         foreach( ElredorDataColumn c in row.Columns.PrimaryKey )
         {
            primaryKeyValues.Add( c.GetValue( row ).ToString() );
         }

         if( primaryKeyValues.Count == 0 )
         {
            if( !IsNullValue( row.Columns[0].GetValue( row ) ) )
            {
               primaryKeyValues.Add( row.Columns[0].GetValue( row ).ToString() );
            }
            else
               primaryKeyValues.Add( "" );
         }

         return primaryKeyValues;
      }

      /// <summary>
      /// Without a format, the search columns are the primary key columns, falling back to the
      /// first column. With a format, each name between "&lt;%" and "%&gt;" is collected, so
      /// "&lt;%NAME%&gt; (&lt;%ID%&gt;)" yields NAME and ID. Text outside the markers is ignored,
      /// and a name still open at the end is dropped.
      /// </summary>
      private StringCollection GetSearchColumns(ElredorDataRow row, string format)
      {
         StringCollection searchColumns = new StringCollection();

         if( ElredorString.IsEmpty( format ) )
         {
            foreach( ElredorDataColumn c in row.Columns.PrimaryKey )
            {
               searchColumns.Add( c.Name );
            }
            if( searchColumns.Count == 0 )
            {
               searchColumns.Add( row.Columns[0].Name );
            }
         }
         else
         {
            StringBuilder sb = new StringBuilder();
            bool insideCall = false;
            for( int i = 0; i < format.Length; i++ )
            {
               if( insideCall )
               {
                  if( format[i] == '%' && format.Length > i + 1 && format[i + 1] == '>' )
                  {
                     i++;
                     insideCall = false;
                     searchColumns.Add( sb.ToString() );
                     sb = new StringBuilder();
                  }
                  else
                  {
                     sb.Append( format[i] );
                  }
               }
               else
               {
                  if( format[i] == '<' && format.Length > i + 1 && format[i + 1] == '%' )
                  {
                     i++;
                     insideCall = true;
                  }
               }
            }
         }

         return searchColumns;
      }

      #endregion

      #region Methods

      /// <summary>
      /// Add a string to the current MRU.
      /// </summary>
      /// <param name="text"> The string to add.</param>
      public bool Add(string text)
      {
         ElredorMRUEntryValue entryValue;
         bool isNew = false;

         // A known value, matched ignoring case, gets its frequency raised by one and a fresh
         // time. A new value starts at frequency 1 with a new Guid id. Returns true only for a new
         // value.
         int index = FindEntryValue( text );
         if( index == -1 )
         {
            entryValue = new ElredorMRUEntryValue();
            entryValue.EntryValueId = Guid.NewGuid().ToString();
            entryValue.EntryValue = text;
            entryValue.LastTimeUsed = DateTime.Now;
            entryValue.Frequency = 1;
            // Trimming before the append means the new value is never one of those removed.
            if( Count() > MAX_NO_ENTRIES )
            {
               RemoveEntries();
            }
            interactionEntryValues.Add( entryValue );
            isNew = true;
         }
         else
         {
            entryValue = interactionEntryValues[index];
            entryValue.Frequency = (entryValue.Frequency) + 1;
            entryValue.LastTimeUsed = DateTime.Now;
         }

         return isNew;
      }

      /// <summary>
      /// Add a reference item to the current MRU.
      /// </summary>
      /// <param name="row">row</param>
      /// <param name="searchString">searchString</param>
      /// <param name="formattedText">formattedText</param>
      public void Add(ElredorDataRow row, string searchString, string formattedText)
      {
         // Builds one stored string. With searchString "<%NAME%>", NAME "Smith", primary key ID 42
         // and formattedText "Smith, John", it stores "Smith|Smith, John|42". A repeat selection
         // produces the same string, so Add(string) raises its frequency.
         StringBuilder text = new StringBuilder();

         StringCollection searchColumns = GetSearchColumns( row, searchString );
         if( searchColumns.Count > 0 )
         {
            foreach( string s in searchColumns )
            {
               ElredorDataColumn col = row.Columns[s];
               if( col == null )
               {
                  // A format naming a column the row lacks aborts the add with this exception.
                  throw new ElredorSystemException( "Internal error in current Form. Please contact your Support Manager. Specified search string is not valid. Attribute " + s + " does not exist." );
               }
               // Empty column values are skipped entirely, so they leave no empty slot between
               // delimiters.
               if( !IsNullValue( col.GetValue( row ) ) )
               {
                  if( text.Length == 0 )
                  {
                     text.Append( col.GetValue( row ).ToString() );
                  }
                  else
                  {
                     text.Append( DELIMITER );
                     text.Append( col.GetValue( row ).ToString() );
                  }
               }
            }
            // Without display text nothing is stored.
            if( !ElredorString.IsEmpty( formattedText ) )
            {
               text.Append( PRESENTATION_DELIMITER );
               text.Append( formattedText );
               StringCollection primaryKeyValues = GetPrimaryKeyValues( row ); ;
               // GetPrimaryKeyValues always returns at least one string, so this branch is always
               // taken.
               if( primaryKeyValues.Count > 0 )
               {
                  StringBuilder key = new StringBuilder();
                  foreach( string s in primaryKeyValues )
                  {
                     if( key.Length == 0 )
                     {
                        key.Append( s );
                     }
                     else
                     {
                        key.Append( DELIMITER );
                        key.Append( s );
                     }
                  }
                  text.Append( PRESENTATION_DELIMITER );
                  text.Append( key.ToString() );
                  Add( text.ToString() );
               }
            }
         }
      }

      /// <summary>
      /// Remove and clear the MRU.
      /// </summary>
      public void Clear()
      {
         // Clearing the shared list also empties the entry's Values.
         mruList.Clear();
         InteractionEntryValues.Clear();
      }

      public void RemoveTextSuggestion(string text)
      {
         Remove( text, false );
      }

      public void RemoveReferenceSuggestion(string text)
      {
         Remove( text, true );
      }

      /// <summary>
      /// Generate an arraylist containing all suggestions after the enetered string.
      /// </summary>
      /// <param name="enteredText">text entered</param>
      /// <returns>ArrayList containing all suggestions</returns>
      public ArrayList GetTextSuggestions(string enteredText)
      {
         ArrayList sugg = new ArrayList();
         // In text mode each suggestion's Text is the stored value, so this yields the stored
         // texts in ranked order.
         List<ElredorMruSuggestion> tmpSugg = GetSuggestions( enteredText, false );
         foreach( ElredorMruSuggestion eSugg in tmpSugg )
         {
            sugg.Add( eSugg.Text );
         }
         return sugg;
      }

      /// <summary>
      /// Generate an arraylist containing all suggestions after the enetered string.
      /// </summary>
      /// <param name="enteredText">text entered</param>
      /// <returns>ArrayList containing all suggestions</returns>
      public List<ElredorMruSuggestion> GetReferenceSuggestions(string enteredText)
      {
         // The result is the shared mruList, so the next suggestion request clears and refills it.
         return GetSuggestions( enteredText, true );
      }

      #endregion

   }

}
