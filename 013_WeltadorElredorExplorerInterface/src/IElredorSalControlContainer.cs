using System.Windows.Forms;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Standard container like Panel and HFlowPanel has a method to retrieve its child contro
   /// </summary>
   public interface IElredorSalControlContainer
   {
      /// <summary>
      /// The usual TryGet pattern: returns false when the control maps to no framework control, and
      /// salControl should not be used in that case.
      /// </summary>
      bool TryGetSalFrameworkControl(Control c, out ElredorSalFrameworkControl salControl);
   }
}
