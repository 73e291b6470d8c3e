/*
 * Collects OData queries for twenty-one report-design entity types, runs them, and stores each
 * type's result collection in a matching field. Callers append IQueryable objects to the
 * Query…List fields. ThreadExecuteAndFetchResults then walks the types in a fixed order and runs
 * each type's queries one after another against that type's DataServiceCollection. For each type
 * it records the last still-running task in a dictionary keyed by entity type, then passes the
 * dictionary to WaitAndFetchResults from CrudContainer. UpdateInstanceWithResults takes that
 * dictionary plus one entity type, stores the TaskCompleted result in the field for that type, and
 * returns true once the dictionary is empty. PostUpdateInstanceWithResults swaps any of those
 * twenty-one result fields that is null for an empty collection, so code reading the sets
 * afterwards needs no null checks.
 */
using System;
using Weltador.Application.Br;
using Weltador.Application.Br.Server;
using Weltador.Application.Br.Server.Interfaces;
using System.Collections.Generic;
using System.Linq;
using Microsoft.OData.Client;

namespace Weltador.Application.Br.Server.Impl
{
   /// <summary>
   /// Binds CrudContainer to the report-design service interface and its DefaultContainer; the
   /// query lists and result collections below are internal fields that other code in the assembly
   /// fills or reads directly.
   /// </summary>
   internal class BrClientReportDesignCrudContainer : CrudContainer<IBrClientReportDesignService, BrClientReportDesignHandler.DefaultContainer>
   {

      // This is the list of queries to the backend supported by CrudContainer
      internal System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMap>> QueryXlrFactMapList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMap>>();
      /// <summary>
      /// Queries for XlrFactMapItem, handled second by ThreadExecuteAndFetchResults and executed
      /// one after another in list order; null entries are allowed and skipped.
      /// </summary>
      internal System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapItem>> QueryXlrFactMapItemList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapItem>>();
      /// <summary>
      /// Queries for XlrFactMapDim, handled third; only the task of the last non-null query in this
      /// list is registered for the type.
      /// </summary>
      internal System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDim>> QueryXlrFactMapDimList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDim>>();
      /// <summary>
      /// Queries for XlrFactMapSource, handled fourth; adding the same query twice runs it twice,
      /// both times against XlrFactMapSourceSet.
      /// </summary>
      internal System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapSource>> QueryXlrFactMapSourceList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapSource>>();
      /// <summary>
      /// Queries for XlrFactMapZoomInItem, handled fifth; an empty list leaves this type out of the
      /// task dictionary.
      /// </summary>
      internal System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapZoomInItem>> QueryXlrFactMapZoomInItemList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapZoomInItem>>();
      /// <summary>
      /// Queries for XlrFactMapDrillDownItem, handled sixth.
      /// </summary>
      internal System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDrillDownItem>> QueryXlrFactMapDrillDownItemList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDrillDownItem>>();
      /// <summary>
      /// Queries for XlrFactMapZoomInUrl, handled seventh; results go to XlrFactMapZoomInUrlSet,
      /// not to the ZoomInUrlItem set declared further down.
      /// </summary>
      internal System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapZoomInUrl>> QueryXlrFactMapZoomInUrlList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapZoomInUrl>>();
      /// <summary>
      /// Queries for XlrFactMapDrillDownUrl, handled eighth.
      /// </summary>
      internal System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDrillDownUrl>> QueryXlrFactMapDrillDownUrlList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDrillDownUrl>>();
      /// <summary>
      /// Queries for XlrFactMapDimItemFunctionalParam, handled ninth, just before its Args list.
      /// </summary>
      internal System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam>> QueryXlrFactMapDimItemFunctionalParamList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam>>();
      /// <summary>
      /// Queries for XlrFactMapDimItemFunctionalParamArgs, handled tenth; they wait only on each
      /// other, so they may overlap the last FunctionalParam query, which is left running.
      /// </summary>
      internal System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParamArgs>> QueryXlrFactMapDimItemFunctionalParamArgsList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParamArgs>>();
      /// <summary>
      /// Queries for XlrFactMapDimItem, handled eleventh.
      /// </summary>
      internal System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDimItem>> QueryXlrFactMapDimItemList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDimItem>>();
      /// <summary>
      /// Queries for XlrFactMapDetailDimItem, handled twelfth, with its own result set and
      /// dictionary key separate from XlrFactMapDimItem.
      /// </summary>
      internal System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDetailDimItem>> QueryXlrFactMapDetailDimItemList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDetailDimItem>>();
      /// <summary>
      /// Queries for XlrFactMapDimSource, handled thirteenth.
      /// </summary>
      internal System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDimSource>> QueryXlrFactMapDimSourceList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDimSource>>();
      /// <summary>
      /// Queries for XlrFactMapDimSourceHintItem, handled fourteenth.
      /// </summary>
      internal System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDimSourceHintItem>> QueryXlrFactMapDimSourceHintItemList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDimSourceHintItem>>();
      /// <summary>
      /// Queries for XlrFactMapDimSourceIndex, handled fifteenth.
      /// </summary>
      internal System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDimSourceIndex>> QueryXlrFactMapDimSourceIndexList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDimSourceIndex>>();
      /// <summary>
      /// Queries for XlrFactMapDimSourceIxItem, handled sixteenth.
      /// </summary>
      internal System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDimSourceIxItem>> QueryXlrFactMapDimSourceIxItemList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDimSourceIxItem>>();
      /// <summary>
      /// Queries for XlrFactMapSourceHintItem, handled seventeenth; distinct from the DimSource
      /// hint list above, with its own key and set.
      /// </summary>
      internal System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapSourceHintItem>> QueryXlrFactMapSourceHintItemList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapSourceHintItem>>();
      /// <summary>
      /// Queries for XlrFactMapSourceIndex, handled eighteenth.
      /// </summary>
      internal System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapSourceIndex>> QueryXlrFactMapSourceIndexList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapSourceIndex>>();
      /// <summary>
      /// Queries for XlrFactMapSourceIxItem, handled nineteenth.
      /// </summary>
      internal System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapSourceIxItem>> QueryXlrFactMapSourceIxItemList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapSourceIxItem>>();
      /// <summary>
      /// Queries for XlrFactMapZoomInUrlItem, handled twentieth.
      /// </summary>
      internal System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapZoomInUrlItem>> QueryXlrFactMapZoomInUrlItemList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapZoomInUrlItem>>();
      /// <summary>
      /// Queries for XlrFactMapDrillDownUrlItem, handled last, so they start only after every other
      /// type's earlier queries have been waited on.
      /// </summary>
      internal System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem>> QueryXlrFactMapDrillDownUrlItemList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem>>();

