using System.Windows.Forms;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Windows.Forms
{
  /// <summary>
  /// Form that applies the current reading direction when it is created.
  /// </summary>
  public class ElredorLocalizedForm : Form
  {
    /// <summary>
    /// The reading direction is applied in the constructor, before derived constructors add their
    /// controls.
    /// </summary>
    public ElredorLocalizedForm()
    {
      ElredorRightToLeftUtilities.ApplyDirection(this);
    }
  }
}
