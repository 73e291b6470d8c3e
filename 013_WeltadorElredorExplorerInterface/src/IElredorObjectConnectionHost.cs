using System.Collections.Generic;
using System.Windows.Forms;

using Weltador.Elredor.Core;
using Weltador.Elredor.Data;
using Weltador.Elredor.AccessProvider;


namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// This interface is used to connect objects of type <see cref="ElredorObjectConnectionBase"/>
   /// </summary>
   public interface IElredorObjectConnectionHost
   {
      /// <summary>
      /// Register connected object server
      /// </summary>
      /// <param name="server">Actual server</param>
      /// <param name="serviceName">
      /// Name to be used in engineering purposes (module.name). This name only issued to clients when requested.
      /// This name should be persistent among different invocations of the clients.
      /// </param>
      void RegisterConnectedObjectServer(IElredorObjectConnectionServer server, string serviceName);

      /// <summary>
      /// Current Keys for connection
      /// </summary>
      List<string> CurrentKeys
      {
         // Read together with KeyDescriptions; both lists describe the same connection keys.
         get;
      }
      /// <summary>
      /// Current Description of Keys for connection
      /// </summary>
      List<string> KeyDescriptions
      {
         // Descriptions for the keys in CurrentKeys, for display to the user.
         get;
      }
      /// <summary>
      /// Current Entity for connection
      /// </summary>
      string CurrentEntity
      {
         // The entity whose object the current keys identify; the keys have meaning only together
         // with this entity.
         get;
      }
      /// <summary>
      /// Are attachments allowed for this connection
      /// </summary>
      bool AttachmentsAllowed
      {
         // Hosts report here whether attachments may be added to the current object at all.
         get;
      }

      /// <summary>
      /// A read-only flag; callers can only query whether the connection is enabled, never switch
      /// it through this interface.
      /// </summary>
      bool Enabled
      {
         get;
      }
   }
}