      internal Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrSourceNavigator> XlrSourceNavigatorSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrSourceNavigator>();
      /// <summary>
      /// Passed to every XlrFactMap query. UpdateInstanceWithResults later replaces this reference
      /// with the completed result, so code still holding the old reference will not see the
      /// replacement.
      /// </summary>
      internal Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMap> XlrFactMapSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMap>();
      /// <summary>
      /// Target of the XlrFactMapItem queries, replaced wholesale when that type's result is
      /// stored.
      /// </summary>
      internal Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapItem> XlrFactMapItemSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapItem>();
      /// <summary>
      /// Target of the XlrFactMapDim queries, replaced when its result is stored.
      /// </summary>
      internal Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDim> XlrFactMapDimSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDim>();
      /// <summary>
      /// Target of the XlrFactMapSource queries; a duplicate query in its list hits this same
      /// collection again.
      /// </summary>
      internal Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapSource> XlrFactMapSourceSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapSource>();
      /// <summary>
      /// Target of the XlrFactMapZoomInItem queries.
      /// </summary>
      internal Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapZoomInItem> XlrFactMapZoomInItemSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapZoomInItem>();
      /// <summary>
      /// Target of the XlrFactMapDrillDownItem queries.
      /// </summary>
      internal Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDrillDownItem> XlrFactMapDrillDownItemSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDrillDownItem>();
      /// <summary>
      /// Target of the XlrFactMapZoomInUrl queries.
      /// </summary>
      internal Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapZoomInUrl> XlrFactMapZoomInUrlSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapZoomInUrl>();
      /// <summary>
      /// Target of the XlrFactMapDrillDownUrl queries.
      /// </summary>
      internal Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDrillDownUrl> XlrFactMapDrillDownUrlSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDrillDownUrl>();
      /// <summary>
      /// Target of the XlrFactMapDimItemFunctionalParam queries.
      /// </summary>
      internal Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam> XlrFactMapDimItemFunctionalParamSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam>();
      /// <summary>
      /// Target of the XlrFactMapDimItemFunctionalParamArgs queries.
      /// </summary>
      internal Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParamArgs> XlrFactMapDimItemFunctionalParamArgsSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParamArgs>();
      /// <summary>
      /// Target of the XlrFactMapDimItem queries.
      /// </summary>
      internal Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimItem> XlrFactMapDimItemSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimItem>();
      /// <summary>
      /// Target of the XlrFactMapDetailDimItem queries.
      /// </summary>
      internal Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDetailDimItem> XlrFactMapDetailDimItemSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDetailDimItem>();
      /// <summary>
      /// Target of the XlrFactMapDimSource queries.
      /// </summary>
      internal Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimSource> XlrFactMapDimSourceSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimSource>();
      /// <summary>
      /// Target of the XlrFactMapDimSourceHintItem queries.
      /// </summary>
      internal Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimSourceHintItem> XlrFactMapDimSourceHintItemSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimSourceHintItem>();
      /// <summary>
      /// Target of the XlrFactMapDimSourceIndex queries.
      /// </summary>
      internal Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimSourceIndex> XlrFactMapDimSourceIndexSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimSourceIndex>();
      /// <summary>
      /// Target of the XlrFactMapDimSourceIxItem queries.
      /// </summary>
      internal Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimSourceIxItem> XlrFactMapDimSourceIxItemSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimSourceIxItem>();
      /// <summary>
      /// Target of the XlrFactMapSourceHintItem queries.
      /// </summary>
      internal Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapSourceHintItem> XlrFactMapSourceHintItemSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapSourceHintItem>();
      /// <summary>
      /// Target of the XlrFactMapSourceIndex queries.
      /// </summary>
      internal Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapSourceIndex> XlrFactMapSourceIndexSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapSourceIndex>();
      /// <summary>
      /// Target of the XlrFactMapSourceIxItem queries.
      /// </summary>
      internal Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapSourceIxItem> XlrFactMapSourceIxItemSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapSourceIxItem>();
      /// <summary>
      /// Target of the XlrFactMapZoomInUrlItem queries.
      /// </summary>
      internal Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapZoomInUrlItem> XlrFactMapZoomInUrlItemSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapZoomInUrlItem>();
      /// <summary>
      /// Target of the XlrFactMapDrillDownUrlItem queries; reset to empty by
      /// PostUpdateInstanceWithResults if its stored result is null.
      /// </summary>
      internal Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem> XlrFactMapDrillDownUrlItemSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem>();

