using Weltador.Elredor.Data;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Security validation.
   /// </summary>
   public interface IElredorSecurityService
   {
      /// <summary>
      /// Checks if the activity is granted.
      /// </summary>
      bool IsActivityGranted(string activityName);
      /// <summary>
      /// Chekcs if the view is granted.
      /// </summary>
      bool IsViewGranted(string viewName);
      /// <summary>
      /// Checks if the presentation object is granted.
      /// </summary>
      bool IsPresObjectGranted(string presObjectName);
      /// <summary>
      /// Checks if the report is granted.
      /// </summary>
      bool IsReportGranted(string reportName);
      /// <summary>
      /// Checks if the method in the specified package is granted.
      /// </summary>
      bool IsMethodGranted(string packageName, string methodName);
      /// <summary>
      /// Checks if the package is granted.
      /// </summary>
      bool IsPackageGranted(string packageName);
      /// <summary>
      /// Checks if specified system privilege is granted.
      /// </summary>
      bool IsSystemPrivilegeGranted(string systemPrivilage);
      /// <summary>
      /// Refresh security informations.
      /// </summary>
      void RefreshSecurityInfo();
   }
}
