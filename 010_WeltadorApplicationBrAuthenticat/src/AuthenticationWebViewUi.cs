/*
 * Shows a web page through the UI helper as the browser for OpenID sign-in, and waits until
 * navigation reaches the end URL or the window closes. The dispatcher and run methods pass
 * straight through to the helper. InvokeAsync creates a window and a browser control and hooks
 * three handlers to one semaphore. The result starts as UserCancel, and only the two browser
 * handlers turn it into Success. Serialization keeps just IsUserClosed and the helper's type name,
 * and rebuilds the helper from that type.
 */
using IdentityModel.OidcClient.Browser;
using Weltador.Application.Br.Authenticator.Interfaces;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.Serialization;

namespace Weltador.Application.Br.Authenticator
{
   [Serializable]
   public class AuthenticationWebViewUi : IBrowser, ISerializable
   {
      /// <summary>
      /// Source of every window, browser control and dispatcher call; the public constructor
      /// rejects null.
      /// </summary>
      private readonly IUiHelper uiHelper;

      /// <summary>
      /// Copied from the window in InvokeAsync's finally block, so it reflects the latest sign-in
      /// attempt, also after cancellation or an exception.
      /// </summary>
      public bool IsUserClosed { get; private set; }

      public AuthenticationWebViewUi(IUiHelper uiHelper)
      {
         // A null helper raises a plain System.Exception, not an ArgumentException subtype.
         this.uiHelper = uiHelper ?? throw new Exception($"Argument UI Helper should be of type {typeof(IUiHelper)}" +
            $"and cannot be null.");
      }

      public bool InvokeAsync<TResult>(Func<TResult> callback, object currentDispatcher)
      {
         return uiHelper.InvokeAsync(callback, currentDispatcher);
      }

      public void BeginInvokeShutdown(object currentDispatcher)
      {
         uiHelper.BeginInvokeShutdown(currentDispatcher);
      }

      public void Run()
      {
         uiHelper.Run();
      }

      public object GetCurrentDispatcher()
      {
         return uiHelper.GetCurrentDispatcher();
      }

      public async Task<BrowserResult> InvokeAsync(BrowserOptions options, CancellationToken token = default)
      {
         // Both objects are disposed when the using blocks end, which comes after the finally
         // block has hidden the window.
         using (var ui = uiHelper.InvokeUi() ?? throw new Exception("UI cannot be null"))
         using (var webBrowserUi = uiHelper.GetBrowserUi() ?? throw new Exception("Browser UI cannot be null"))
         {
            // No small capacity, so a second Release, for example a close after success, only
            // leaves an unused count.
            var signal = new SemaphoreSlim(0);

            // If the window closes before an end URL is seen, only the close handler releases the
            // semaphore, so this default is returned.
            var result = new BrowserResult
            {
               ResultType = BrowserResultType.UserCancel
            };

            void UiClosedHandler(object o, EventArgs e)
            {
               signal.Release();
            }

            ui.UiClosed += UiClosedHandler;

            void OnBrowserUiNavigateError(object o, BrowserUiNavigateErrorEventArgs e)
            {
               // Prefix match on the raw error URL: a failed load of the end URL still counts as
               // success, because the URL itself carries the response.
               if (!e.Url.StartsWith(options.EndUrl))
               {
                  return;
               }

               // Cancelling stops the control from handling the failed navigation further.
               e.Cancel = true;

               result.ResultType = BrowserResultType.Success;
               result.Response = e.Url;

               signal.Release();
            }

            void OnBrowserUiDocumentCompleted(object o, BrowserUiDocumentCompletedEventArgs e)
            {
               // AbsoluteUri is the normalized form, so EndUrl must match it, for example a
               // lowercase scheme and host.
               if (!e.Url.AbsoluteUri.StartsWith(options.EndUrl))
               {
                  return;
               }

               result.ResultType = BrowserResultType.Success;
               result.Response = e.Url.AbsoluteUri;

               signal.Release();
            }

            webBrowserUi.BrowserUiNavigateError += OnBrowserUiNavigateError;
            webBrowserUi.BrowserUiDocumentCompleted += OnBrowserUiDocumentCompleted;

            try
            {
               // The window is shown with the browser control before navigation starts.
               ui.ShowUi(webBrowserUi);
               webBrowserUi.Navigate(options.StartUrl);

               // Completes on the first release. A cancelled token throws
               // OperationCanceledException instead; the finally block still runs, but no result
               // is returned.
               await signal.WaitAsync(token);
            }
            finally
            {
               IsUserClosed = ui.IsUserClosed;
               ui.HideUi();
            }
            return result;
         }
      }

      /// <summary>
      /// Only the flag and the helper's type name are written, so none of the helper's own state
      /// survives. SetType makes deserialization use this class's constructor.
      /// </summary>
      public void GetObjectData(SerializationInfo info, StreamingContext context)
      {
         info.AddValue("IsUserClosed", IsUserClosed);
         if (uiHelper != null)
         {
            info.AddValue("uiHelperType", uiHelper.GetType().AssemblyQualifiedName);
         }
         info.SetType(typeof(AuthenticationWebViewUi));
      }

      /// <summary>
      /// The helper type needs a public parameterless constructor, or Activator.CreateInstance
      /// throws.
      /// </summary>
      public AuthenticationWebViewUi(SerializationInfo info, StreamingContext context)
      {
         IsUserClosed = info.GetBoolean("IsUserClosed");
         var uiHelperTypeName = info.GetString("uiHelperType");
         if (!string.IsNullOrEmpty(uiHelperTypeName))
         {
            // Type.GetType returns null for a name it cannot resolve, which leads to the
            // SerializationException below.
            var uiHelperType = Type.GetType(uiHelperTypeName);
            if (uiHelperType != null && typeof(IUiHelper).IsAssignableFrom(uiHelperType))
            {
               uiHelper = (IUiHelper)Activator.CreateInstance(uiHelperType);
            }
            else
            {
               throw new SerializationException($"Failed to create instance of {uiHelperTypeName}");
            }
         }
         else
         {
            throw new SerializationException($"uiHelperType is missing");
         }
      }
   }
}
