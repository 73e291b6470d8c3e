/*
 * Orders rows for client-side sorting as an IComparer over several columns. Columns are compared
 * in order, each by the custom comparer registered for it or else by CompareAttributeValues. The
 * first nonzero result is signed by that column's direction. Rows that tie on every column fall
 * back to their positions in a previously sorted list and finally to hash codes, so two distinct
 * objects never compare as equal.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Weltador.Elredor.Data
{
   public class ElredorClientSortEngine : IComparer
   {
      /// <summary>
      /// An earlier ordering used for ties, so rows that match on every column keep their former
      /// relative order.
      /// </summary>
      internal ICollection previousSortedList;
      private ElredorDataColumn[] sortProperties;
      private ElredorCompareHandler[] customComparers;
      /// <summary>
      /// 1 for ascending and -1 for any other direction; multiplying by it flips a column's result.
      /// </summary>
      private int[] sortDirectionMultipliers;

      public ElredorClientSortEngine(
         ElredorDataColumn[] sortProperties, 
         ListSortDirection[] sortDirections, 
         Hashtable customComparers,
         ICollection previousSortedList = null)
      {
         this.sortProperties = sortProperties;
         // The array is sized from sortDirections but indexed by column position in Compare, so
         // sortDirections needs at least as many entries as sortProperties.
         this.sortDirectionMultipliers = new int[sortDirections.Length];
         this.previousSortedList = previousSortedList;

         for (int i = 0; i < sortDirectionMultipliers.Length; i++)
         {
            sortDirectionMultipliers[i] = sortDirections[i] == ListSortDirection.Ascending ? 1 : -1;
         }

         BuildComparers(customComparers);
      }

      private void BuildComparers(Hashtable customComparers)
      {
         // customComparers must not be null. It is keyed by the column object, and a column with
         // no entry keeps a null slot, which means the default comparison.
         this.customComparers = new ElredorCompareHandler[sortProperties.Length];
         for (int i = 0; i < sortProperties.Length; i++)
         {
            if (customComparers.ContainsKey(sortProperties[i]))
               this.customComparers[i] = (ElredorCompareHandler)customComparers[sortProperties[i]];
         }
      }

      public int Compare(object x, object y)
      {
         if (x == y)
         {
           return 0;
         }

         for (int i = 0; i < sortProperties.Length; i++)
         {
            ElredorDataColumn dataColumn = sortProperties[i];
            int result;

            if (customComparers[i] == null)
            {
               result = CompareAttributeValues(dataColumn.GetValue(x), dataColumn.GetValue(y));
            }
            else
            {
               result = customComparers[i](dataColumn, dataColumn.GetValue(x), dataColumn.GetValue(y));
            }

            if (result != 0)
            {
               // Example: a descending column with values 3 and 5 gives -1, and -1 times -1 is 1,
               // so the row holding 5 sorts first.
               return (result * sortDirectionMultipliers[i]);
            }
         }

         if (previousSortedList != null && previousSortedList.Count > 0)
         {
            int result = CompareWithPreviousSortedList(previousSortedList, x, y);
            if (result != 0)
            {
              return result; 
            }
         }

         // Last resort after every column and the previous list tie. It returns only -1 or 1.
         return x.GetHashCode() <= y.GetHashCode() ? -1 : 1;
      }

      /// <summary>
      /// Finds both objects by reference in one pass and returns as soon as both have been seen. An
      /// object missing from the list keeps index -1 and so sorts before one that is present.
      /// Example: with a list a, b, c, comparing c with b gives 2 compared with 1, which is 1. When
      /// neither object is found the result is 0.
      /// </summary>
      public static int CompareWithPreviousSortedList(IEnumerable previousList, object x, object y)
      {
         int indexOfX = -1;
         int indexOfY = -1;

         int index = 0;
         IEnumerator enumerator = previousList.GetEnumerator();
         while (enumerator.MoveNext())
         {
            if (enumerator.Current == x)
            {
               indexOfX = index;

               if (indexOfX >= 0 && indexOfY >= 0)
               {
                  return indexOfX.CompareTo(indexOfY);
               }
            }
            else if (enumerator.Current == y)
            {
               indexOfY = index;

               if (indexOfX >= 0 && indexOfY >= 0)
               {
                  return indexOfX.CompareTo(indexOfY);
               }
            }
            index++;
         }

         if (indexOfX >= 0 || indexOfY >= 0)
         {
            return indexOfX.CompareTo(indexOfY);
         }

         return 0;
      }

      /// <summary>
      /// Values that are not IComparable, or whose text is empty, count as empty, and empty sorts
      /// after any non-empty value. Examples: (null, "b") gives 1, ("a", "") gives -1, two empties
      /// give 0, and two non-empty values use the left value's CompareTo.
      /// </summary>
      public static int CompareAttributeValues(Object x, Object y)
      {
         IComparable leftValue = x as IComparable;
         IComparable rightValue = y as IComparable;
         if (leftValue == null || String.IsNullOrEmpty(leftValue.ToString()))
         {
            if (rightValue != null && !string.IsNullOrEmpty(rightValue.ToString()))
               return 1;
            return 0;
         }

         if (rightValue != null && !string.IsNullOrEmpty(rightValue.ToString()))
            return leftValue.CompareTo(rightValue);
         return -1;
      }
   }
}
