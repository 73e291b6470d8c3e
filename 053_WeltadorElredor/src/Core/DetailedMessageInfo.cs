/*
 * Holds semicolon-separated server error messages and builds display text: a resource heading,
 * then each message on its own line.
 */
using System;

namespace Weltador.Elredor.Core
{
   public class DetailedMessageInfo
   {
      public String ServerErrorMessages { get; set; }

      public string ServerErrorMessagesDisplayString()
      {
         string displayString = "";
         // Null or empty messages yield an empty string, without the heading.
         if (!String.IsNullOrEmpty(ServerErrorMessages))
         {
            displayString = Weltador.Elredor.Core.Properties.Resources.ServerErrorMessages;
            string[] messages = ServerErrorMessages.Split(new char[] { ';' });
            foreach (string message in messages)
            {
               displayString = displayString + Environment.NewLine + message;
            }
         }
         return displayString;
      }
   }
}
