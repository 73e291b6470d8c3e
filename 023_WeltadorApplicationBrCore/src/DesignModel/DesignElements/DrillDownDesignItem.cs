/*
 * Holds the drill-down setup of one cell: the fact id to drill from, an enabled flag, and the
 * detail items keyed by their ids. Clone copies every item. Exchange stores a count first, then
 * the enabled flag, then the fact id and the item list, and these last two only when the count is
 * above zero.
 */
using System.Collections.Generic;
using Weltador.Application.Br.Core.Interfaces;
using All = System.Linq.Enumerable;

namespace Weltador.Application.Br.Core.DesignModel.DesignElements
{
   //One for each cell
   public class DrillDownDesignItem : IReportSerializeable
   {
      private string drillDownFromFactId;

      private bool drillDownEnabled;

      /// <summary>
      /// Keys are meant to equal each item's Id, because both Clone and the read path of Exchange
      /// key entries by item.Id.
      /// </summary>
      private Dictionary<string, DetailDisplayItem> drillDownItemList = new Dictionary<string, DetailDisplayItem>();

      public DrillDownDesignItem()
      {
         this.drillDownEnabled = false;
      }

      /// <summary>
      /// Items are cloned one by one, so changing an item in the clone leaves the source untouched.
      /// </summary>
      public DrillDownDesignItem Clone()
      {
         DrillDownDesignItem clone = new DrillDownDesignItem();
         clone.drillDownFromFactId = this.drillDownFromFactId;
         clone.drillDownEnabled = this.drillDownEnabled;
         foreach (DetailDisplayItem item in this.drillDownItemList.Values)
         {
            clone.drillDownItemList.Add(item.Id, item.Clone());
         }
         return clone;
      }

      public string DrillDownFromFactId
      {
         get { return this.drillDownFromFactId; }
         set { this.drillDownFromFactId = value; }
      }

      public Dictionary<string, DetailDisplayItem> DrillDownItemList
      {
         get { return this.drillDownItemList; }
         set { this.drillDownItemList = value; }
      }

      public bool Enabled
      {
         get { return this.drillDownEnabled; }
         set { this.drillDownEnabled = value; }
      }

      public void Exchange(IReportSerializer serializer)
      {
         int drillDownSize = this.drillDownItemList.Count;
         serializer.Start("DrillDownDesignItem");
         // On write this records the current count. On read it returns the stored count, which
         // decides below whether a fact id and a list follow.
         drillDownSize = serializer.Exchange("Count", drillDownSize);
         // When reading, the enabled element is taken only if it is next in the stream. Otherwise
         // the flag keeps the false set by the constructor.
         if (serializer.WriteMode || (serializer.ReadMode && serializer.IsStartElement("enabled")))
         {
            drillDownEnabled = serializer.Exchange("enabled", drillDownEnabled);
         }
         List<DetailDisplayItem> items = new List<DetailDisplayItem>(drillDownItemList.Values);

         if (serializer.WriteMode)
         {
            // An empty item list writes neither the fact id nor the list, so on read the fact id
            // stays null for such a cell.
            if (drillDownSize > 0)
            {
               drillDownFromFactId = serializer.Exchange("drill_down_fact_id", drillDownFromFactId);
               items = serializer.Exchange("DrillDownFieldList", typeof(DetailDisplayItem), items);
            }
         }
         else
         {
            // Read items are added to the existing dictionary, so this path expects a fresh, empty
            // instance, because Dictionary.Add throws on an id that is already present.
            if (drillDownSize > 0)
            {
               drillDownFromFactId = serializer.Exchange("drill_down_fact_id", drillDownFromFactId);
               if (serializer.IsStartElement("DrillDownFieldList"))
               {
                  items = serializer.Exchange("DrillDownFieldList", typeof(DetailDisplayItem), items);
               }
               foreach (DetailDisplayItem item in items)
               {
                  drillDownItemList.Add(item.Id, item);
               }
            }
         }
         serializer.End("DrillDownDesignItem");
      }
   }
}
