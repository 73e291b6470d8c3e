/*
 * Holds a single lazily created server session for the process, plus the upgrade and framework
 * service handles taken from it. Every operation calls Logon first. On first use Logon shows a
 * login dialog; if the user accepts, it stores the session and starts one CRUD container per
 * service, and later calls reuse them. A cancelled dialog makes the operation return an empty or
 * false value. Reports are listed and downloaded through the upgrade service. Uploading stores the
 * file through the framework service, then adds and saves the report record through the upgrade
 * service. Server errors are shown in a message box instead of being thrown.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.OData.Client;

using Weltador.Application.Br.Server.Interfaces;
using Weltador.Application.Br.Authenticator;
using Weltador.Application.Br.Authenticator.Interactive;
using Weltador.Application.Br.Server.Impl;
using Weltador.Application.Br.Authorizer;
using Weltador.Application.Br.Server.BrClientUpgradeHandler;
using Weltador.Application.Br.Server.BrClientFrameworkServicesHandler;
using System.IO;
using System.Windows.Forms;
using Weltador.Application.BAReportUpgradeUtility.Properties;

#endregion

namespace Weltador.Application.BAReportUpgradeUtility
{
    internal static class ServerManager
    {
        #region Session

        private static SessionContext sessionContext = null;
        /// <summary>
        /// Logs on when no session exists yet and returns null if the user cancels the dialog.
        /// </summary>
        private static SessionContext SessionContext
        {
            get
            {
                if (null == sessionContext)
                {
                    bool status = Logon();
                    if (!status)
                    {
                        return null;
                    }
                }
                return sessionContext;
            }
        }

        #endregion

        #region Services & CRUD Containers

        /// <summary>
        /// These handles are set only by a successful Logon and stay null until then.
        /// </summary>
        internal static IBrClientUpgradeService UpgService = null;
        internal static ICrudContainer<IBrClientUpgradeService> UpgCrudContainer = null;

        internal static IBrClientFrameworkServices FrameworkService = null;
        internal static ICrudContainer<IBrClientFrameworkServices> FrameworkCrudContainer = null;

        #endregion

        /// <summary>
        /// Logon to AG server
        /// </summary>
        /// <returns>'True' on successfully logon</returns>
        private static bool Logon()
        {
            if (sessionContext != null)
            {
                return true;
            }

            // The dependency loaders run before each login attempt until one succeeds, because the
            // early return above happens only after a session exists.
            ServerImplDependencyLoader.Init();
            AuthorizerDependencyLoader.Init();
            AuthenticatorDependencyLoader.Init();

            EndUserLoginForm loginForm = new EndUserLoginForm();
            if (loginForm.ShowDialog() == DialogResult.OK)
            {
                sessionContext = (SessionContext)loginForm.SessionContext;
                // Service instances should be created and CRUD containers should be generated here
                UpgService = sessionContext.GetService<IBrClientUpgradeService>();
                // Each container is started for a fixed list of entity types: upgraded report
                // records for the upgrade service, and virtual file contents for the framework
                // service.
                UpgCrudContainer = UpgService.StartCrudOperation(new System.Type[] { typeof(XlrUpgradedReport) });

                FrameworkService = sessionContext.GetService<IBrClientFrameworkServices>();
                FrameworkCrudContainer = FrameworkService.StartCrudOperation(new System.Type[]{typeof(FileContentsVirtual)});
                return true;
            }
            return false;
        }

        /// <summary>
        /// Populate the report list which meet the the entitlements of the user
        /// </summary>
        /// <param name="sourceList">
        ///  Potential list of sources such as Microsoft BI Stack, Oracle BI Stack etc
        /// </param>
        /// <returns>To cater the end user display</returns>
        internal static DataServiceCollection<XlrUpgReport> PopulateReportList(string[] sourceList)
        {
            // Return empty report list if authentication is failed
            if (!Logon())
            {
                // A cancelled login returns an empty collection, but a server error below returns
                // null, so callers must handle both.
                return new DataServiceCollection<XlrUpgReport>();
            }

            try
            {
                // The source names are passed to the query as a list. A null array throws inside
                // the try and ends up as the null result.
                return UpgService.QueryXlrUpgReport(UpgCrudContainer, sourceList.ToList());
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Resources.MSGAPPLICATIONNAME);
                return null;
            }
        }

        /// <summary>
        /// Download the file from the AG server
        /// </summary>
        /// <param name="report">
        ///  Required to check whether the user is entitle to read the report
        /// </param>
        /// <returns>The individual report</returns>
        internal static string DownloadFile(XlrUpgReport report)
        {
            // Return nothing if authentication is failed
            if (!Logon())
            {
                return string.Empty;
            }
            
            try
            {
                using (Stream stream = UpgService.GetReportFileStream(UpgCrudContainer, report))
                {
                    // The file is written to the temp folder under the report's own file name.
                    // FileMode.Create overwrites an earlier download of the same name. The method
                    // returns that path on success, an empty string on a cancelled login and null
                    // on error.
                    string fileName = Path.GetTempPath() + report.FileName;
                    using (Stream fileStream = new FileStream(fileName, FileMode.Create))
                    {
                        stream.CopyTo(fileStream);
                    }
                    return fileName;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Resources.MSGAPPLICATIONNAME);
                return null;
            }
            
        }

        /// <summary>
        /// Upload the upgraded report
        /// </summary>
        /// <param name="report">
        ///  The report need to be upgraded (Required to upload data file)
        /// </param>
        /// <param name="path">
        /// Path of the upgraded report file to upload to the server
        /// </param>
        /// <returns>true on success</returns>
        internal static bool UploadFile(XlrUpgradedReport report, string path)
        {
            // Return false if authentication is failed
            if (!Logon())
            {
                return false;
            }
            
            try
            {
                // Order matters. A new virtual file record is fetched, the local file is streamed
                // into it, its object key is copied to report.FileDataObjKey, and only then is the
                // report added and the upgrade container saved.
                FileContentsVirtual virtualFileData = FrameworkService.GetNewUploadFileContentsVirtualFromServer(FrameworkCrudContainer);
                using (Stream stream = new FileStream(path, FileMode.Open))
                {
                    FrameworkService.SaveStreamToServer(FrameworkCrudContainer, virtualFileData, stream, false, null);
                    report.FileDataObjKey = virtualFileData.Objkey;
                    UpgService.AddXlrUpgradedReport(UpgCrudContainer, report);

                    // Saving happens while the local file is still open. Any failure in the
                    // sequence shows the message and returns false.
                    UpgService.SaveContexts(UpgCrudContainer);
                }
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Resources.MSGAPPLICATIONNAME);
                return false;
            }
            
        }
    }
}
