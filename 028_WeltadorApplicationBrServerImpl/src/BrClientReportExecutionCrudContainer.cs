/*
 * Builds OData queries for report template, data-source and report-structure entity types, runs
 * them, and keeps one DataServiceCollection per type for the returned rows. Callers add IQueryable
 * objects to the per-type Query…List fields. ThreadExecuteAndFetchResults then goes through the
 * types one after another, running the queries of a single type strictly in sequence and recording
 * only the last task per type in a dictionary keyed by entity Type. That dictionary goes to the
 * base class's WaitAndFetchResults. UpdateInstanceWithResults, given the dictionary and one Type,
 * stores what TaskCompleted returns into the matching field, and PostUpdateInstanceWithResults
 * swaps any null collection for an empty one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.OData.Client;
using Weltador.Application.Br.Server;
using Weltador.Application.Br.Server.Interfaces;
using Weltador.Application.Br.Server.Impl;
using Weltador.Application.Br.Server.BrClientReportExecutionHandler;

namespace Weltador.Application.Br.Server.Impl
{
    /// <summary>
    /// A CrudContainer for the report-execution service that overrides three base hooks: one starts
    /// the queued queries, one copies a result into its field, and one restores empty collections
    /// afterwards.
    /// </summary>
    class BrClientReportExecutionCrudContainer : CrudContainer<IBrClientReportExecutionService, DefaultContainer>
    {
        /// <summary>
        /// Both arguments go straight to the base. Field initializers in C# run before the base
        /// constructor, so every collection and query list below already exists if that constructor
        /// calls an override.
        /// </summary>
        internal BrClientReportExecutionCrudContainer(IBrClientReportExecutionService service, DefaultContainer container) : base(service, container)
        {
        }

        /// <summary>
        /// One collection per entity type, starting empty. UpdateInstanceWithResults assigns a new
        /// object to the field rather than adding to the existing one, so a reference taken before
        /// a fetch keeps pointing at the old collection.
        /// </summary>
        internal DataServiceCollection<XlrTemplate> XlrTemplateSet = new DataServiceCollection<XlrTemplate>();
        internal DataServiceCollection<XlrTemplateFile> XlrTemplateFileSet = new DataServiceCollection<XlrTemplateFile>();
        internal DataServiceCollection<XlrTemplateParameter> XlrTemplateParameterSet = new DataServiceCollection<XlrTemplateParameter>();
        internal DataServiceCollection<XlrTemplateParamInput> XlrTemplateParamInputSet = new DataServiceCollection<XlrTemplateParamInput>();
        internal DataServiceCollection<XlrTemplateParamValue> XlrTemplateParamValueSet = new DataServiceCollection<XlrTemplateParamValue>();
        internal DataServiceCollection<Dsod> DsodSet = new DataServiceCollection<Dsod>();
        internal DataServiceCollection<DsodSet> DsodSetSet = new DataServiceCollection<DsodSet>();
        internal DataServiceCollection<DsodStructureRequest> DsodStructureRequestSet = new DataServiceCollection<DsodStructureRequest>();
        internal DataServiceCollection<DsodDisplayItem> DsodDisplayItemSet = new DataServiceCollection<DsodDisplayItem>();
        internal DataServiceCollection<DsodCriteria> DsodCriteriaSet = new DataServiceCollection<DsodCriteria>();
        internal DataServiceCollection<DsodGrouping> DsodGroupingSet = new DataServiceCollection<DsodGrouping>();
        internal DataServiceCollection<DsodSorting> DsodSortingSet = new DataServiceCollection<DsodSorting>();
        internal DataServiceCollection<XlrReportStructure> XlrReportStructureSet = new DataServiceCollection<XlrReportStructure>();
        internal DataServiceCollection<XlrReportPublishRequest> XlrReportPublishRequestSet = new DataServiceCollection<XlrReportPublishRequest>();
        internal DataServiceCollection<XlrStructRequest> XlrStructRequestSet = new DataServiceCollection<XlrStructRequest>();
        internal DataServiceCollection<XlrStructRequestParent> XlrStructRequestParentSet = new DataServiceCollection<XlrStructRequestParent>();
        internal DataServiceCollection<XlrStructResponse> XlrStructResponseSet = new DataServiceCollection<XlrStructResponse>();
        internal DataServiceCollection<XlrStructResponseNode> XlrStructResponseNodeSet = new DataServiceCollection<XlrStructResponseNode>();
        internal DataServiceCollection<XlrStructResponseLevel> XlrStructResponseLevelSet = new DataServiceCollection<XlrStructResponseLevel>();
        internal DataServiceCollection<XlrStructResponseLeaf> XlrStructResponseLeafSet = new DataServiceCollection<XlrStructResponseLeaf>();
        internal DataServiceCollection<XlrTemplateExportInsFile> XlrTemplateExportInsFileSet = new DataServiceCollection<XlrTemplateExportInsFile>();

        /// <summary>
        /// Pending queries per entity type, filled by callers before ThreadExecuteAndFetchResults.
        /// Entries run in list order, null entries are skipped, and an empty list leaves that type
        /// out of the run. No code here clears these lists, so their queries stay in them after a
        /// run.
        /// </summary>
        internal List<IQueryable<XlrTemplate>> QueryXlrTemplateList = new List<IQueryable<XlrTemplate>>();
        internal List<IQueryable<XlrTemplateFile>> QueryXlrTemplateFileList = new List<IQueryable<XlrTemplateFile>>();
        internal List<IQueryable<XlrTemplateParameter>> QueryXlrTemplateParameterList = new List<IQueryable<XlrTemplateParameter>>();
        internal List<IQueryable<XlrTemplateParamInput>> QueryXlrTemplateParamInputList = new List<IQueryable<XlrTemplateParamInput>>();
        internal List<IQueryable<XlrTemplateParamValue>> QueryXlrTemplateParamValueList = new List<IQueryable<XlrTemplateParamValue>>();
        internal List<IQueryable<Dsod>> QueryDsodList = new List<IQueryable<Dsod>>();
        internal List<IQueryable<DsodSet>> QueryDsodSetList = new List<IQueryable<DsodSet>>();
        internal List<IQueryable<DsodStructureRequest>> QueryDsodStructureRequestList = new List<IQueryable<DsodStructureRequest>>();
        internal List<IQueryable<DsodDisplayItem>> QueryDsodDisplayItemList = new List<IQueryable<DsodDisplayItem>>();
        internal List<IQueryable<DsodCriteria>> QueryDsodCriteriaList = new List<IQueryable<DsodCriteria>>();
        internal List<IQueryable<DsodGrouping>> QueryDsodGroupingList = new List<IQueryable<DsodGrouping>>();
        internal List<IQueryable<DsodSorting>> QueryDsodSortingList = new List<IQueryable<DsodSorting>>();
        internal List<IQueryable<XlrReportStructure>> QueryXlrReportStructureList = new List<IQueryable<XlrReportStructure>>();
        internal List<IQueryable<XlrStructRequest>> QueryXlrStructRequestList = new List<IQueryable<XlrStructRequest>>();
        internal List<IQueryable<XlrStructRequestParent>> QueryXlrStructRequestParentList = new List<IQueryable<XlrStructRequestParent>>();
        internal List<IQueryable<XlrStructResponse>> QueryXlrStructResponseList = new List<IQueryable<XlrStructResponse>>();
        internal List<IQueryable<XlrStructResponseNode>> QueryXlrStructResponseNodeList = new List<IQueryable<XlrStructResponseNode>>();
        internal List<IQueryable<XlrStructResponseLevel>> QueryXlrStructResponseLevelList = new List<IQueryable<XlrStructResponseLevel>>();
        internal List<IQueryable<XlrStructResponseLeaf>> QueryXlrStructResponseLeafList = new List<IQueryable<XlrStructResponseLeaf>>();

        /// <summary>
        /// Runs every non-null query in queryList against the one dataServiceCollection, starting
        /// each only after the previous one has finished. Only the last task is stored in
        /// asyncQueries under typeof(T); earlier tasks have already been waited on.
        /// </summary>
        private void addFinalTaskAfterWaitingForODataSyncTasks<T>(Dictionary<Type, object> asyncQueries, List<IQueryable<T>> queryList, DataServiceCollection<T> dataServiceCollection)
        {
            // An empty list adds nothing to asyncQueries, so that type is absent from the fetch
            // and its collection is left as it was.
            if (queryList.Count > 0)
            {
                Task<DataServiceCollection<T>> asyncTask = null;
                foreach (var queryOne in queryList)
                {
                    // Null entries are passed over without ending the chain, so the next real
                    // query still waits for the last one started.
                    if (queryOne != null)
                    {
                        // Waiting here means two queries of one type never run at the same time on
                        // the shared collection. If the previous task faulted, Wait throws an
                        // AggregateException, which ends this loop and also the remaining types in
                        // ThreadExecuteAndFetchResults.
                        if (asyncTask != null)
                        {
                            asyncTask.Wait();
                        }
                        // Example with queries q1, null, q2: q1 starts; the null entry is skipped;
                        // at q2 the code waits for q1 and then starts q2; after the loop the q2
                        // task is recorded. The first query has nothing to wait for because
                        // asyncTask is still null.
                        asyncTask = ODataAsync.AsyncQuery<T>(dataServiceCollection, queryOne);
                    }
                }
                // Still null when every entry was null, in which case the type is left out just as
                // it is for an empty list.
                if (asyncTask != null)
                {
                    // Dictionary.Add throws on a duplicate key. Each call from
                    // ThreadExecuteAndFetchResults uses a different T and the dictionary is new on
                    // every run, so each key is added once.
                    asyncQueries.Add(typeof(T), asyncTask);
                }
            }
        }

        /// <summary>
        /// Starts the queued queries for each entity type and then hands the recorded final tasks
        /// to the base class.
        /// </summary>
        internal override void ThreadExecuteAndFetchResults()
        {
            // A new dictionary on each call, so keys from an earlier run never collide with this
            // one.
            Dictionary<Type, object> asyncQueries = new Dictionary<Type, object>();

            // Types are processed in this order. The final task of a type is not waited on here,
            // so it can still be running while the queries of the next types start; only queries
            // of the same type are serialized.
            addFinalTaskAfterWaitingForODataSyncTasks(asyncQueries, QueryXlrTemplateList, XlrTemplateSet);
            addFinalTaskAfterWaitingForODataSyncTasks(asyncQueries, QueryXlrTemplateFileList, XlrTemplateFileSet);
            addFinalTaskAfterWaitingForODataSyncTasks(asyncQueries, QueryXlrTemplateParameterList, XlrTemplateParameterSet);
            addFinalTaskAfterWaitingForODataSyncTasks(asyncQueries, QueryXlrTemplateParamInputList, XlrTemplateParamInputSet);
            addFinalTaskAfterWaitingForODataSyncTasks(asyncQueries, QueryXlrTemplateParamValueList, XlrTemplateParamValueSet);
            addFinalTaskAfterWaitingForODataSyncTasks(asyncQueries, QueryDsodList, DsodSet);
            addFinalTaskAfterWaitingForODataSyncTasks(asyncQueries, QueryDsodSetList, DsodSetSet);
            addFinalTaskAfterWaitingForODataSyncTasks(asyncQueries, QueryDsodStructureRequestList, DsodStructureRequestSet);
            addFinalTaskAfterWaitingForODataSyncTasks(asyncQueries, QueryDsodDisplayItemList, DsodDisplayItemSet);
            addFinalTaskAfterWaitingForODataSyncTasks(asyncQueries, QueryDsodCriteriaList, DsodCriteriaSet);
            addFinalTaskAfterWaitingForODataSyncTasks(asyncQueries, QueryDsodGroupingList, DsodGroupingSet);
            addFinalTaskAfterWaitingForODataSyncTasks(asyncQueries, QueryDsodSortingList, DsodSortingSet);
            addFinalTaskAfterWaitingForODataSyncTasks(asyncQueries, QueryXlrReportStructureList, XlrReportStructureSet);
            addFinalTaskAfterWaitingForODataSyncTasks(asyncQueries, QueryXlrStructRequestList, XlrStructRequestSet);
            addFinalTaskAfterWaitingForODataSyncTasks(asyncQueries, QueryXlrStructRequestParentList, XlrStructRequestParentSet);
            addFinalTaskAfterWaitingForODataSyncTasks(asyncQueries, QueryXlrStructResponseList, XlrStructResponseSet);
            addFinalTaskAfterWaitingForODataSyncTasks(asyncQueries, QueryXlrStructResponseNodeList, XlrStructResponseNodeSet);
            addFinalTaskAfterWaitingForODataSyncTasks(asyncQueries, QueryXlrStructResponseLevelList, XlrStructResponseLevelSet);
            addFinalTaskAfterWaitingForODataSyncTasks(asyncQueries, QueryXlrStructResponseLeafList, XlrStructResponseLeafSet);

            // Gets only the types that had at least one non-null query; types with no queries have
            // no entry at all.
            WaitAndFetchResults(asyncQueries);
        }

        /// <summary>
        /// Any assignment in UpdateInstanceWithResults can store a null returned by TaskCompleted.
        /// Swapping each null for a new empty collection lets later code enumerate every set
        /// without null checks, and collections that already hold data are left untouched.
        /// </summary>
        internal override void PostUpdateInstanceWithResults()
        {
            XlrTemplateFileSet = XlrTemplateFileSet ?? new DataServiceCollection<XlrTemplateFile>();
            XlrTemplateSet = XlrTemplateSet ?? new DataServiceCollection<XlrTemplate>();
            XlrTemplateParameterSet = XlrTemplateParameterSet ?? new DataServiceCollection<XlrTemplateParameter>();
            XlrTemplateParamInputSet = XlrTemplateParamInputSet ?? new DataServiceCollection<XlrTemplateParamInput>();
            XlrTemplateParamValueSet = XlrTemplateParamValueSet ?? new DataServiceCollection<XlrTemplateParamValue>();
            DsodSet = DsodSet ?? new DataServiceCollection<Dsod>();
            DsodSetSet = DsodSetSet ?? new DataServiceCollection<DsodSet>();
            DsodStructureRequestSet = DsodStructureRequestSet ?? new DataServiceCollection<DsodStructureRequest>();
            DsodDisplayItemSet = DsodDisplayItemSet ?? new DataServiceCollection<DsodDisplayItem>();
            DsodCriteriaSet = DsodCriteriaSet ?? new DataServiceCollection<DsodCriteria>();
            DsodGroupingSet = DsodGroupingSet ?? new DataServiceCollection<DsodGrouping>();
            DsodSortingSet = DsodSortingSet ?? new DataServiceCollection<DsodSorting>();
            XlrReportStructureSet = XlrReportStructureSet ?? new DataServiceCollection<XlrReportStructure>();
            XlrStructRequestSet = XlrStructRequestSet ?? new DataServiceCollection<XlrStructRequest>();
            XlrStructRequestParentSet = XlrStructRequestParentSet ?? new DataServiceCollection<XlrStructRequestParent>();
            XlrStructResponseSet = XlrStructResponseSet ?? new DataServiceCollection<XlrStructResponse>();
            XlrStructResponseNodeSet = XlrStructResponseNodeSet ?? new DataServiceCollection<XlrStructResponseNode>();
            XlrStructResponseLevelSet = XlrStructResponseLevelSet ?? new DataServiceCollection<XlrStructResponseLevel>();
            XlrStructResponseLeafSet = XlrStructResponseLeafSet ?? new DataServiceCollection<XlrStructResponseLeaf>();
        }

        /// <summary>
        /// Takes one entity Type, stores the TaskCompleted result for it in the matching collection
        /// field, and reports whether the dictionary is now empty.
        /// </summary>
        internal override bool UpdateInstanceWithResults(Dictionary<Type, object> asyncQueries, Type type)
        {
            // Passed as the out argument to whichever TaskCompleted call runs. The return value is
            // based on the dictionary count, not on this flag.
            bool isTaskCompleted = false;

            // The types are tested with separate if statements rather than else-if. They are all
            // distinct, so at most one branch runs; a Type not listed here changes no field.
            if (type == typeof(XlrTemplate))
            {
                // Replaces the whole field with the value TaskCompleted returns, which may be a
                // different collection object from the one the queries were given.
                XlrTemplateSet = TaskCompleted<XlrTemplate>(type, asyncQueries, out isTaskCompleted);
            }
            if (type == typeof(XlrTemplateFile))
            {
                XlrTemplateFileSet = TaskCompleted<XlrTemplateFile>(type, asyncQueries, out isTaskCompleted);
            }
            if (type == typeof(XlrTemplateParameter))
            {
                XlrTemplateParameterSet = TaskCompleted<XlrTemplateParameter>(type, asyncQueries, out isTaskCompleted);
            }
            if (type == typeof(XlrTemplateParamInput))
            {
                XlrTemplateParamInputSet = TaskCompleted<XlrTemplateParamInput>(type, asyncQueries, out isTaskCompleted);
            }
            if (type == typeof(XlrTemplateParamValue))
            {
                XlrTemplateParamValueSet = TaskCompleted<XlrTemplateParamValue>(type, asyncQueries, out isTaskCompleted);
            }
            if (type == typeof(Dsod))
            {
                // The Dsod results go into the field named DsodSet, while the entity type DsodSet
                // is stored in DsodSetSet below; the two names are easy to swap when editing.
                DsodSet = TaskCompleted<Dsod>(type, asyncQueries, out isTaskCompleted);
            }
            if (type == typeof(DsodSet))
            {
                DsodSetSet = TaskCompleted<DsodSet>(type, asyncQueries, out isTaskCompleted);
            }
            if (type == typeof(DsodStructureRequest))
            {
                DsodStructureRequestSet = TaskCompleted<DsodStructureRequest>(type, asyncQueries, out isTaskCompleted);
            }
            if (type == typeof(DsodDisplayItem))
            {
                DsodDisplayItemSet = TaskCompleted<DsodDisplayItem>(type, asyncQueries, out isTaskCompleted);
            }
            if (type == typeof(DsodCriteria))
            {
                DsodCriteriaSet = TaskCompleted<DsodCriteria>(type, asyncQueries, out isTaskCompleted);
            }
            if (type == typeof(DsodGrouping))
            {
                DsodGroupingSet = TaskCompleted<DsodGrouping>(type, asyncQueries, out isTaskCompleted);
            }
            if (type == typeof(DsodSorting))
            {
                DsodSortingSet = TaskCompleted<DsodSorting>(type, asyncQueries, out isTaskCompleted);
            }
            if (type == typeof(XlrReportStructure))
            {
                XlrReportStructureSet = TaskCompleted<XlrReportStructure>(type, asyncQueries, out isTaskCompleted);
            }
            if (type == typeof(XlrStructRequest))
            {
                XlrStructRequestSet = TaskCompleted<XlrStructRequest>(type, asyncQueries, out isTaskCompleted);
            }
            if (type == typeof(XlrStructRequestParent))
            {
                XlrStructRequestParentSet = TaskCompleted<XlrStructRequestParent>(type, asyncQueries, out isTaskCompleted);
            }
            if (type == typeof(XlrStructResponse))
            {
                XlrStructResponseSet = TaskCompleted<XlrStructResponse>(type, asyncQueries, out isTaskCompleted);
            }
            if (type == typeof(XlrStructResponseNode))
            {
                XlrStructResponseNodeSet = TaskCompleted<XlrStructResponseNode>(type, asyncQueries, out isTaskCompleted);
            }
            if (type == typeof(XlrStructResponseLevel))
            {
                XlrStructResponseLevelSet = TaskCompleted<XlrStructResponseLevel>(type, asyncQueries, out isTaskCompleted);
            }
            if (type == typeof(XlrStructResponseLeaf))
            {
                // Last of the types handled here. A type queued elsewhere but not matched in this
                // method would keep its entry in the dictionary, and this method would never
                // return true.
                XlrStructResponseLeafSet = TaskCompleted<XlrStructResponseLeaf>(type, asyncQueries, out isTaskCompleted);
            }

            // True only when no entries remain in asyncQueries. This method removes none itself,
            // so the result depends on entries removed by TaskCompleted or by the caller; with
            // three types still present it returns false.
            return asyncQueries.Count == 0;
        }
    }
}
