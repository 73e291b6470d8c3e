/*
 * Groups the URL items of one report sheet by cell, using text keys built from R, the row, C and
 * the column. A cell's list takes an added item only if List.Contains does not already find it.
 * Lookups by row read only the column-zero cell, and Items flattens every cell's list into one new
 * list.
 */
using System;
using System.Collections.Generic;

namespace Weltador.Application.Br.Core.DesignModel.MetaDataModel
{
   /// <summary>
   /// Contains the URL items for a single Report Sheet
   /// </summary>
   public class UrlItems
   {
      private readonly Dictionary<String,List<UrlItem>> items = new Dictionary<String, List<UrlItem>>();

      public void AddItem(UrlItem item)
      {
         // For example, row 3, column 2 gives R3C2, and the C separator keeps row 1, column 11
         // (R1C11) apart from row 11, column 1 (R11C1).
         String rowKey = "R" + item.Row + "C" + item.Column;

         if (!items.ContainsKey(rowKey))
         {
            List<UrlItem> list = new List<UrlItem> { item };
            items.Add(rowKey, list);
         }
         else
         {
            List<UrlItem> list = items[rowKey];

            if (list != null)
            {
               if (!list.Contains(item))
               {
                  list.Add(item);
               }
            }
         }
      }

      /// <summary>
      /// Only items added with Column 0 are found. The stored list itself is returned, so changes
      /// made by the caller change this collection, and an unknown row gives null.
      /// </summary>
      public List<UrlItem> GetItems(int row)
      {
         String rowKey = "R" + row + "C0";
         if (items.ContainsKey(rowKey))
         {
            return items[rowKey];
         }

         return null;
      }

      public void Clear()
      {
         items.Clear();
      }

      /// <summary>
      /// Counts cells, not items: a cell holding three items counts once.
      /// </summary>
      public int GetCount()
      {
         return items.Count;
      }

      /// <summary>
      /// Returns all items as a list.
      /// </summary>
      /// <returns>The items.</returns>
      public List<UrlItem> Items()
      {
         List<UrlItem> returnItems = new List<UrlItem>();
         foreach (List<UrlItem> urlItems in items.Values)
         {
            foreach (UrlItem urlItem in urlItems)
            {
               returnItems.Add(urlItem);
            }
         }
         return returnItems;
      }
   }
}
