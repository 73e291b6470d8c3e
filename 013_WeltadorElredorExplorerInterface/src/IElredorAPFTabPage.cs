using System.Windows.Forms;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Accessor interface for ApF TabPage
   /// </summary>
   public interface IElredorAPFTabPage
   {
      /// <summary>
      /// Returns true if the page contains an ApF Form
      /// </summary>
      bool ContainsForm { get; }

      /// <summary>
      /// Returns the name of contained form if any
      /// </summary>
      string FormName { get; }

      /// <summary>
      /// Verifies if this page contains the control instance supplied as parameter
      /// </summary>
      /// <param name="c">The control to verify</param>
      /// <returns>true if this c is a part of this page</returns>
      bool ContainsControl(Control c);
   }
}
