/*
 * Ranks suggested values by how often and how recently they were used, so sorting a list puts the
 * preferred ones first. CompareTo holds all of the ordering, and Equals and the comparison
 * operators are defined through it. As a result, two suggestions are equal exactly when their
 * frequency and last-use time match. A suggestion also carries an id, display text and key values,
 * which take no part in comparing.
 */
using System;

namespace Weltador.Elredor.Windows.Forms.Interfaces
{
   [System.Serializable]
   public class ElredorMruSuggestion : IComparable
   {
      #region Fields
      private const int DAYS_BEFORE_ENTRY_IS_OLD = 60;       // 2 months

      private string id;
      private int frequency;
      private DateTime lastTimeUsed;
      private string text;
      private string[] keyValues;
      /// <summary>
      /// A suggestion counts as recent when its last use is later than the current time minus this
      /// span, so the ordering depends on the clock at the moment of comparison.
      /// </summary>
      private TimeSpan timeBeforeEntryIsOld = new TimeSpan( DAYS_BEFORE_ENTRY_IS_OLD, 0, 0, 0, 0 );

      #endregion

      #region Constructors
      public ElredorMruSuggestion(string id, int frequency, DateTime lastTimeUsed, string text, string[] keyValues)
      {
         this.id = id;
         this.frequency = frequency;
         this.lastTimeUsed = lastTimeUsed;
         this.text = text;
         this.keyValues = keyValues;
      }

      /// <summary>
      /// Leaves frequency at 0, last use at DateTime.MinValue and the key values null.
      /// </summary>
      public ElredorMruSuggestion()
      {
      }

      #endregion

      #region Properties

      public string Id
      {
         get
         {
            return id;
         }

         set
         {
            id = value;
         }
      }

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

      public string Text
      {
         get
         {
            return text;
         }

         set
         {
            text = value;
         }
      }

      #endregion

      #region Methods

      /// <summary>
      /// Returns the stored array itself, which is null when the suggestion was built without key
      /// values.
      /// </summary>
      public string[] GetKeyValues()
      {
         return keyValues;
      }

      #endregion

      #region Overrided Methods

      /// <summary>
      /// Returns -1 when this suggestion should sort first and 1 when the other should. With
      /// unequal frequencies, the more frequent one wins if it is recent; otherwise a recent less
      /// frequent one wins; if neither is recent, the more frequent one wins. Equal frequencies put
      /// the later use first, and the result is 0 only for identical times. For example, A with
      /// frequency 5, last used 90 days ago, against B with frequency 2, used yesterday: A is not
      /// recent and B is, so the result is 1 and B sorts first. Null or any non-suggestion throws
      /// ArgumentException.
      /// </summary>
      public int CompareTo(object obj)
      {
         ElredorMruSuggestion suggestion = obj as ElredorMruSuggestion;
         if( suggestion != null )
         {
            if( this.frequency > suggestion.Frequency )
            {
               if( (DateTime.Now).Subtract( this.timeBeforeEntryIsOld ) < this.lastTimeUsed )
               {
                  return -1;  // thid object first.[0]
               }
               else
               {
                  if( (DateTime.Now).Subtract( this.timeBeforeEntryIsOld ) < suggestion.LastTimeUsed )
                  {
                     return 1;  // other object first.
                  }
                  else
                  {
                     return -1;  // thid object first.[0]
                  }
               }
            }
            else if( this.frequency < suggestion.Frequency )
            {
               if( (DateTime.Now).Subtract( this.timeBeforeEntryIsOld ) < suggestion.LastTimeUsed )
               {
                  return 1; // other object first;
               }
               else
               {
                  if( (DateTime.Now).Subtract( this.timeBeforeEntryIsOld ) < this.lastTimeUsed )
                  {
                     return -1;  // thid object first.
                  }
                  else
                  {
                     return 1; // other object first;
                  }
               }

            }
            else
            {
               // equals in frequency
               if( this.lastTimeUsed > suggestion.lastTimeUsed )
               {
                  return -1;  // thid object first.[0]
               }
               else if( this.lastTimeUsed < suggestion.lastTimeUsed )
               {
                  return 1; // other object first;
               }
               else
               {
                  return 0;
               }
            }
         }
         else
         {
            throw new ArgumentException( "Argument is not a MruSuggestion" );
         }
      }

      /// <summary>
      /// Equal means same frequency and same last-use time; id, text and key values are not
      /// compared.
      /// </summary>
      public override bool Equals(object obj)
      {
         if( !(obj is ElredorMruSuggestion) )
            return false;

         return (this.CompareTo( obj ) == 0);
      }

      public override int GetHashCode()
      {
         return base.GetHashCode();
      }

      public static bool operator ==(ElredorMruSuggestion s1, ElredorMruSuggestion s2)
      {
         // A null suggestion equals only another null suggestion.
         if( object.ReferenceEquals( s1, null ) )
            return object.ReferenceEquals( s2, null );
         // A null s2 gives false here, since Equals rejects anything that is not a suggestion.
         return s1.Equals( s2 );
      }

      public static bool operator !=(ElredorMruSuggestion s1, ElredorMruSuggestion s2)
      {
         return !(s1 == s2);
      }

      /// <summary>
      /// A null s2 makes CompareTo throw ArgumentException, and a null s1 fails at the call itself.
      /// </summary>
      public static bool operator <(ElredorMruSuggestion s1, ElredorMruSuggestion s2)
      {
         return s1.CompareTo( s2 ) < 0;
      }

      public static bool operator >(ElredorMruSuggestion s1, ElredorMruSuggestion s2)
      {
         return s1.CompareTo( s2 ) > 0;
      }
      #endregion

   }
}
