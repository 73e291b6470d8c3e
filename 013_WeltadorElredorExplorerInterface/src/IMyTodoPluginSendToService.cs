using Weltador.Elredor.Core;
using Weltador.Elredor.Data;
using System.Windows.Forms;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// My To-Do send to service.
   /// </summary>
   public interface IMyTodoPluginSendToService
   {
      /// <summary>
      /// Send to colleague.
      /// </summary>
      /// <param name="url">Url address.</param>
      /// <param name="businessObject">The business object.</param>
      /// <param name="receiverList">Receivers.</param>
      /// <param name="title">Title of the message.</param>
      /// <param name="message">Message.</param>
      bool SendToColleague(ElredorUrlAddress url, string businessObject, string receiverList, string title, string message);
      /// <summary>
      /// Sends to colleague as a draft.
      /// </summary>
      /// <param name="url">The url address.</param>
      /// <param name="businessObject">The business object.</param>
      /// <param name="receiverList">The list of receivers.</param>
      /// <param name="title">The title of the message.</param>
      /// <param name="message">The message.</param>
      /// <param name="document">The <see cref="ElredorDataTable"/> corresponding to the active document.</param>
      /// <param name="feature">The feature.</param>
      bool SendToColleagueAsDraft(ElredorUrlAddress url, string businessObject, string receiverList, string title, string message
         , ElredorDataTable document, string feature);
   }
}
