/*
 * Base for containers that run several OData queries in parallel and wait for all of them.
 * FetchResultsAsync runs the subclass's ThreadExecuteAndFetchResults on a new thread and blocks
 * until it ends. That override starts the loads and calls WaitAndFetchResults, which polls
 * UpdateInstanceWithResults for each pending type and finally calls PostUpdateInstanceWithResults.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.ComponentModel;
using System;
using Microsoft.OData.Client;
using Weltador.Application.Br.Server.Interfaces;

namespace Weltador.Application.Br.Server.Impl
{
    /// <summary>
    /// Class CrudContainer
    /// </summary>
    /// <remarks>Generated code, do not modify</remarks>
    internal class CrudContainer<T2, T3> : ICrudContainer<T2>
    {
        internal T2 Service { get; set; }
        internal T3 Container { get; set; }

        internal CrudContainer(T2 service, T3 container)
        {
            Container = container;
            Service = service;
        }

        internal virtual void ThreadExecuteAndFetchResults()
        {
        }

        internal void FetchResultsAsync()
        {
            // Join blocks the caller until the worker thread ends, so the result collections are
            // in place when this method returns.
            Thread client = new Thread(new ThreadStart(ThreadExecuteAndFetchResults) + (() => { }));
            client.Start();
            client.Join();
        }

        internal DataServiceCollection<T> TaskCompleted<T>(Type type, Dictionary<Type, object> asyncQueries, out bool completed)
        {
            // Defaults to true, so a call with a non-matching type counts as done and returns
            // null.
            completed = true;
            if (typeof(T) == type)
            {
                Task<DataServiceCollection<T>> task = (Task<DataServiceCollection<T>>)asyncQueries[typeof(T)];
                // IsCompleted is also true for cancelled and faulted tasks. The inner check tells
                // them apart and throws, leaving that task in the dictionary.
                if (task.IsCompleted || task.IsCanceled || task.IsFaulted)
                {
                    if (task.IsCanceled || task.IsFaulted)
                    {
                        throw new Exception("Task has been cancelled or faulted.");
                    }

                    asyncQueries.Remove(typeof(T));
                    // Result is read only after completion, so it does not block.
                    return task.Result;
                }
                else
                {
                    completed = false;
                }
            }
            return null;
        }

        internal void WaitAndFetchResults(Dictionary<Type, object> asyncQueries)
        {
            bool completed = false;
            // Loops until UpdateInstanceWithResults reports completion, sleeping between passes so
            // that the pool threads finishing the queries get the processor.
            while (!completed)
            {
                completed = true;
                // Keys are copied first because UpdateInstanceWithResults removes entries during
                // the pass, and removing while enumerating Keys directly would throw.
                Type[] types = new Type[asyncQueries.Count];
                asyncQueries.Keys.CopyTo(types, 0);
                foreach (Type type in types)
                {
                    // Each call overwrites completed. The overrides return whether the dictionary
                    // is empty, so the last call of a pass decides whether the loop ends.
                    completed = UpdateInstanceWithResults(asyncQueries, type);
                }
                if (!completed)
                {
                    Thread.Sleep(10);
                }
            }

            PostUpdateInstanceWithResults();
        }

        internal virtual void PostUpdateInstanceWithResults()
        {
        }

        internal virtual bool UpdateInstanceWithResults(Dictionary<Type, object> asyncQueries, Type type)
        {
            return true;
        }
    }
}
