namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// This interface is used my <see cref="ElredorSalFrameworkControl"/> s in order to
   /// communicate with viewers.
   /// </summary>
   public interface IElredorObjectConnectionServer
   {
      /// <summary>
      /// Wished Service Name
      /// </summary>
      string ServiceName
      {
         // The name the server asks to be known by; the host decides the name it actually
         // registers under.
         get;
      }
      /// <summary>
      /// Updates the user interface of the server.
      /// </summary>
      /// <param name="clearEntries"></param>
      void UpdateUI(bool clearEntries);
      /// <summary>
      /// The display name of the server. This name will be shown in the viewer
      /// window when connected to the server.
      /// </summary>
      string DisplayName { get; }

      /// <summary>
      /// Raised when the attachment contents served change, so viewers can refresh without polling.
      /// </summary>
      event AttachmentsServiceContentsChangedDeligate AttachmentsServiceContentsChanged;
   }

   /// <summary>
   /// Used to add additional logic to IElredorObjectConnectionServer.
   /// </summary>
   public interface IElredorObjectConnectionServerExt
   {
      /// <summary>
      /// Save the connected service.
      /// </summary>
      void Save();
      /// <summary>
      /// A view name kept apart from ServiceName and DisplayName, so it can differ from both.
      /// </summary>
      string ServiceViewName { get; }
   }
}
