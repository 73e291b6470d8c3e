using System;
using Weltador.Elredor.Windows.Forms.AddressControl;

namespace Weltador.Elredor.Windows.Forms
{
  /// <summary>
  /// Service to get countries and address layouts
  /// </summary>
  public interface IElredorAddressBasicDataService
  {
    /// <summary>
    /// Array of countries
    /// </summary>
    ElredorCountry[] Countries { get; }
    /// <summary>
    /// Array of addess layouts
    /// </summary>
    ElredorAddressLayout[] AddressLayouts { get; }
  }
}
