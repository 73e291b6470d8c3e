namespace Weltador.Application.Br.Core.UiHelpers
{
   /// <summary>
   /// Parameter is the message to show in the GUI of Excel client.
   /// </summary>
   public interface IErrorCallback
   {
      /// <summary>
      /// fullMsg is passed with message and details separately; isWarning tells warnings from
      /// errors.
      /// </summary>
      void Report(string fullMsg, string message, string details, bool isWarning);

   }
}