      /// <summary>
      /// Only forwards service and container to CrudContainer; the field initialisers have already
      /// created the lists and sets, so a new instance starts with empty query lists and empty
      /// collections.
      /// </summary>
      internal BrClientReportDesignCrudContainer(IBrClientReportDesignService service, BrClientReportDesignHandler.DefaultContainer container)
         : base(service, container)
      {
      }

      /// <summary>
      /// Runs the queries for one entity type strictly in sequence against the same collection and
      /// registers only the last one. Before each non-null query starts its own AsyncQuery, the
      /// previous task is waited on, so at most one query of this type is still running when the
      /// method returns, and that one is left running. Example: a list [q1, null, q2] starts q1,
      /// skips null, waits for q1, starts q2, and adds q2's task under typeof(T).
      /// </summary>
      private void addFinalTaskAfterWaitingForODataSyncTasks<T>(Dictionary<System.Type, Object> asyncQueries, List<System.Linq.IQueryable<T>> queryList, Microsoft.OData.Client.DataServiceCollection<T> dataServiceCollection)
      {
         // An empty list adds nothing to asyncQueries, so that type gets no dictionary entry.
         if (queryList.Count > 0)
         {
            // Holds the most recent task; it stays null until a non-null query is seen, which
            // later tells whether anything was started.
            System.Threading.Tasks.Task<Microsoft.OData.Client.DataServiceCollection<T>> finalTask = null;
            foreach (IQueryable<T> query in queryList)
            {
               // Null entries are skipped without waiting, so they neither start a query nor hold
               // up the next one.
               if (query != null)
               {
                  if (finalTask != null)
                  {
                     // Blocking here keeps two queries of this type from running at once on the
                     // same collection. If the earlier task faulted, Wait throws an
                     // AggregateException, the later queries of this type never start, and the
                     // exception leaves this method.
                     finalTask.Wait();
                  }
            
                  // The earlier task's result is dropped by this reassignment; only the final task
                  // is handed on.
                  finalTask = ODataAsync.AsyncQuery<T>(dataServiceCollection, query);
               }
            }
            // Still null when every entry was null, e.g. [null, null], and then no entry is added.
            if (finalTask != null)
            {
               // Dictionary.Add throws on a repeated key, so each entity type may pass through
               // here only once per dictionary; ThreadExecuteAndFetchResults calls this once for
               // each type.
               asyncQueries.Add(typeof(T), finalTask);
            }
         }
      }

