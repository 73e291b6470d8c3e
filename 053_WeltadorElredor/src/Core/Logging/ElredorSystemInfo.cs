/*
 * Holds facts about the running client as plain get/set properties with no checks: version,
 * activation URI, connection string, system base URL, deployment flag, code base and Windows user.
 * The only computed value is CurrentVersionAsString, which turns the version into
 * semicolon-separated text.
 */
using System;
using System.Text;

namespace Weltador.Elredor.Core.Logging
{
    public class ElredorSystemInfo
    {
        #region private

        /// <summary>
        /// Null until assigned; CurrentVersionAsString then returns an empty string.
        /// </summary>
        private Version currentVersion;
        private string activationUri;
        private string connectionString;
        private string systemBaseUrl;


        /// <summary>
        /// Defaults to false until a caller sets it.
        /// </summary>
        private bool isNetworkDeployed = false;
        private string codeBase;
        private string windowsUser;

        #endregion
        public System.Version CurrentVersion
        {
            get
            {
                return this.currentVersion;
            }
            set
            {
                this.currentVersion = value;
            }
        }

        public string ActivationUri
        {
            get
            {
                return activationUri;
            }
            set
            {
                activationUri = value;
            }
        }

        public string ConnectionString
        {
            get
            {
                return connectionString;
            }
            set
            {
                connectionString = value;
            }
        }

        public string SystemBaseUrl
        {
            get
            {
                return systemBaseUrl;
            }
            set
            {
                systemBaseUrl = value;
            }
        }


        public bool IsNetworkDeployed
        {
            get
            {
                return isNetworkDeployed;
            }
            set
            {
                isNetworkDeployed = value;
            }
        }

        public string CodeBase
        {
            get
            {
                return codeBase;
            }
            set
            {
                codeBase = value;
            }

        }

        public string WindowsUser
        {
            get
            {
                return windowsUser;
            }
            set
            {
                windowsUser = value;
            }

        }
        #region additional methods
        /// <summary>
        /// Writes the six Version fields in the order Build, Major, MajorRevision, Minor,
        /// MinorRevision, Revision, each followed by a semicolon, so the text ends with one.
        /// Version(1,2,3,4) gives "3;1;0;2;4;4;" because Revision 4 splits into MajorRevision 0
        /// (upper 16 bits) and MinorRevision 4 (lower 16 bits). Components left undefined, as in
        /// Version(1,2), print as -1.
        /// </summary>
        public string CurrentVersionAsString()
        {
            StringBuilder sb = new StringBuilder("");

            // A null version gives an empty string rather than an exception.
            if (currentVersion != null)
            {
                sb.Append(currentVersion.Build.ToString()).Append(";");
                sb.Append(currentVersion.Major.ToString()).Append(";");
                sb.Append(currentVersion.MajorRevision.ToString()).Append(";");
                sb.Append(currentVersion.Minor.ToString()).Append(";");
                sb.Append(currentVersion.MinorRevision.ToString()).Append(";");
                sb.Append(currentVersion.Revision.ToString()).Append(";");
            }
            return sb.ToString();
        }
        #endregion

    }
}
