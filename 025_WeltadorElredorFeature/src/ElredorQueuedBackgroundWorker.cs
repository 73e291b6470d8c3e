/*
 * Queues SQL selects and activity calls as deferred jobs and passes them one at a time to
 * ElredorBackgroundWorker, with no more than a fixed number in flight. Each Invoke method wraps
 * its request in a closure that returns a handle, adds it to a blocking collection, and, under a
 * lock, makes sure a consumer task is running. For each job the consumer takes a semaphore slot
 * and runs the closure through the ISynchronizeInvoke target. The callback wrappers give the slot
 * back when the call finishes, fails or is cancelled. Cancel can be called directly, from Dispose
 * or on feature deactivation; it tears down the queue, token and consumer and creates fresh ones.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using Weltador.Elredor.Data;
using Weltador.Elredor.AccessProvider.PLSQL;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Explorer.Interfaces;
using System.ComponentModel;

namespace Weltador.Elredor.Feature
{
   /// <summary>
	/// This class works as a back ground worker for a given queue of jobs. 
	/// Capable of executing Activies and queries asynchronously. 
	/// We will keep adding jobs to this class and it will be processed in the mean time.
	/// </summary>
   [EditorBrowsable(EditorBrowsableState.Never)]
   public sealed class ElredorQueuedBackgroundWorker : IDisposable
   {
      #region Member Attributes
      /// <summary>
      /// Pending jobs. Each returns the background call's handle, or null if it was cancelled
      /// before it started. Cancel completes, disposes and replaces this instance.
      /// </summary>
      private BlockingCollection<Func<string>> mDeferredJobs;
      /// <summary>
      /// Counts free job slots and starts at maxThreads. With maxThreads 2, a third job blocks the
      /// consumer in Wait until a wrapper releases a slot. Dispose sets it to null, which is why
      /// every use checks for null.
      /// </summary>
      private SemaphoreSlim mSemaphore;
      /// <summary>
      /// Null or completed means ProcessQueue must start a new consumer before queued jobs are
      /// taken.
      /// </summary>
      private Task mJobProcessor;
      /// <summary>
      /// Held weakly. If the target has been collected, the consumer still takes jobs off the queue
      /// but does not run them.
      /// </summary>
      private WeakReference mInvoker;

      /// <summary>
      /// Shared by the consumer loop, the wrappers and the enqueue paths. Cancel cancels, disposes
      /// and replaces it, so each job captures the token that was current when it was queued.
      /// </summary>
      private CancellationTokenSource mCancellationToken;
      /// <summary>
      ///  How many max threads we will run per each ElredorBackgroundWorker
      /// </summary>
      private int mMaxThreadCount;

      /// <summary>
      /// Running jobs handles or the thread guids
      /// </summary>
      private ConcurrentBag<string> mRunningBackgroundJobs;
      /// <summary>
      /// Use to lock any managed resource / Locking an object
      /// </summary>
      private readonly object mLockObject;
      #endregion

      #region Construction
      public ElredorQueuedBackgroundWorker(ISynchronizeInvoke invoker, int maxThreads)
      {
         this.mInvoker = new WeakReference(invoker);
         this.mMaxThreadCount = maxThreads;
         // Initial and maximum count are both maxThreads, so at most that many jobs hold a slot at
         // once.
         mSemaphore = new SemaphoreSlim(mMaxThreadCount, mMaxThreadCount);
         mCancellationToken = new CancellationTokenSource();
         mDeferredJobs = new BlockingCollection<Func<string>>();
         mRunningBackgroundJobs = new ConcurrentBag<string>();
         mLockObject = new object();
      }

      /// <summary>
      /// Hash codes of features whose deactivation is already hooked, so the handler is subscribed
      /// once per feature.
      /// </summary>
      private HashSet<int> registeredFeatures;
      private HashSet<int> RegisteredFeatures
      {
         get
         {
            if (registeredFeatures == null)
            {
               registeredFeatures = new HashSet<int>();
            }
            return registeredFeatures;
         }
      }

      /// <summary>
      /// Register cancellation for all the feature window
      /// </summary>
      private void RegisterCancellation()
      {
         // Only this policy ties the worker to the active feature. With any other value nothing is
         // subscribed, and only an explicit Cancel or Dispose stops jobs.
         if (this.CancellationPolicy == ElredorQueuedBackgroundWorkerCancellationPolicy.AutomaticCancelOnNavigationDeactivating)
         {
            IElredorExplorer explorer = IElredorApplication.GetExplorerFromCurrentThread();
            if (explorer != null)
            {
               IElredorExplorerNavigationNotificationService navigation = explorer.NavigationNotification;
               if (navigation != null && navigation.ActiveFeature != null)
               {
                  //Register featuer window lifetime or visibility
                  if (!RegisteredFeatures.Contains(navigation.ActiveFeature.GetHashCode()))
                  {
                     // Keying on the feature's hash code means repeat requests while the same
                     // feature is active add no extra subscription.
                     RegisteredFeatures.Add(navigation.ActiveFeature.GetHashCode());
                     navigation.NavigateFeatureDeactivating += NavigationNotification_NavigateFeatureDeactivating;
                  }
               }
            }
         }
      }

      /// <summary>
      /// Forgets the active feature, unhooks itself and cancels everything queued or running, so
      /// jobs started for a feature do not outlive its deactivation.
      /// </summary>
      void NavigationNotification_NavigateFeatureDeactivating(object sender, ElredorNavigationEventArgs e)
      {
         // Looks up the navigation service again from the current thread's explorer instead of
         // using the event sender.
         IElredorExplorerNavigationNotificationService navigation = IElredorApplication.GetExplorerFromCurrentThread().NavigationNotification;

         if (navigation.ActiveFeature != null && RegisteredFeatures.Contains(navigation.ActiveFeature.GetHashCode()))
         {
            RegisteredFeatures.Remove(navigation.ActiveFeature.GetHashCode());
         }
         navigation.NavigateFeatureDeactivating -= NavigationNotification_NavigateFeatureDeactivating;
         this.Cancel();
      }
      /// <summary>
      /// Invokes a SQL select command and tells the UI thread to invoke the given call back function after the results are gathered.
      /// </summary>
      /// <param name="commandText">Command Text</param>
      /// <param name="callBack">Call back function, takes data table as the input</param>
      public void InvokeSQLSelectCommand(String commandText, Action<ElredorDataTable> callBack,
         List<ElredorBindVariable> bindVariables = null, Func<Exception, bool> exceptionCallback = null,
         ElredorAsyncOption options = ElredorAsyncOption.FeatureLifetime, ElredorQueryOptions queryOptions = null,
         Action cancelCallback = null, int timeout = -1, string callerInformation = null)
      {
         // Adapts the Action callback to the Func overload by returning true after it runs, so
         // both overloads share one queuing path.
         InvokeSQLSelectCommand(commandText, delegate(ElredorDataTable table)
         {
            callBack.Invoke(table);
            return true;
         }, bindVariables, exceptionCallback, options, queryOptions, cancelCallback, timeout, callerInformation);
      }
      #endregion

      /// <summary>
      /// Invokes a SQL select command with a call back function that returns a value.
      /// </summary>
      public void InvokeSQLSelectCommand(String commandText, Func<ElredorDataTable, bool> callBack,
         List<ElredorBindVariable> bindVariables = null, Func<Exception, bool> exceptionCallback = null,
         ElredorAsyncOption options = ElredorAsyncOption.FeatureLifetime, ElredorQueryOptions queryOptions = null,
         Action cancelCallback = null, int timeout = -1, string callerInformation = null)
      {
         // Deactivation is hooked before the cancellation check, so this happens even when the
         // request is not queued.
         RegisterCancellation();
         // If the current token is already cancelled, the request is not queued; only its cancel
         // callback runs, on the caller's thread.
         if (mCancellationToken.IsCancellationRequested)
         {
            if (cancelCallback != null)
            {
               cancelCallback.Invoke();
            }
         }
         else
         {
            // Captured now because Cancel swaps in a new source; the job must still see that its
            // own token was cancelled.
            CancellationToken jobToken = mCancellationToken.Token;
            mDeferredJobs.Add(
              () =>
              {
                 // Checked again when the job runs, since cancellation can come while it waits in
                 // the queue or while Cancel drains it.
                 if (jobToken.IsCancellationRequested)
                 {
                    if (cancelCallback != null)
                    {
                       cancelCallback.Invoke();
                    }
                    return null;
                 }
                 // Returns the handle from ElredorBackgroundWorker. The wrappers release the slot
                 // the consumer took once the call ends in results, an exception or cancellation.
                 return ElredorBackgroundWorker.InvokeSQLSelectCommand(commandText,
                  (results) => this.SelectCallBackWrapper(callBack, results), bindVariables, (ex) => this.ExceptionCallBackWrapper(exceptionCallback, ex), options, queryOptions, () => this.CancelCallBackWrapper(cancelCallback), timeout, callerInformation);
              });
            // The lock stops two callers, or a caller and Cancel, from starting two consumers or
            // starting one while the queue is being swapped.
            lock (mLockObject)
            {
               ProcessQueue();
            }
         }
      }
      /// <summary>
      /// Same queuing path as the SQL overload, but it runs an activity handler of type
      /// TActivityHandler and passes the typed result to callBack.
      /// </summary>
      public void InvokeActivity<TActivityHandler, TResult>(Func<TActivityHandler, TResult> action,
         Action<TResult> callBack, Func<Exception, bool> exceptionCallback = null,
         ElredorAsyncOption options = ElredorAsyncOption.FeatureLifetime, Action cancelCallback = null, int timeout = -1)
         where TActivityHandler : ElredorActivityHandlerBase, new()
      {
         RegisterCancellation();
         if (mCancellationToken.IsCancellationRequested)
         {
            if (cancelCallback != null)
            {
               cancelCallback.Invoke();
            }
         }
         else
         {
            CancellationToken jobToken = mCancellationToken.Token;
            mDeferredJobs.Add(
               () =>
               {
                  if (jobToken.IsCancellationRequested)
                  {
                     if (cancelCallback != null)
                     {
                        cancelCallback.Invoke();
                     }
                     return null;
                  }
                  return ElredorBackgroundWorker.InvokeActivity<TActivityHandler, TResult>(action,
                     (result) => this.ActivityCallBackWrapper(callBack, result),
                     (ex) => this.ExceptionCallBackWrapper(exceptionCallback, ex),
                     options, () => this.CancelCallBackWrapper(cancelCallback), timeout);
               });
            lock (mLockObject)
            {
               ProcessQueue();
            }
         }
      }
      /// <summary>
      /// Main body that handles processing the deferred queue, execute it and clean the queue. Spanws a new thread and execute
      /// functions from a concurrent queue.
      /// </summary>
      private void ProcessQueue()
      {
         //worker is already running.. wait for another cycle
         if (this.mJobProcessor == null || this.mJobProcessor.IsCompleted)
         {
            // The consumer serves many jobs. GetConsumingEnumerable waits for more work and ends
            // only when the token is cancelled or adding is completed, so one task normally runs
            // until Cancel.
            mJobProcessor = Task.Factory.StartNew(
               () =>
               {
                  try
                  {
                     // The enumerable is bound to the collection that exists when the task starts.
                     // After Cancel completes that collection the loop ends, and the next request
                     // starts a task on the new collection.
                     foreach (var deferredJob in mDeferredJobs.GetConsumingEnumerable(mCancellationToken.Token))
                     {
                        if (mCancellationToken != null)
                        {
                           // Stops before taking a slot if cancellation arrived while the job was
                           // being dequeued.
                           mCancellationToken.Token.ThrowIfCancellationRequested();
                        }
                        if (mSemaphore != null)
                        {
                           // Blocks the whole loop, not just this job, until a slot is free. This
                           // is what caps the number of calls in flight.
                           mSemaphore.Wait(mCancellationToken.Token);
                        }
                        if (mInvoker != null && mInvoker.IsAlive)
                        {
                           ISynchronizeInvoke delegateInvoker = mInvoker.Target as ISynchronizeInvoke;
                           // ISynchronizeInvoke.Invoke runs the job on the invoker's thread and
                           // waits for it, so the cancellation check and the start of the
                           // background call happen there, and the handle comes back to this task.
                           if (delegateInvoker != null)
                           {
                              //Execute jobs
                              string handle = (string)delegateInvoker.Invoke(deferredJob, null);
                              // A job cancelled before it ran starts no call, so no wrapper gives
                              // its slot back.
                              if (handle == null && mSemaphore != null)
                              {
                                 mSemaphore.Release();
                              }
                              // Null handles are stored too; Cancel skips them when it cancels
                              // running calls.
                              mRunningBackgroundJobs.Add(handle);
                           }
                        }
                     }
                  }
                  catch (OperationCanceledException opEx)
                  {
                     // Cancellation ends the consumer and is only traced.
                     ElredorTrace.WriteLine("ElredorQueuedBackgroundWorker OperationCanceled", opEx.Message);
                  }
                  catch (Exception ex)
                  {
                     // Any other error also ends the consumer and is only traced. Because the task
                     // is then complete, the next request starts a new one.
                     ElredorTrace.WriteLine("ElredorQueuedBackgroundWorker", ex.Message);
                  }
               }
               , mCancellationToken.Token, TaskCreationOptions.None, TaskScheduler.Default);
         }
      }

      #region Public Interface

      /// <summary>
      /// Setting the Cancellation policy
      /// </summary>
      /// 
      [EditorBrowsable(EditorBrowsableState.Advanced)]
      public ElredorQueuedBackgroundWorkerCancellationPolicy CancellationPolicy { get; set; }

      /// <summary>
      /// Cancelling all the deferred jobs in the queue and running jobs
      /// </summary>
      public void Cancel()
      {
         // Takes the same lock as the enqueue paths, so no consumer starts on the old queue during
         // teardown.
         lock (mLockObject)
         {
            // Completing adding ends the consumer's loop once the collection is empty and rejects
            // further adds to this collection.
            mDeferredJobs.CompleteAdding();

            mCancellationToken.Cancel();

            //Cancel running tasks 
            string guid = String.Empty;
            // Cancels each started background call by its handle. Null or empty entries come from
            // jobs that never started.
            while (mRunningBackgroundJobs.TryTake(out guid))
            {
               if (!String.IsNullOrEmpty(guid))
               {
                  ElredorBackgroundWorker.CancelAsyncInvoke(guid);
               }
            }
            //Process un-enqueued deferred jobs
            while (mDeferredJobs.TryTake(out Func<string> job))
            {
               // Jobs still queued run here on the calling thread. Their captured token is now
               // cancelled, so each one only invokes its cancel callback and returns null.
               job();
            }

            mDeferredJobs.Dispose();
            mCancellationToken.Dispose();
            //Reinitialize on calcel call
            mDeferredJobs = new BlockingCollection<Func<string>>();
            mJobProcessor = null;
            mCancellationToken = new CancellationTokenSource();
         }
      }
      #endregion

      #region Wrapper

      /// <summary>
      /// Skips the user callback if the worker is cancelled by the time results arrive, but frees
      /// the slot even if the callback throws.
      /// </summary>
      private void SelectCallBackWrapper(Func<ElredorDataTable, bool> callBack, ElredorDataTable results)
      {
         try
         {
            if (callBack != null && !mCancellationToken.IsCancellationRequested)
            {
               callBack.Invoke(results);
            }
         }
         finally
         {
            if (mSemaphore != null)
            {
               mSemaphore.Release();
            }
         }
      }

      /// <summary>
      /// Same rule as the select wrapper, applied to activity results.
      /// </summary>
      private void ActivityCallBackWrapper<TResult>(Action<TResult> callBack, TResult result)
      {
         try
         {
            if (callBack != null && !mCancellationToken.IsCancellationRequested)
            {
               callBack.Invoke(result);
            }
         }
         finally
         {
            if (mSemaphore != null)
            {
               mSemaphore.Release();
            }
         }
      }

      /// <summary>
      /// Frees the slot before the user handler runs. Returns the handler's answer, or false when
      /// no handler was given.
      /// </summary>
      private bool ExceptionCallBackWrapper(Func<Exception, bool> exceptionCallback, Exception ex)
      {
         if (mSemaphore != null)
         {
            mSemaphore.Release();
         }
         if (exceptionCallback != null)
         {
            return exceptionCallback.Invoke(ex);
         }
         return false;
      }

      /// <summary>
      /// Runs the user cancel callback, then frees the slot even if that callback throws.
      /// </summary>
      private void CancelCallBackWrapper(Action cancelCallback)
      {
         try
         {
            if (cancelCallback != null)
            {
               cancelCallback.Invoke();
            }
         }
         finally
         {
            if (mSemaphore != null)
            {
               mSemaphore.Release();
            }
         }
      }

      #endregion


      #region IDisposable
      /// <summary>
      /// Unhooks navigation, cancels, then disposes the queue, token and semaphore. The semaphore
      /// is set to null, so callbacks that arrive later skip the release.
      /// </summary>
      public void Dispose()
      {
         IElredorExplorer explorer = IElredorApplication.GetExplorerFromCurrentThread();
         if (explorer != null && explorer.NavigationNotification != null)
         {
            explorer.NavigationNotification.NavigateFeatureDeactivating -= NavigationNotification_NavigateFeatureDeactivating;
         }
         RegisteredFeatures.Clear();
         if (mCancellationToken != null)
         {
            // Cancel creates a new token and queue; those are the ones disposed right after it.
            this.Cancel();
            mCancellationToken.Dispose();
         }
         if (mDeferredJobs != null)
         {
            mDeferredJobs.Dispose();
         }
         if (this.mSemaphore != null)
         {
            this.mSemaphore.Dispose();
            this.mSemaphore = null;
         }
         // With the field null, the consumer's invoker check fails for any job it still takes.
         mInvoker.Target = null;
         mInvoker = null;
      }
      #endregion
   }
}
