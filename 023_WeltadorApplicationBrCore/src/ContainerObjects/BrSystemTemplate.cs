/*
 * Keeps report metadata (fact maps, metadata items, data sources, simple functions and access
 * flags) in one object per thread. Instance returns the calling thread's object and builds a new
 * empty one after ReleaseMemory. Fact maps enter through AddFactMap and are copied into
 * UsedFactMaps on demand, with unknown ids loaded through the configuration factory.
 * SetParentDataSource then attaches fact maps to their data sources. The lookup helpers scan
 * DataItems for dimension items by connected structure item, parent, code key or structure type.
 */
using System;
using System.Collections.Generic;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Enumerations;
using System.Threading;
using Weltador.Application.Br.Core.Factory;
using System.Globalization;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Dsod;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.ExcelInterface;

namespace Weltador.Application.Br.Core.ContainerObjects
{
   public class BrSystemTemplate
   {
      /// <summary>
      /// Column limit, used together with maxRows and exposed again through the MaxColumns and
      /// MaxRows instance properties.
      /// </summary>
      public const int maxColumns = 16384;
      public const int maxRows = 1048576;    //according to excel limit

      private static readonly ThreadLocal<BrSystemTemplate> Lazy = new ThreadLocal<BrSystemTemplate>(() => new BrSystemTemplate());

      // Static Implementation ------------------------------------------
      public static BrSystemTemplate Instance
      {
         get
         {
            // After ReleaseMemory sets Value to null, ThreadLocal counts the value as created and
            // will not run its factory again for this thread. This check rebuilds the object
            // instead.
            if (Lazy.Value == null)
            {
               Lazy.Value = new BrSystemTemplate();
            }
            return Lazy.Value;
         }
      }

      //---------The application instance Which is the part of the template

      public IExcelApplication ExcelApplication
      {
         get
         {
            // Nothing is cached here. Each read asks the context's Excel factory for the
            // application.
            return ((IExcelFactory)BrExecutionContext.GetFactory(typeof(IExcelFactory))).GetExcelApplication();
         }
      }

      public string Command { get; set; }

      public ReportMode Mode { get; set; }

      public bool AccessAnalyzeResult { get; set; }

      public bool AccessDesignReport { get; set; }

      public bool AccessWriteBack { get; set; }

      public bool AccessPublish { get; set; }

      public bool AccessUnpublish { get; set; }
      
      public String BaVersion { get; set; }

      public bool RemoveBaConnection { get; set; }

      public bool ShowDsrd { get; set; }

      public bool ShowDataSet { get; set; }

      /// <summary>
      /// Captured when the object is built, meaning on a thread's first Instance read or after
      /// ReleaseMemory, from that thread's current culture.
      /// </summary>
      public string PreviousListSeparator { get; set; } = CultureInfo.CurrentCulture.TextInfo.ListSeparator;

      public bool EnableDebugConsole { get; set; } = true;

      //-----All Dimensions,Facts,SourceTypes-------------------------------------------

      public Dictionary<string, FactMap> FactMaps { get; set; } = new Dictionary<string, FactMap>();

      public Dictionary<string, FactMap> UsedFactMaps { get; set; } = new Dictionary<string, FactMap>();

      public Dictionary<string, MetaDataItem> DataItems { get; set; } = new Dictionary<string, MetaDataItem>();

      //-----------All Data sources of the template------------------------------------------------

      public List<DataSource> DataSources { get; set; } = new List<DataSource>();

      public Dictionary<long, DataSource> AllFactNames { get; set; } = new Dictionary<long, DataSource>();

      public bool AskForCache = true;

      public Dictionary<string, string> UsedSourceTypes { get; set; } = new Dictionary<string, string>();

      public int MaxColumns
      {
         get
         {
            return maxColumns;
         }
      }

      public int MaxRows
      {
         get
         {
            return maxRows;
         }
      }

      public List<FunctionParameter> AllSimpleFunctions { get; set; } = new List<FunctionParameter>();

      public List<String> UnusedFactMaps { get; set; } = new List<string>();

      /// <summary>
      /// Drops only the calling thread's object; other threads keep theirs. The next Instance read
      /// on this thread builds a new, empty template.
      /// </summary>
      public void ReleaseMemory()
      {
         Lazy.Value = null;
      }

