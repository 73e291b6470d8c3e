using System;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
   /// <summary>
   /// Class for showing a drop shadow around the ToolTip window (and others)
   /// </summary>
   public class ShadowForm : Weltador.Elredor.Windows.Forms.ElredorForm
   {
      private ShadowForm() : this(null)
      {
      }

      public ShadowForm(Weltador.Elredor.Explorer.Interfaces.IElredorExplorer explorer) : base(explorer)
      {
      }

      /// <summary>
      /// Adds the shadow to any window based on this class
      /// </summary>
      protected override System.Windows.Forms.CreateParams CreateParams
      {
         get
         {
            CreateParams cp = base.CreateParams;

            if (IsDropShadowSupported)
            {
                // add this if we are running under xp 
               int CS_DROPSHADOW = 0x00020000;
               // The class style is read when the window handle is created, so only windows
               // created after this see the shadow.
               cp.ClassStyle |= CS_DROPSHADOW;
            }

            return cp;
         }
      }

      private bool IsDropShadowSupported
      {
         get
         {
            // XP or higher?
            OperatingSystem OS = Environment.OSVersion;
            // Only Win32NT at version 5.1 or later gets the shadow style; anything older keeps the
            // plain window.
            return (OS.Platform == PlatformID.Win32NT) && (OS.Version.CompareTo(new Version(5, 1, 0, 0)) >= 0);
         }
      }
      
   }
}
