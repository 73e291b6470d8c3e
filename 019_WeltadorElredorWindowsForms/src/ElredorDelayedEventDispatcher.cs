using System;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// Raises an event on behalf of a control after a short delay, so that a burst of keyboard-caused
   /// changes (scrolling through a list with the arrow keys) reaches the handler once, with the latest
   /// sender and data. A change caused by the mouse is raised at once and drops any pending one.
   /// </summary>
   internal class ElredorDelayedEventDispatcher : IDisposable
   {
      private readonly EventHandler handler;
      private Timer timer;
      private object pendingSender;
      private EventArgs pendingArgs;
      private int delay = 300;

      public ElredorDelayedEventDispatcher(EventHandler handler)
      {
         if (handler == null)
            throw new ArgumentNullException("handler");
         this.handler = handler;
      }

      /// <summary>
      /// Delay in milliseconds before a keyboard-caused event is raised.
      /// </summary>
      public int Delay
      {
         get { return delay; }
         set { delay = value; }
      }

      /// <summary>
      /// Registers an event that the user caused. Mouse events are raised now; other events are
      /// raised after the delay unless a newer one replaces them first.
      /// </summary>
      public void RegisterAuthenticEvent(object sender, EventArgs e, bool causedByMouse)
      {
         if (causedByMouse)
         {
            StopTimer();
            handler(sender, e);
            return;
         }

         pendingSender = sender;
         pendingArgs = e;
         if (timer == null)
         {
            timer = new Timer();
            timer.Tick += new EventHandler(timer_Tick);
         }
         timer.Stop();
         timer.Interval = delay;
         timer.Start();
      }

      private void timer_Tick(object sender, EventArgs e)
      {
         object s = pendingSender;
         EventArgs a = pendingArgs;
         StopTimer();
         handler(s, a);
      }

      private void StopTimer()
      {
         if (timer != null)
            timer.Stop();
         pendingSender = null;
         pendingArgs = null;
      }

      public void Dispose()
      {
         if (timer != null)
         {
            timer.Dispose();
            timer = null;
         }
         pendingSender = null;
         pendingArgs = null;
      }
   }
}