      /// <summary>
      /// Builds the task dictionary for all twenty-one query lists and hands it to
      /// WaitAndFetchResults. Each call below blocks only on its own type's earlier queries, so the
      /// last query of one type may still be running while the next type's queries start.
      /// </summary>
      internal override void ThreadExecuteAndFetchResults()
      {
         // Values are stored as Object because each key holds a Task<DataServiceCollection<T>> of
         // a different T; UpdateInstanceWithResults receives this same shape.
         Dictionary<Type, Object> asyncQueries = new Dictionary<Type, Object>();
            // Adding an entity type means adding a call here, a branch in
            // UpdateInstanceWithResults and a null guard in PostUpdateInstanceWithResults;
            // otherwise its query list is never run here and its field is never assigned.
            addFinalTaskAfterWaitingForODataSyncTasks<BrClientReportDesignHandler.XlrFactMap>(asyncQueries, this.QueryXlrFactMapList, this.XlrFactMapSet);
            addFinalTaskAfterWaitingForODataSyncTasks<BrClientReportDesignHandler.XlrFactMapItem>(asyncQueries, this.QueryXlrFactMapItemList, this.XlrFactMapItemSet);
            addFinalTaskAfterWaitingForODataSyncTasks<BrClientReportDesignHandler.XlrFactMapDim>(asyncQueries, this.QueryXlrFactMapDimList, this.XlrFactMapDimSet);
            addFinalTaskAfterWaitingForODataSyncTasks<BrClientReportDesignHandler.XlrFactMapSource>(asyncQueries, this.QueryXlrFactMapSourceList, this.XlrFactMapSourceSet);
            addFinalTaskAfterWaitingForODataSyncTasks<BrClientReportDesignHandler.XlrFactMapZoomInItem>(asyncQueries, this.QueryXlrFactMapZoomInItemList, this.XlrFactMapZoomInItemSet);
            addFinalTaskAfterWaitingForODataSyncTasks<BrClientReportDesignHandler.XlrFactMapDrillDownItem>(asyncQueries, this.QueryXlrFactMapDrillDownItemList, this.XlrFactMapDrillDownItemSet);
            addFinalTaskAfterWaitingForODataSyncTasks<BrClientReportDesignHandler.XlrFactMapZoomInUrl>(asyncQueries, this.QueryXlrFactMapZoomInUrlList, this.XlrFactMapZoomInUrlSet);
            addFinalTaskAfterWaitingForODataSyncTasks<BrClientReportDesignHandler.XlrFactMapDrillDownUrl>(asyncQueries, this.QueryXlrFactMapDrillDownUrlList, this.XlrFactMapDrillDownUrlSet);
            addFinalTaskAfterWaitingForODataSyncTasks<BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam>(asyncQueries, this.QueryXlrFactMapDimItemFunctionalParamList, this.XlrFactMapDimItemFunctionalParamSet);
            addFinalTaskAfterWaitingForODataSyncTasks<BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParamArgs>(asyncQueries, this.QueryXlrFactMapDimItemFunctionalParamArgsList, this.XlrFactMapDimItemFunctionalParamArgsSet);
            addFinalTaskAfterWaitingForODataSyncTasks<BrClientReportDesignHandler.XlrFactMapDimItem>(asyncQueries, this.QueryXlrFactMapDimItemList, this.XlrFactMapDimItemSet);
            addFinalTaskAfterWaitingForODataSyncTasks<BrClientReportDesignHandler.XlrFactMapDetailDimItem>(asyncQueries, this.QueryXlrFactMapDetailDimItemList, this.XlrFactMapDetailDimItemSet);
            addFinalTaskAfterWaitingForODataSyncTasks<BrClientReportDesignHandler.XlrFactMapDimSource>(asyncQueries, this.QueryXlrFactMapDimSourceList, this.XlrFactMapDimSourceSet);
            addFinalTaskAfterWaitingForODataSyncTasks<BrClientReportDesignHandler.XlrFactMapDimSourceHintItem>(asyncQueries, this.QueryXlrFactMapDimSourceHintItemList, this.XlrFactMapDimSourceHintItemSet);
            addFinalTaskAfterWaitingForODataSyncTasks<BrClientReportDesignHandler.XlrFactMapDimSourceIndex>(asyncQueries, this.QueryXlrFactMapDimSourceIndexList, this.XlrFactMapDimSourceIndexSet);
            addFinalTaskAfterWaitingForODataSyncTasks<BrClientReportDesignHandler.XlrFactMapDimSourceIxItem>(asyncQueries, this.QueryXlrFactMapDimSourceIxItemList, this.XlrFactMapDimSourceIxItemSet);
            addFinalTaskAfterWaitingForODataSyncTasks<BrClientReportDesignHandler.XlrFactMapSourceHintItem>(asyncQueries, this.QueryXlrFactMapSourceHintItemList, this.XlrFactMapSourceHintItemSet);
            addFinalTaskAfterWaitingForODataSyncTasks<BrClientReportDesignHandler.XlrFactMapSourceIndex>(asyncQueries, this.QueryXlrFactMapSourceIndexList, this.XlrFactMapSourceIndexSet);
            addFinalTaskAfterWaitingForODataSyncTasks<BrClientReportDesignHandler.XlrFactMapSourceIxItem>(asyncQueries, this.QueryXlrFactMapSourceIxItemList, this.XlrFactMapSourceIxItemSet);
            addFinalTaskAfterWaitingForODataSyncTasks<BrClientReportDesignHandler.XlrFactMapZoomInUrlItem>(asyncQueries, this.QueryXlrFactMapZoomInUrlItemList, this.XlrFactMapZoomInUrlItemSet);
            addFinalTaskAfterWaitingForODataSyncTasks<BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem>(asyncQueries, this.QueryXlrFactMapDrillDownUrlItemList, this.XlrFactMapDrillDownUrlItemSet);
         // Reached only after every type's final task has been registered, so it receives all
         // pending queries at once; an exception from an earlier Wait stops the method before this
         // point.
         WaitAndFetchResults(asyncQueries);
      }

