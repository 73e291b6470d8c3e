using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Threading;
using Weltador.Elredor.Data;
using Weltador.Elredor.AccessProvider.PLSQL;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Feature
{
   /// <summary>
   /// Runs server calls of a page off the UI thread: a SQL select or an activity runs on a thread of
   /// its own through the application's activity context, and its result, failure or cancellation is
   /// handed back to the thread that started it. Each call is known by a handle (a guid) until it ends.
   /// </summary>
   internal static class ElredorBackgroundWorker
   {
      private sealed class Job
      {
         public volatile bool Cancelled;
         public Action CancelCallback;
         public int Finished;
      }

      private static readonly ConcurrentDictionary<string, Job> runningJobs = new ConcurrentDictionary<string, Job>();

      public static string InvokeSQLSelectCommand(String commandText, Action<ElredorDataTable> callBack,
         List<ElredorBindVariable> bindVariables, Func<Exception, bool> exceptionCallback,
         ElredorAsyncOption options, ElredorQueryOptions queryOptions,
         Action cancelCallback, int timeout, string callerInformation)
      {
         ElredorActivityContext context = IElredorApplication.ElredorApplication.ActivityContext;
         return Start(delegate
         {
            ElredorPLSQLSelectCommand command = new ElredorPLSQLSelectCommand(context, commandText);
            if (bindVariables != null)
            {
               foreach (ElredorBindVariable variable in bindVariables)
                  command.BindVariables.Add(variable);
            }
            if (queryOptions != null)
            {
               command.MaxRows = queryOptions.MaxRows;
               command.SkipRows = queryOptions.SkipRows;
            }
            ElredorDataTable table = command.ExecuteReader();
            return (Action)delegate { callBack(table); };
         }, exceptionCallback, cancelCallback, timeout);
      }

      public static string InvokeActivity<TActivityHandler, TResult>(Func<TActivityHandler, TResult> action,
         Action<TResult> callBack, Func<Exception, bool> exceptionCallback,
         ElredorAsyncOption options, Action cancelCallback, int timeout)
         where TActivityHandler : ElredorActivityHandlerBase, new()
      {
         ElredorActivityContext context = IElredorApplication.ElredorApplication.ActivityContext;
         return Start(delegate
         {
            TActivityHandler handler = new TActivityHandler();
            handler.ActivityContext = context;
            TResult result = action(handler);
            return (Action)delegate { callBack(result); };
         }, exceptionCallback, cancelCallback, timeout);
      }

      /// <summary>
      /// Cancels a running call: its cancel callback runs instead of its result callback.
      /// </summary>
      public static void CancelAsyncInvoke(string handle)
      {
         Job job;
         if (handle != null && runningJobs.TryGetValue(handle, out job))
         {
            job.Cancelled = true;
            Finish(handle, job, null, job.CancelCallback);
         }
      }

      private static string Start(Func<Action> work, Func<Exception, bool> exceptionCallback, Action cancelCallback, int timeout)
      {
         string handle = Guid.NewGuid().ToString();
         Job job = new Job();
         job.CancelCallback = cancelCallback;
         runningJobs[handle] = job;
         // Results go back to the thread that started the call (the page's UI thread): through that
         // thread's explorer window, else through its synchronization context.
         ISynchronizeInvoke explorer = IElredorApplication.GetExplorerFromCurrentThread();
         SynchronizationContext context = SynchronizationContext.Current;
         Action<Action> caller = delegate(Action callback)
         {
            if (explorer != null)
               explorer.BeginInvoke(callback, null);
            else if (context != null)
               context.Post(delegate { callback(); }, null);
            else
               callback();
         };

         Thread thread = new Thread(delegate()
         {
            Action done;
            try
            {
               done = work();
            }
            catch (Exception ex)
            {
               done = delegate
               {
                  if (exceptionCallback == null || !exceptionCallback(ex))
                     ElredorTrace.WriteErrorLine("ElredorBackgroundWorker", ex.Message);
               };
            }
            Finish(handle, job, caller, job.Cancelled ? cancelCallback : done);
         });
         thread.IsBackground = true;
         thread.Name = "ElredorBackgroundWorker";
         thread.Start();

         if (timeout > 0)
         {
            Timer timer = null;
            timer = new Timer(delegate
            {
               timer.Dispose();
               job.Cancelled = true;
               Finish(handle, job, caller, cancelCallback);
            }, null, timeout, Timeout.Infinite);
         }
         return handle;
      }

      /// <summary>
      /// Ends a call once (result, failure, cancel or time-out, whichever comes first).
      /// </summary>
      private static void Finish(string handle, Job job, Action<Action> caller, Action callback)
      {
         if (Interlocked.Exchange(ref job.Finished, 1) != 0)
            return;
         Job removed;
         runningJobs.TryRemove(handle, out removed);
         if (callback == null)
            return;
         if (caller != null)
            caller(callback);
         else
            callback();
      }
   }
}
