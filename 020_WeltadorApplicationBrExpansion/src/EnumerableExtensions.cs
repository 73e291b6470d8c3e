/*
 * Splits a sequence lazily into consecutive lists of at most max items, with the last list
 * possibly shorter; for example, 7 items with max 3 give lists of 3, 3 and 1.
 */
using System.Collections.Generic;
using System.Linq;

namespace Weltador.Application.Br.Expansion
{
   public static class EnumerableExtensions
   {
      public static IEnumerable<List<T>> InSetsOf<T>(this IEnumerable<T> source, int max)
      {
         List<T> toReturn = new List<T>(max);
         foreach (var item in source)
         {
            toReturn.Add(item);
            if (toReturn.Count == max)
            {
               yield return toReturn;
               // A fresh list for each batch keeps lists already yielded from changing.
               toReturn = new List<T>(max);
            }
         }
         if (toReturn.Any())
         {
            yield return toReturn;
         }
      }
   }
}
