/*
 * Turns on visual styles, then runs frmConsole as the main window on a single-threaded apartment
 * thread until that window closes.
 */
using System;
using System.Windows.Forms;

namespace Weltador.Application.BusinessAnalytics.BARenderingServerConsole
{
   /// <summary>
   /// Starts the Execution Server console.
   /// </summary>
   internal static class Program
   {
      [STAThread]
      private static void Main()
      {
         System.Windows.Forms.Application.EnableVisualStyles();
         System.Windows.Forms.Application.Run(new frmConsole());
      }
   }
}
