/*
 * Adds a private InitContainer to each client service class. Each method passes three things to
 * ServiceUtil.InitContainer: the service's sessionContext, its own projection URI string, and a
 * factory lambda. The lambda builds the matching handler's DefaultContainer from a URI. The
 * methods differ only in which URI field and handler container type they use. The session and URI
 * fields are declared in the other halves of these partial classes.
 */
using Weltador.Application.Br.Authenticator.Interfaces;

namespace Weltador.Application.Br.Server.Impl
{
   // The projection container of each service, created per CRUD operation.
   public partial class BrClientBrExecutionServerService
   {
      /// <summary>
      /// The lambda defers building the container until ServiceUtil supplies the URI. The return
      /// type is the handler's DefaultContainer, so the lambda's result is what the method returns.
      /// </summary>
      private BrClientBrExecutionServerHandler.DefaultContainer InitContainer() => ServiceUtil.InitContainer(sessionContext, brClientBrExecutionServerServiceProjectionUriString, uri => new BrClientBrExecutionServerHandler.DefaultContainer(uri));
   }

   public partial class BrClientFrameworkServices
   {
      private BrClientFrameworkServicesHandler.DefaultContainer InitContainer() => ServiceUtil.InitContainer(sessionContext, brClientFrameworkServicesProjectionUriString, uri => new BrClientFrameworkServicesHandler.DefaultContainer(uri));
   }

   public partial class BrClientOperationalReportAdministrationService
   {
      /// <summary>
      /// Uses the operational report administration projection URI, which is separate from the
      /// report administration one below.
      /// </summary>
      private BrClientOperationalReportAdministrationHandler.DefaultContainer InitContainer() => ServiceUtil.InitContainer(sessionContext, brClientOperationalReportAdministrationProjectionUriString, uri => new BrClientOperationalReportAdministrationHandler.DefaultContainer(uri));
   }

   public partial class BrClientReportAdministrationService
   {
      /// <summary>
      /// This pairing of URI field and handler container must stay matched. Swapping the URI of one
      /// service with another's would build its container against the wrong projection.
      /// </summary>
      private BrClientReportAdministrationHandler.DefaultContainer InitContainer() => ServiceUtil.InitContainer(sessionContext, brClientReportAdministrationProjectionUriString, uri => new BrClientReportAdministrationHandler.DefaultContainer(uri));
   }

   public partial class BrClientReportArchiveService
   {
      private BrClientReportArchiveHandler.DefaultContainer InitContainer() => ServiceUtil.InitContainer(sessionContext, brClientReportArchiveProjectionUriString, uri => new BrClientReportArchiveHandler.DefaultContainer(uri));
   }

   public partial class BrClientReportDesignService
   {
      private BrClientReportDesignHandler.DefaultContainer InitContainer() => ServiceUtil.InitContainer(sessionContext, brClientReportDesignProjectionUriString, uri => new BrClientReportDesignHandler.DefaultContainer(uri));
   }

   public partial class BrClientReportExecutionService
   {
      /// <summary>
      /// Execution of reports pairs with BrClientReportExecutionHandler, distinct from the
      /// execution server handler used earlier.
      /// </summary>
      private BrClientReportExecutionHandler.DefaultContainer InitContainer() => ServiceUtil.InitContainer(sessionContext, brClientReportExecutionProjectionUriString, uri => new BrClientReportExecutionHandler.DefaultContainer(uri));
   }

   public partial class BrClientServerInfoService
   {
      private BrClientServerInfoHandler.DefaultContainer InitContainer() => ServiceUtil.InitContainer(sessionContext, brClientServerInfoProjectionUriString, uri => new BrClientServerInfoHandler.DefaultContainer(uri));
   }

   public partial class BrClientUpgradeService
   {
      private BrClientUpgradeHandler.DefaultContainer InitContainer() => ServiceUtil.InitContainer(sessionContext, brClientUpgradeProjectionUriString, uri => new BrClientUpgradeHandler.DefaultContainer(uri));
   }

   public partial class BrClientWritebackService
   {
      /// <summary>
      /// Write-back service requests get their container from the write-back projection URI and
      /// BrClientWritebackHandler.
      /// </summary>
      private BrClientWritebackHandler.DefaultContainer InitContainer() => ServiceUtil.InitContainer(sessionContext, brClientWritebackProjectionUriString, uri => new BrClientWritebackHandler.DefaultContainer(uri));
   }
}
