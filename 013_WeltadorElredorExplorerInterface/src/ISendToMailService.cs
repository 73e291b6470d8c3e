using System.Windows.Forms;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Send to Mail Service
   /// </summary>
   public interface ISendToMailService
   {
      /// <summary>
      /// Sends mail with the given subject and a link to the document URL.
      /// </summary>
      void SendToMail(string subject, Core.ElredorUrlAddress documentUrl);

      /// <summary>
      /// Check this before calling SendToMail.
      /// </summary>
      bool CanSendMail { get; }
   }
}
