using System;

namespace Weltador.Elredor.Explorer.Interfaces
{
  /// <summary>
  /// Runtime information about companies.
  /// </summary>
  public interface ICompanyRuntime
  {
    /// <summary>
    /// Raised when the current company changes.
    /// </summary>
    event EventHandler CompanyChanged;

    /// <summary>
    /// The current company.
    /// </summary>
    string CurrentCompany { get; }

    /// <summary>
    /// Checks if the user is allowed to use a company.
    /// </summary>
    /// <param name="companyID"></param>
    /// <returns></returns>
    bool isAllowedCompany(string companyID);

    /// <summary>
    /// Checks if a company is valid.
    /// </summary>
    /// <param name="companyID"></param>
    /// <returns></returns>
    bool isValidCompany(string companyID);

    /// <summary>
    /// Gets the name of a company.
    /// </summary>
    /// <param name="companyID"></param>
    /// <returns></returns>
    string GetCompanyName(string companyID);
  }
}
