/*
 * Runs the writeback entity queries that a caller has set and stores each one's loaded rows in a
 * matching collection. A caller assigns any of the six Query fields, then the base class's
 * FetchResultsAsync runs ThreadExecuteAndFetchResults on a worker thread. That method starts one
 * load per non-null query and hands the pending tasks to WaitAndFetchResults. The wait loop calls
 * UpdateInstanceWithResults for each entity type until every task has been taken out of the
 * dictionary, then PostUpdateInstanceWithResults makes sure no collection field is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.OData.Client;
using Weltador.Application.Br.Server.Interfaces;

namespace Weltador.Application.Br.Server.Impl
{
    /// <summary>
    /// Container holding the writeback queries and their loaded results
    /// </summary>
    internal class BrClientWritebackCrudContainer : CrudContainer<IBrClientWritebackService, BrClientWritebackHandler.DefaultContainer>
    {
        /// <summary>
        /// A query left null is skipped, so its matching collection is not loaded and keeps
        /// whatever it held before.
        /// </summary>
        internal IQueryable<BrClientWritebackHandler.XlrWbCollection> QueryXlrWbCollection;
        internal IQueryable<BrClientWritebackHandler.XlrWbItem> QueryXlrWbItem;
        internal IQueryable<BrClientWritebackHandler.XlrWbFact> QueryXlrWbFact;
        internal IQueryable<BrClientWritebackHandler.XlrWbContent> QueryXlrWbContent;
        internal IQueryable<BrClientWritebackHandler.XlrWbRow> QueryXlrWbRow;
        internal IQueryable<BrClientWritebackHandler.XlrWbSet> QueryXlrWbSet;

        /// <summary>
        /// Each collection is the target of its query's load. When the task completes, the same
        /// object is stored back into the field, because AsyncQuery's task returns the collection
        /// it was called on.
        /// </summary>
        internal DataServiceCollection<BrClientWritebackHandler.XlrWbCollection> XlrWbCollectionSet = new DataServiceCollection<BrClientWritebackHandler.XlrWbCollection>();
        internal DataServiceCollection<BrClientWritebackHandler.XlrWbFact> XlrWbFactSet = new DataServiceCollection<BrClientWritebackHandler.XlrWbFact>();
        internal DataServiceCollection<BrClientWritebackHandler.XlrWbItem> XlrWbItemSet = new DataServiceCollection<BrClientWritebackHandler.XlrWbItem>();
        internal DataServiceCollection<BrClientWritebackHandler.XlrWbContent> XlrWbContentSet = new DataServiceCollection<BrClientWritebackHandler.XlrWbContent>();
        internal DataServiceCollection<BrClientWritebackHandler.XlrWbRow> XlrWbRowSet = new DataServiceCollection<BrClientWritebackHandler.XlrWbRow>();
        internal DataServiceCollection<BrClientWritebackHandler.XlrWbSet> XlrWbSetSet = new DataServiceCollection<BrClientWritebackHandler.XlrWbSet>();

        internal BrClientWritebackCrudContainer(IBrClientWritebackService service, BrClientWritebackHandler.DefaultContainer container)
            : base(service, container)
        {
        }

        internal override void ThreadExecuteAndFetchResults()
        {
            // Keyed by entity type so UpdateInstanceWithResults can find and remove each task. The
            // values are Task<DataServiceCollection<T>> stored as object, which TaskCompleted
            // casts back.
            Dictionary<Type, object> asyncQueries = new Dictionary<Type, object>();
            if (QueryXlrWbCollection != null)
            {
                // AsyncQuery starts the load at once and returns a task that completes when the
                // collection's LoadCompleted event fires for this query.
                asyncQueries.Add(typeof(BrClientWritebackHandler.XlrWbCollection), XlrWbCollectionSet.AsyncQuery(QueryXlrWbCollection));
            }
            if (QueryXlrWbFact != null)
            {
                asyncQueries.Add(typeof(BrClientWritebackHandler.XlrWbFact), XlrWbFactSet.AsyncQuery(QueryXlrWbFact));
            }
            if (QueryXlrWbItem != null)
            {
                asyncQueries.Add(typeof(BrClientWritebackHandler.XlrWbItem), XlrWbItemSet.AsyncQuery(QueryXlrWbItem));
            }
            if (QueryXlrWbContent != null)
            {
                asyncQueries.Add(typeof(BrClientWritebackHandler.XlrWbContent), XlrWbContentSet.AsyncQuery(QueryXlrWbContent));
            }
            if (QueryXlrWbRow != null)
            {
                asyncQueries.Add(typeof(BrClientWritebackHandler.XlrWbRow), XlrWbRowSet.AsyncQuery(QueryXlrWbRow));
            }
            if (QueryXlrWbSet != null)
            {
                asyncQueries.Add(typeof(BrClientWritebackHandler.XlrWbSet), XlrWbSetSet.AsyncQuery(QueryXlrWbSet));
            }
            // Blocks this thread until every started query has finished. With no query set, the
            // dictionary is empty and the wait ends on its first pass.
            WaitAndFetchResults(asyncQueries);
        }

        internal override void PostUpdateInstanceWithResults()
        {
            // TaskCompleted returns null for a task still pending, so a field can be null between
            // polling passes. These assignments guarantee every collection field is non-null when
            // the wait returns.
            XlrWbCollectionSet = XlrWbCollectionSet ?? new DataServiceCollection<BrClientWritebackHandler.XlrWbCollection>();
            XlrWbFactSet = XlrWbFactSet ?? new DataServiceCollection<BrClientWritebackHandler.XlrWbFact>();
            XlrWbItemSet = XlrWbItemSet ?? new DataServiceCollection<BrClientWritebackHandler.XlrWbItem>();
            XlrWbContentSet = XlrWbContentSet ?? new DataServiceCollection<BrClientWritebackHandler.XlrWbContent>();
            XlrWbRowSet = XlrWbRowSet ?? new DataServiceCollection<BrClientWritebackHandler.XlrWbRow>();
            XlrWbSetSet = XlrWbSetSet ?? new DataServiceCollection<BrClientWritebackHandler.XlrWbSet>();
        }

        internal override bool UpdateInstanceWithResults(Dictionary<Type, object> asyncQueries, Type type)
        {
            // Only one of the branches below matches the given type, since each compares against a
            // different entity type.
            bool completed = false;
            if (type == typeof(BrClientWritebackHandler.XlrWbCollection))
            {
                // While the task is pending this assigns null. Once the task is done it assigns
                // the loaded collection and removes the task from the dictionary. A faulted or
                // cancelled task throws out of the wait.
                XlrWbCollectionSet = TaskCompleted<BrClientWritebackHandler.XlrWbCollection>(type, asyncQueries, out completed);
            }
            if (type == typeof(BrClientWritebackHandler.XlrWbFact))
            {
                XlrWbFactSet = TaskCompleted<BrClientWritebackHandler.XlrWbFact>(type, asyncQueries, out completed);
            }
            if (type == typeof(BrClientWritebackHandler.XlrWbItem))
            {
                XlrWbItemSet = TaskCompleted<BrClientWritebackHandler.XlrWbItem>(type, asyncQueries, out completed);
            }
            if (type == typeof(BrClientWritebackHandler.XlrWbContent))
            {
                XlrWbContentSet = TaskCompleted<BrClientWritebackHandler.XlrWbContent>(type, asyncQueries, out completed);
            }
            if (type == typeof(BrClientWritebackHandler.XlrWbRow))
            {
                XlrWbRowSet = TaskCompleted<BrClientWritebackHandler.XlrWbRow>(type, asyncQueries, out completed);
            }
            if (type == typeof(BrClientWritebackHandler.XlrWbSet))
            {
                XlrWbSetSet = TaskCompleted<BrClientWritebackHandler.XlrWbSet>(type, asyncQueries, out completed);
            }
            // True only when no task is left. For example, with three queries started and two
            // done, Count is 1 and the wait loop keeps polling.
            return asyncQueries.Count == 0;
        }
    }
}
