using System;
using System.Threading.Tasks;

namespace Weltador.Application.Br.Authenticator.Interfaces
{
   /// <summary>
   /// Vehicle for exposing UI service during authentication process
   /// </summary>
   public interface IUiHelper
   {
      /// <summary>
      /// Create an <see cref="IUi"/> object
      /// </summary>
      IUi InvokeUi();

      /// <summary>
      /// Create object that implements <see cref="IBrowserUi"/>. 
      /// Object will be set as content and target for <see cref="BrowserUiNavigateError"/> and <see cref="BrowserUiDocumentCompleted"/> handlers.
      /// </summary>
      IBrowserUi GetBrowserUi();

      /// <summary>
      /// Create and execute task using dispatcher object
      /// </summary>
      /// <typeparam name="TResult">Task's return type</typeparam>
      /// <param name="currentDispatcher">It could be object that implements Dispatcher for example, it is up to the caller to figure out what object must be passed</param>
      ///<param name="callback"> Task that going to be executed</param>
      bool InvokeAsync<TResult>(Func<TResult> callback, object currentDispatcher);

      /// <summary>
      /// Shutdown the main thread
      /// </summary>
      void BeginInvokeShutdown(object currentDispatcher);

      /// <summary>
      /// Get current dispatcher
      /// </summary>
      /// <returns>An object of type <see cref="object"/>depending on the type of the dispatcher</returns>
      object GetCurrentDispatcher();

      /// <summary>
      /// Run main thread for specified object
      /// </summary>
      void Run();
   }
}
