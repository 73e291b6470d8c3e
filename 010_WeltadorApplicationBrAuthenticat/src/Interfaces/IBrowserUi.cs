using System;

namespace Weltador.Application.Br.Authenticator.Interfaces
{
   /// <summary>
   /// Exposes specific interface that is needed to navigate to the expected url and capture valid response url.
   /// </summary>
   public interface IBrowserUi : IDisposable
   {
      /// <summary>
      /// Navigate to specified url
      /// </summary>
      void Navigate(string url);

      /// <summary>
      /// Browser UI navigate error event
      /// </summary>
      event EventHandler<BrowserUiNavigateErrorEventArgs> BrowserUiNavigateError;

      /// <summary>
      /// Browser UI navigation completed event
      /// </summary>
      event EventHandler<BrowserUiDocumentCompletedEventArgs> BrowserUiDocumentCompleted;
   }
}
