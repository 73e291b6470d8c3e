using System.Collections;
using System.Linq;
using Weltador.Application.Br.Core.Interfaces;
using System;

namespace Weltador.Application.Br.Core.DesignModel.DesignElements
{
   /// <summary>
   /// Handles the details drill down configuration. Each drilldown configuration is coupled
   /// with a cell in a specific sheet. The class is accessible from an Excelinterface sheet
   /// </summary>
   public class DrillDownDesignItems : IReportSerializeable
   {
      //Where Key is CellKey Value is DrillDownDesignItem
      private Hashtable drillDownConfiguration = new Hashtable();

      public DrillDownDesignItems()
      {

      }

      /// <summary>
      /// Adds a drilldown configuration.
      /// </summary>
      /// <param name="rowIndex">Sheet row number</param>
      /// <param name="colIndex">Sheet column number</param> 
      /// <param name="drillDownItemlist">The drilldown configuration</param>
      public void AddDrillDownDisplayItems(int rowIndex, int colIndex, DrillDownDesignItem drillDownItemlist)
      {
         // Keys carry no sheet name, so a lookup through these methods matches only entries whose
         // keys also have no sheet name.
         CellKey cellKey = new CellKey(rowIndex, colIndex);
         drillDownConfiguration[cellKey] = drillDownItemlist;
      }

      /// <summary>
      /// Gets a drilldown configuration.
      /// </summary>
      /// <param name="rowIndex">Sheet row number</param>
      /// <param name="colIndex">Sheet column number</param>
      /// <param name="create">Create if cell reference is not in the collection</param>
      /// <returns>The drilldown configuration</returns>
      public DrillDownDesignItem GetDrillDownDisplayItems(int rowIndex, int colIndex, bool create)
      {
         CellKey cellKey = new CellKey(rowIndex, colIndex);
         // With create set, a missing cell gets a new, disabled configuration.
         if (create)
         {
            if (drillDownConfiguration.Contains(cellKey))
            {
               return (DrillDownDesignItem)drillDownConfiguration[cellKey];
            }
            drillDownConfiguration.Add(cellKey, new DrillDownDesignItem());
            return (DrillDownDesignItem)drillDownConfiguration[cellKey];
         }
         else
         {
            if (drillDownConfiguration.Contains(cellKey))
            {
               return (DrillDownDesignItem)drillDownConfiguration[cellKey];
            }
            return null;
         }
      }

      public DrillDownDesignItems Clone()
      {
         DrillDownDesignItems clone = new DrillDownDesignItems();

         foreach (CellKey key in drillDownConfiguration.Keys)
         {
            DrillDownDesignItem designItem = new DrillDownDesignItem();

            designItem.DrillDownFromFactId = ((DrillDownDesignItem)drillDownConfiguration[key]).DrillDownFromFactId;
            designItem.Enabled = ((DrillDownDesignItem)drillDownConfiguration[key]).Enabled;

            // The item dictionary and its DetailDisplayItem objects are copied, so the clone's
            // items can change without changing the source.
            designItem.DrillDownItemList = ((DrillDownDesignItem)drillDownConfiguration[key]).DrillDownItemList
               .ToDictionary(pair => pair.Key, pair => pair.Value.Clone());

            clone.AddDrillDownDisplayItems(key.RowIndex, key.ColIndex, designItem);
         }

         return clone;
      }

      /// <summary>
      /// Gets a drill down configuration.
      /// </summary>
      /// <param name="key">Sheet cell reference</param>
      /// <param name="create">Create if cell reference is not in the collection</param>
      /// <returns>The drilldown configuration</returns>
      public DrillDownDesignItem GetDrillDownDisplayItems(CellKey key, bool create)
      {
         if (create)
         {
            if (drillDownConfiguration.Contains(key))
            {
               return (DrillDownDesignItem)drillDownConfiguration[key];
            }
            drillDownConfiguration.Add(key, new DrillDownDesignItem());
            return (DrillDownDesignItem)drillDownConfiguration[key];
         }
         else
         {
            if (drillDownConfiguration.Contains(key))
            {
               return (DrillDownDesignItem)drillDownConfiguration[key];
            }
            return null;
         }
      }

      /// <summary>
      /// Tests if an enabled drilldown configuration exists.
      /// </summary>
      /// <param name="key">Sheet cell reference</param>
      /// <returns>True if an enabled configuration exists</returns>
      public bool DrillDownDesignExists(CellKey key)
      {
         if (drillDownConfiguration.Contains(key) && ((DrillDownDesignItem)drillDownConfiguration[key]).Enabled)
         {
            return true;
         }
         return false;
      }

      /// <summary>
      /// Returns all the Drilldown configurations.
      /// </summary>
      /// <returns>Items</returns>
      public Hashtable DrillDownItems
      {
         get { return this.drillDownConfiguration; }
      }

      public void Exchange(IReportSerializer serializer)
      {
         int drillDownDesignSize = this.drillDownConfiguration.Count;
         serializer.Start("DrillDownConfigurations");
         // The stored count includes disabled entries although only enabled ones are written.
         drillDownDesignSize = serializer.Exchange("count", drillDownDesignSize);
         if (serializer.WriteMode)
         {
            // With a count above zero the wrapper element is written even when no entry is
            // enabled.
            if (drillDownDesignSize > 0)
            {
               serializer.Start("DrillDownConfiguration");
               foreach (CellKey key in drillDownConfiguration.Keys)
               {
                  DrillDownDesignItem drillDownItemNode = (DrillDownDesignItem)drillDownConfiguration[key];
                  if (drillDownItemNode.Enabled)
                  {
                     key.Exchange(serializer);
                     drillDownItemNode.Exchange(serializer);
                  }
               }
               serializer.End("DrillDownConfiguration");
            }
         }
         else
         {
            if (drillDownDesignSize > 0 && serializer.IsStartElement("DrillDownConfiguration"))
            {
               // An empty wrapper element has no entries to read.
               if (serializer.IsEmptyElement)
               {
                  serializer.Start("DrillDownConfiguration");
               }
               else
               {
                  serializer.Start("DrillDownConfiguration");
                  // Each entry is a cell key followed by its configuration, read until no further
                  // start element.
                  while (serializer.IsStartElement())
                  {
                     CellKey key = new CellKey();
                     key.Exchange(serializer);

                     DrillDownDesignItem designItem = new DrillDownDesignItem();
                     designItem.Exchange(serializer);

                     // Add throws if a cell appears twice in the file.
                     drillDownConfiguration.Add(key, designItem);
                  }
                  serializer.End("DrillDownConfiguration");
               }
            }
         }
         serializer.End("DrillDownConfigurations");
      }
   }
}
