using System.Windows.Forms;

using Weltador.Elredor;
using Weltador.Elredor.Data;

using SD = System.Data;


namespace Weltador.Elredor.Windows.Forms
{
   // This STRUCT is used to add a history of all the texts used in the TextBox
   // This provides the ability to act as a CodeCompletion
   public struct StructKeyWord
   {
      private double count;
      private string keyWord;

      /// <summary>
      /// frequency is stored as a double.
      /// </summary>
      public StructKeyWord(string word, int frequency)
      {
         keyWord = word;
         count = frequency;
      }

      public double Count
      {
         get
         {
            return count;
         }
         set
         {
            count = value;
         }
      }

      public string KeyWord
      {
         get
         {
            return keyWord;
         }
         set
         {
            keyWord = value;
         }
      }

      public override bool Equals(object obj)
      {
         return obj is StructKeyWord && this == (StructKeyWord)obj;
      }

      public override int GetHashCode()
      {
         return count.GetHashCode() ^ keyWord.GetHashCode();
      }

      /// <summary>
      /// Two entries are equal only when both the word and the count match, so the same word with
      /// different counts is not equal. GetHashCode combines the same two fields so that it agrees
      /// with this.
      /// </summary>
      public static bool operator ==( StructKeyWord x, StructKeyWord y )
      {
         return x.KeyWord == y.keyWord && x.Count == y.Count;
      }

      public static bool operator !=( StructKeyWord x, StructKeyWord y )
      {
         return !( x == y );
      }
   }
}
