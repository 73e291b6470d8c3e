/*
 * Turns the event-based LoadAsync of a DataServiceCollection into a Task. AsyncQuery subscribes to
 * LoadCompleted, starts the load and builds the task over an ODataAsyncResult that the handler
 * signals. The task therefore completes once the matching load reports back.
 */
using Microsoft.OData.Client;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Weltador.Application.Br.Server.Impl
{
    internal static class ODataAsync
    {
        public static Task<DataServiceCollection<T>> AsyncQuery<T>(this DataServiceCollection<T> data, IQueryable<T> query = null)
        {
            var asyncResult = new ODataAsyncResult();
            Exception thrownException = null;
            EventHandler<LoadCompletedEventArgs> handler = null;
            handler = (sender, e) =>
            {
                // Ignores completions for other queries on the same collection. With no query, or
                // no response object, the first completion is taken.
                if (query == null || e.QueryOperationResponse == null || query.Equals(e.QueryOperationResponse.Query))
                {
                    data.LoadCompleted -= handler;
                    // Recorded before Finish so the end function below sees the error when the
                    // task completes.
                    thrownException = e.Error;
                    asyncResult.Finish();
                }
            };
            data.LoadCompleted += handler;
            if (query == null)
            {
                data.LoadAsync();
            }
            else
            {
                data.LoadAsync(query);
            }

            return Task<DataServiceCollection<T>>.Factory.FromAsync(
                    asyncResult,
                    (r) =>
                    {
                        if (thrownException != null)
                        {
                            // Makes the task faulted, with the load error as its inner exception.
                            throw new AggregateException("Error while fetching the results asynchronously.", thrownException);
                        }
                        else
                        {
                            return data;
                        }
                    });
        }
    }

    internal class ODataAsyncResult : IAsyncResult, IDisposable
    {
        private readonly ManualResetEvent waitHandle = new ManualResetEvent(false);

        public void Finish()
        {
            // Set before the wait handle is signalled, so any waiter that wakes sees IsCompleted
            // as true.
            IsCompleted = true;
            waitHandle.Set();
        }
        public void Dispose()
        {
            waitHandle.Dispose();
        }

        public bool IsCompleted { get; private set; }

        public object AsyncState { get; set; }

        public bool CompletedSynchronously
        {
            get;set;
        }

        public WaitHandle AsyncWaitHandle
        {
            get
            {
                return waitHandle;
            }
        }
    }
}