      /// <summary>
      /// After results are applied, none of the twenty-one result sets is left null: each null is
      /// replaced with a new empty collection, and non-null sets are left untouched.
      /// </summary>
      internal override void PostUpdateInstanceWithResults()
      {
         // A null here can come from UpdateInstanceWithResults, which assigns whatever
         // TaskCompleted returns.
         XlrFactMapSet = XlrFactMapSet ?? new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMap>();
         XlrFactMapItemSet = XlrFactMapItemSet ?? new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapItem>();
         XlrFactMapDimSet = XlrFactMapDimSet ?? new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDim>();
         XlrFactMapSourceSet = XlrFactMapSourceSet ?? new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapSource>();
         XlrFactMapZoomInItemSet = XlrFactMapZoomInItemSet ?? new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapZoomInItem>();
         XlrFactMapDrillDownItemSet = XlrFactMapDrillDownItemSet ?? new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDrillDownItem>();
         XlrFactMapZoomInUrlSet = XlrFactMapZoomInUrlSet ?? new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapZoomInUrl>();
         XlrFactMapDrillDownUrlSet = XlrFactMapDrillDownUrlSet ?? new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDrillDownUrl>();
         XlrFactMapDimItemFunctionalParamSet = XlrFactMapDimItemFunctionalParamSet ?? new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam>();
         XlrFactMapDimItemFunctionalParamArgsSet = XlrFactMapDimItemFunctionalParamArgsSet ?? new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParamArgs>();
         XlrFactMapDimItemSet = XlrFactMapDimItemSet ?? new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimItem>();
         XlrFactMapDetailDimItemSet = XlrFactMapDetailDimItemSet ?? new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDetailDimItem>();
         XlrFactMapDimSourceSet = XlrFactMapDimSourceSet ?? new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimSource>();
         XlrFactMapDimSourceHintItemSet = XlrFactMapDimSourceHintItemSet ?? new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimSourceHintItem>();
         XlrFactMapDimSourceIndexSet = XlrFactMapDimSourceIndexSet ?? new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimSourceIndex>();
         XlrFactMapDimSourceIxItemSet = XlrFactMapDimSourceIxItemSet ?? new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimSourceIxItem>();
         XlrFactMapSourceHintItemSet = XlrFactMapSourceHintItemSet ?? new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapSourceHintItem>();
         XlrFactMapSourceIndexSet = XlrFactMapSourceIndexSet ?? new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapSourceIndex>();
         XlrFactMapSourceIxItemSet = XlrFactMapSourceIxItemSet ?? new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapSourceIxItem>();
         XlrFactMapZoomInUrlItemSet = XlrFactMapZoomInUrlItemSet ?? new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapZoomInUrlItem>();
         XlrFactMapDrillDownUrlItemSet = XlrFactMapDrillDownUrlItemSet ?? new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem>();
      }