      public BrSystemTemplate()
      {
      }

      /// <summary>
      /// Adds each Id once. A new item is also recorded by id and name in the design report book's
      /// ItemsLoadedPerBook, while a known id returns before either step.
      /// </summary>
      public void AddMetaDataItem(MetaDataItem item)
      {
         if (DataItems.ContainsKey(item.Id))
         {
            return;
         }
         DataItems.Add(item.Id, item);
         BrDesignTemplate.Instance.ReportBook.ItemsLoadedPerBook.Add(item.Id, item.ItemName);
      }

      /// <summary>
      /// Returns null for a null, empty or unknown id instead of throwing.
      /// </summary>
      public MetaDataItem GetMetaDataItem(string id)
      {
         if (String.IsNullOrEmpty(id) || (!DataItems.ContainsKey(id)))
         {
            return null;
         }
         return DataItems[id];
      }

      /// <summary>
      /// Linear scan that returns the first function with a matching FunctionId, or null if none
      /// matches.
      /// </summary>
      public FunctionParameter GetParameterFunctionById(string functionId)
      {
         FunctionParameter returnValue = null;
         foreach (FunctionParameter function in AllSimpleFunctions)
         {
            if (function.FunctionId == functionId)
            {
               returnValue = function;
               break;
            }
         }
         return returnValue;
      }

      /// <summary>
      /// Returns the first DimensionItem whose ConnectedStructureItem equals the argument, in
      /// DataItems enumeration order, or null if none matches.
      /// </summary>
      public MetaDataItem GetActualDimensionItem(string connectedStructureItem)
      {
         foreach (var item in DataItems.Values)
         {
            if (item is DimensionItem dimItem && dimItem.ConnectedStructureItem == connectedStructureItem)
            {
               return dimItem;
            }
         }
         return null;
      }
      /// <summary>
      /// Looks for the code-key dimension item whose parent has the given id. An item without a
      /// parent is compared as "", so an empty dimensionId matches code-key items that have no
      /// parent.
      /// </summary>
      public MetaDataItem GetDimensionCodeKeyItem(string dimensionId)
      {
         foreach (MetaDataItem metaDataItem in DataItems.Values)
         {
            if (metaDataItem is DimensionItem)
            {
               string parentId = "";
               if (((DimensionItem)metaDataItem).Parent != null)
               {
                  parentId = ((DimensionItem)metaDataItem).Parent.Id;
               }
               if ((parentId == dimensionId) && (((DimensionItem)metaDataItem).CodeKey == true))
               {
                  return metaDataItem;
               }
            }
         }
         return null;
      }

      /// <summary>
      /// Adds each id once. The entry comes from FactMaps if present; otherwise it is loaded
      /// through the configuration factory. A loaded map goes only into UsedFactMaps, so GetFactMap
      /// for that id still returns null afterwards.
      /// </summary>
      public void AddUsedFactMap(string factMapId)
      {
         if (UsedFactMaps.ContainsKey(factMapId))
         {
            return;
         }
         if (FactMaps.ContainsKey(factMapId))
         {
            UsedFactMaps.Add(factMapId, FactMaps[factMapId]);
         }
         else
         {
            FactMap factMap = ((IBrSystemConfigurationFactory)BrExecutionContext.GetFactory(typeof(IBrSystemConfigurationFactory))).LoadFactMap(factMapId);
            UsedFactMaps.Add(factMapId, factMap);
         }
      }
      /// <summary>
      /// The first map added for an Id is kept, and later maps with the same Id are ignored.
      /// </summary>
      public void AddFactMap(FactMap factMap)
      {
         if (FactMaps.ContainsKey(factMap.Id))
         {
            return;
         }
         FactMaps.Add(factMap.Id, factMap);
      }
      /// <summary>
      /// Works like GetDimensionCodeKeyItem but matches StructureItemType instead of CodeKey. Items
      /// without a parent again compare as "".
      /// </summary>
      public MetaDataItem GetStructureTypeItem(string dimensionId, StructureItemType itemType)
      {
         foreach (MetaDataItem metaDataItem in DataItems.Values)
         {
            if (metaDataItem is DimensionItem)
            {
               string parentId = "";
               if (((DimensionItem)metaDataItem).Parent != null)
               {
                  parentId = ((DimensionItem)metaDataItem).Parent.Id;
               }
               if ((parentId == dimensionId) && (((DimensionItem)metaDataItem).StructureItemType == itemType))
               {
                  return metaDataItem;
               }
            }
         }
         return null;
      }

