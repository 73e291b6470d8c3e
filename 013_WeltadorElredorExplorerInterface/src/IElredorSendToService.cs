using System.Windows.Forms;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Service for send option.
   /// </summary>
   public interface IElredorSendToService
   {
      /// <summary>
      /// Creates a .NET <see cref="ElredorSendToProvider"/> object.
      /// </summary>
      /// <param name="sendToMenuItem"></param>
      /// <returns></returns>
      ElredorSendToProvider CreateSendToProvider(ToolStripMenuItem sendToMenuItem);
      /// <summary>
      /// Adds a <see cref="ElredorSendToProvider"/> object to the collection.
      /// </summary>
      /// <param name="sendToProvider"></param>
      void AddSendToProvider(ElredorSendToProvider sendToProvider);
      /// <summary>
      /// Removes a <see cref="ElredorSendToProvider"/> object from the collection.
      /// </summary>
      /// <param name="sendToProvider"></param>
      void RemoveSendToProvider(ElredorSendToProvider sendToProvider);
      /// <summary>
      /// Retrieves the collection of send-to provivders.
      /// </summary>
      ElredorSendToProviderCollection SendToProviders { get; }
   }
}