      /// <summary>
      /// Stores the completed result for one entity type in its field and reports whether
      /// asyncQueries is now empty. Only the branch whose type equals the argument calls
      /// TaskCompleted, passing the type, the dictionary and an out flag. A type with no branch
      /// changes no field, and the return value then reflects the dictionary as it was.
      /// </summary>
      internal override bool UpdateInstanceWithResults(Dictionary<Type, Object> asyncQueries, Type type)
      {
         // Starts false so it has a defined value when the type matches no branch.
         bool foundMatch = false;
            // The branches are independent weltador rather than else-if, but at most one can match
            // because each compares against a different type.
            if (type == typeof(BrClientReportDesignHandler.XlrFactMap)) {
               // The field is replaced, not merged, with the collection TaskCompleted returns; if
               // that is null, PostUpdateInstanceWithResults later swaps in an empty collection.
               this.XlrFactMapSet = this.TaskCompleted<BrClientReportDesignHandler.XlrFactMap>(type, asyncQueries, out foundMatch);
            }
            if (type == typeof(BrClientReportDesignHandler.XlrFactMapItem)) {
               // Same pattern for XlrFactMapItem: only this field changes when the type matches.
               this.XlrFactMapItemSet = this.TaskCompleted<BrClientReportDesignHandler.XlrFactMapItem>(type, asyncQueries, out foundMatch);
            }
            if (type == typeof(BrClientReportDesignHandler.XlrFactMapDim)) {
               this.XlrFactMapDimSet = this.TaskCompleted<BrClientReportDesignHandler.XlrFactMapDim>(type, asyncQueries, out foundMatch);
            }
            if (type == typeof(BrClientReportDesignHandler.XlrFactMapSource)) {
               this.XlrFactMapSourceSet = this.TaskCompleted<BrClientReportDesignHandler.XlrFactMapSource>(type, asyncQueries, out foundMatch);
            }
            if (type == typeof(BrClientReportDesignHandler.XlrFactMapZoomInItem)) {
               this.XlrFactMapZoomInItemSet = this.TaskCompleted<BrClientReportDesignHandler.XlrFactMapZoomInItem>(type, asyncQueries, out foundMatch);
            }
            if (type == typeof(BrClientReportDesignHandler.XlrFactMapDrillDownItem)) {
               this.XlrFactMapDrillDownItemSet = this.TaskCompleted<BrClientReportDesignHandler.XlrFactMapDrillDownItem>(type, asyncQueries, out foundMatch);
            }
            if (type == typeof(BrClientReportDesignHandler.XlrFactMapZoomInUrl)) {
               this.XlrFactMapZoomInUrlSet = this.TaskCompleted<BrClientReportDesignHandler.XlrFactMapZoomInUrl>(type, asyncQueries, out foundMatch);
            }
            if (type == typeof(BrClientReportDesignHandler.XlrFactMapDrillDownUrl)) {
               this.XlrFactMapDrillDownUrlSet = this.TaskCompleted<BrClientReportDesignHandler.XlrFactMapDrillDownUrl>(type, asyncQueries, out foundMatch);
            }
            if (type == typeof(BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam)) {
               this.XlrFactMapDimItemFunctionalParamSet = this.TaskCompleted<BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam>(type, asyncQueries, out foundMatch);
            }
            if (type == typeof(BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParamArgs)) {
               this.XlrFactMapDimItemFunctionalParamArgsSet = this.TaskCompleted<BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParamArgs>(type, asyncQueries, out foundMatch);
            }
            if (type == typeof(BrClientReportDesignHandler.XlrFactMapDimItem)) {
               // XlrFactMapDimItem and XlrFactMapDetailDimItem below have separate branches, so a
               // result for one never lands in the other's field.
               this.XlrFactMapDimItemSet = this.TaskCompleted<BrClientReportDesignHandler.XlrFactMapDimItem>(type, asyncQueries, out foundMatch);
            }
            if (type == typeof(BrClientReportDesignHandler.XlrFactMapDetailDimItem)) {
               this.XlrFactMapDetailDimItemSet = this.TaskCompleted<BrClientReportDesignHandler.XlrFactMapDetailDimItem>(type, asyncQueries, out foundMatch);
            }
            if (type == typeof(BrClientReportDesignHandler.XlrFactMapDimSource)) {
               this.XlrFactMapDimSourceSet = this.TaskCompleted<BrClientReportDesignHandler.XlrFactMapDimSource>(type, asyncQueries, out foundMatch);
            }
            if (type == typeof(BrClientReportDesignHandler.XlrFactMapDimSourceHintItem)) {
               this.XlrFactMapDimSourceHintItemSet = this.TaskCompleted<BrClientReportDesignHandler.XlrFactMapDimSourceHintItem>(type, asyncQueries, out foundMatch);
            }
            if (type == typeof(BrClientReportDesignHandler.XlrFactMapDimSourceIndex)) {
               this.XlrFactMapDimSourceIndexSet = this.TaskCompleted<BrClientReportDesignHandler.XlrFactMapDimSourceIndex>(type, asyncQueries, out foundMatch);
            }
            if (type == typeof(BrClientReportDesignHandler.XlrFactMapDimSourceIxItem)) {
               this.XlrFactMapDimSourceIxItemSet = this.TaskCompleted<BrClientReportDesignHandler.XlrFactMapDimSourceIxItem>(type, asyncQueries, out foundMatch);
            }
            if (type == typeof(BrClientReportDesignHandler.XlrFactMapSourceHintItem)) {
               this.XlrFactMapSourceHintItemSet = this.TaskCompleted<BrClientReportDesignHandler.XlrFactMapSourceHintItem>(type, asyncQueries, out foundMatch);
            }
            if (type == typeof(BrClientReportDesignHandler.XlrFactMapSourceIndex)) {
               this.XlrFactMapSourceIndexSet = this.TaskCompleted<BrClientReportDesignHandler.XlrFactMapSourceIndex>(type, asyncQueries, out foundMatch);
            }
            if (type == typeof(BrClientReportDesignHandler.XlrFactMapSourceIxItem)) {
               this.XlrFactMapSourceIxItemSet = this.TaskCompleted<BrClientReportDesignHandler.XlrFactMapSourceIxItem>(type, asyncQueries, out foundMatch);
            }
            if (type == typeof(BrClientReportDesignHandler.XlrFactMapZoomInUrlItem)) {
               this.XlrFactMapZoomInUrlItemSet = this.TaskCompleted<BrClientReportDesignHandler.XlrFactMapZoomInUrlItem>(type, asyncQueries, out foundMatch);
            }
            if (type == typeof(BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem)) {
               // Last branch; its type is the last one registered by ThreadExecuteAndFetchResults,
               // though the order of the branches has no effect on which one runs.
               this.XlrFactMapDrillDownUrlItemSet = this.TaskCompleted<BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem>(type, asyncQueries, out foundMatch);
            }
         // The result depends only on the dictionary's count after the branch, e.g. 0 entries
         // gives true and 3 gives false.
         return asyncQueries.Count == 0;
      }
   }
}