      /// <summary>
      /// Only UsedFactMaps is emptied; FactMaps keeps its entries, so AddUsedFactMap can fill it
      /// again from them.
      /// </summary>
      public void ClearUsedFactMaps()
      {
         UsedFactMaps.Clear();
      }

      /// <summary>
      /// Returns null for an unknown id. A null id makes ContainsKey throw ArgumentNullException.
      /// </summary>
      public FactMap GetFactMap(String id)
      {
         if (FactMaps.ContainsKey(id))
         {
            return FactMaps[id];
         }
         return null;
      }

      /// <summary>
      /// For each data source in AllFactNames that has a Parent and whose non-empty FactId names a
      /// fact map in FactMaps, adds that map to the data source. A LoadException is reported
      /// through ErrorManager and the loop continues with the next data source; other exceptions
      /// propagate.
      /// </summary>
      public void SetParentDataSource()
      {
         foreach (DataSource datasource in AllFactNames.Values)
         {
            try
            {
               if (datasource.FactId != null && datasource.FactId.Length > 0 && FactMaps.ContainsKey(datasource.FactId))
               {
                  FactMap factMap = FactMaps[datasource.FactId];
                  if (datasource.Parent != null && factMap != null)
                  {
                     datasource.Add(factMap);
                  }
               }
            }
            catch (LoadException exception)
            {
               ErrorManager.Report(exception);
            }
         }
      }

      /// <summary>
      /// Empties FactMaps and DataItems only. UsedFactMaps, DataSources, AllFactNames and
      /// AllSimpleFunctions keep their contents.
      /// </summary>
      public void Clear()
      {
         FactMaps.Clear();
         DataItems.Clear();
      }

      /// <summary>
      /// Returns true if item is a direct child of parent or of any of parent's ParentDimensions,
      /// or, when parent is a fact map, if its data source holds the item. A parent that is neither
      /// a Dimension nor a FactMap makes the cast throw InvalidCastException.
      /// </summary>
      public bool RelatedDimensions(DesignModel.MetaDataModel.MetaDataItem parent, DesignModel.MetaDataModel.MetaDataItem item)
      {

         if (parent.HasChild(item.Id))
         {
            return true;
         }
         List<DesignModel.MetaDataModel.Dimension> parentDimensions;
         if (parent is Dimension parentDimension)
         {
            parentDimensions = parentDimension.ParentDimensions;
         }
         else
         {
            parentDimensions = ((DesignModel.MetaDataModel.FactMap)parent).ParentDimensions;
         }
         foreach (DesignModel.MetaDataModel.Dimension parentDim in parentDimensions)
         {
            if (parentDim.HasChild(item.Id))
               return true;
         }
         if (parent is DesignModel.MetaDataModel.FactMap parentFactMap && parentFactMap.DataSource.GetDataItem(item.Id)!= null)
         {
            return true;
         }
         return false;
      }

      /// <summary>
      /// An item with no children returns an empty list before the type check. Otherwise a
      /// Dimension or FactMap returns its own GetParentDimensions, and any other type throws
      /// ReportException.
      /// </summary>
      public List<DesignModel.MetaDataModel.Dimension> GetParentDimension(DesignModel.MetaDataModel.MetaDataItem item)
      {
         List<DesignModel.MetaDataModel.Dimension> returnValue = new List<DesignModel.MetaDataModel.Dimension>();
         if (item.Children.Count == 0)
         {
            return returnValue;
         }

         if (item is DesignModel.MetaDataModel.FactMap || item is DesignModel.MetaDataModel.Dimension)
         {
            if (item is DesignModel.MetaDataModel.Dimension dimension)
            {
               return dimension.GetParentDimensions();
            }
            else
            {
               return ((DesignModel.MetaDataModel.FactMap)item).GetParentDimensions();
            }
         }
         else
         {
            throw new ReportException();
         }
      }
   }
}
