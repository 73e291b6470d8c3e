using System.Windows.Forms;

namespace Weltador.Elredor.Diagnostics
{
   /// <summary>
   /// ToolStrip that acts on the first click even when its form is inactive.
   /// </summary>
   internal class ToolStripEx : ToolStrip
   {
      protected override void WndProc(ref Message m)
      {
	      // The base call runs first so that m.Result already holds the default answer to inspect
	      // and overwrite.
	      base.WndProc(ref m);

	      // WM_MOUSEACTIVATE answered with MA_ACTIVATEANDEAT (2) would swallow
         // the first click while the window is inactive.
	      if ((m.Msg == 0x0021) && (m.Result == (System.IntPtr)2))
	      {
            // Answer MA_ACTIVATE instead so the click reaches the items
		      m.Result = (System.IntPtr)1;
	      }
      }
   }
}
