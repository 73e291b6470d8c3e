using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Weltador.Elredor.Windows.Forms
{
  #region ElredorToolStripButtonArrowType related

  /// <summary>
  /// The different types of row selector arrow display types.
  /// </summary>		
  public enum ElredorToolStripButtonArrowType
  {
    /// <summary>
    ///   The default arrow used by the .NET toolstrip.
    /// </summary>
    Default = 0,
    /// <summary>
    ///   The SouthWest arrow used(the WELTADOR Graphics arrow)
    /// </summary>
    SouthWest = 1,
    /// <summary>
    ///   The SouthEast arrow used (the Aero Glass arrow)
    /// </summary>
    SouthEast = 2
  }
  #endregion

}
