using Weltador.Elredor.Core;
using System.Windows.Forms;

namespace Weltador.Elredor.AccessProvider.Interactive
{
   /// <summary>
   /// Panel whose native window is created with the extra styles from ElredorRightToLeftUtilities, so
   /// its layout follows right-to-left settings.
   /// </summary>
   internal class RTLPanel : Panel
   {
      protected override CreateParams CreateParams
      {
         get
         {
            return ElredorRightToLeftUtilities.AppendStyles(base.CreateParams);
         }
      }

      public RTLPanel()
         : base()
      {
      }
   }
}
