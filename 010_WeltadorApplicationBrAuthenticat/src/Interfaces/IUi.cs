using System;

namespace Weltador.Application.Br.Authenticator.Interfaces
{
   /// <summary>
   /// Exposes UI lifetime management
   /// </summary>
   public interface IUi : IDisposable
   {
      /// <summary>
      /// Exposes <see cref="UiClosed"/> event that invoked when UI closed.
      /// </summary>
      event EventHandler UiClosed;

      /// <summary>
      /// Will show UI
      /// </summary>
      /// <param name="browser">browser control to set as content</param>
      void ShowUi(IBrowserUi browser);

      /// <summary>
      /// True when user closed UI
      /// </summary>
      bool IsUserClosed { get; }

      /// <summary>
      /// Will hide UI
      /// </summary>
      void HideUi();
   }

}
