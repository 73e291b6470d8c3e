using System;

namespace Weltador.Elredor.Windows.Forms.DataPanel
{
  /// <summary>
  /// The Member Type of a ElredorDataPanel is an implementation detail for the ElredorDataPanel.  It indicate whether this DataPanel is the Master of the UnitGroup it belongs to, or the Detail
  /// </summary>
  internal enum ElredorDataMemberType
  {
    /// <summary>
    /// NotSet is zero, so an unassigned field reads as NotSet.
    /// </summary>
    NotSet = 0x00,
    Master = 0x01,
    Detail = 0x02
  }
}
