using System;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// ElredorCommandInquireEventArgs class: carries the event that made a command inquire its state.
   /// </summary>
   public class ElredorCommandInquireEventArgs : EventArgs
   {
      private bool handled = false;
      private object innerSender;
      private EventArgs innerEventArgs;

      /// <summary>
      /// Gets or sets whether the current event being processed has been handled by a subscriber.
      /// </summary>
      public bool Handled
      {
         get { return handled; }
         set { handled = value; }
      }

      /// <summary>
      /// Gets or sets the sender of the event that raised the inquiry.
      /// </summary>
      public object InnerSender
      {
         get { return innerSender; }
         set { innerSender = value; }
      }

      /// <summary>
      /// Gets or sets the event data of the event that raised the inquiry.
      /// </summary>
      public EventArgs InnerEventArgs
      {
         get { return innerEventArgs; }
         set { innerEventArgs = value; }
      }
   }
}
