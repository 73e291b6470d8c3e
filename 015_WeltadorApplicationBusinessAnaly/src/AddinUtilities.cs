using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Collections;

namespace Weltador.Application.BusinessAnalyticsAddIn
{
    /// <summary>
    /// The class AddinUtilities is an object for publishing by the host application. This object is instantiated in the 
    /// host run-time structure. AddinUtilities implements the interface IAddinUtilities. The methods to get the 
    /// current session tokens, displaying the templates and deletion of selected templates etc... will be invoked 
    /// from the RegisteredPortal.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AddinUtilities : IAddinUtilities
    {
        #region Fields
        /// <summary>A dictionary list of session tokens</summary> 
        private static Dictionary<string, object> sessionTokensCollection = new Dictionary<string, object>();
        /// <summary>A dictionary list of UI</summary> 
        private static Dictionary<string, object> authenticationWebViewUiCollection = new Dictionary<string, object>();
        /// <summary>An object of session tokens</summary>
        private object sessionTokens;
        /// <summary>An object of UI</summary>
        private object authenticationWebViewUi;
        #endregion

        #region Properties
        /// <summary>
        /// Overrides the setter and getter of SessionToken property
        /// (either from GetCurrentConnection method or from its object).
        /// </summary>
        public object SessionTokens
        {
            get
            {
                // With no TokenId on this instance, fall back to the most recently added entry of
                // the shared static store, so a fresh COM instance can reuse a session set by
                // another one. Dictionary order is not guaranteed after removals, so "last" means
                // last enumerated, not strictly last added.
                if (string.IsNullOrEmpty(this.TokenId) && sessionTokensCollection.Count > 0)
                {
                    return sessionTokensCollection.LastOrDefault().Value;
                }
                // Returns null unless this instance itself has set SessionTokens, even when the
                // store holds an entry under the same TokenId.
                return this.GetCurrentConnection();
            }
            set
            {
                this.sessionTokens = value;
                // Setting tokens on an instance without an id creates one, which also makes
                // Authenticated true, even when the value is null.
                if (string.IsNullOrEmpty(this.TokenId))
                {
                    this.TokenId = Guid.NewGuid().ToString();
                }
                // Remove before Add keeps one entry per TokenId; Add alone would throw on a
                // duplicate key.
                if (sessionTokensCollection.ContainsKey(this.TokenId))
                {
                    sessionTokensCollection.Remove(this.TokenId);
                }
                sessionTokensCollection.Add(this.TokenId, this.sessionTokens);
            }
        }

        /// <summary>Sheets selected</summary>
        public Hashtable SelectedSheets { get; set; } = new Hashtable();

        /// <summary>The web browser object of the authentication window</summary>
        public object AuthenticationWebViewUi
        {
            get
            {
                // Same fallback as SessionTokens: without a TokenId, the last enumerated window of
                // the shared store is returned.
                if (string.IsNullOrEmpty(this.TokenId) && authenticationWebViewUiCollection.Count > 0)
                {
                    return authenticationWebViewUiCollection.LastOrDefault().Value;
                }
                return this.GetCurrentUi();
            }
            set
            {
                this.authenticationWebViewUi = value;
                // Both setters share TokenId, so whichever of the two runs first fixes the key
                // used by the other.
                if (string.IsNullOrEmpty(this.TokenId))
                {
                    this.TokenId = Guid.NewGuid().ToString();
                }
                // Replaces any earlier window stored for this TokenId instead of throwing on the
                // duplicate key.
                if (authenticationWebViewUiCollection.ContainsKey(this.TokenId))
                {
                    authenticationWebViewUiCollection.Remove(this.TokenId);
                }

                authenticationWebViewUiCollection.Add(this.TokenId, this.authenticationWebViewUi);
            }
        }
       

        /// <summary>System generated value for every new session </summary>
        public string TokenId { get; set; }

        /// <summary>Is the authentication successfull/unsuccessful</summary>
        public bool Authenticated
        {
            get
            {
                // Only checks that an id exists; it does not check that tokens were stored or are
                // still valid.
                return !string.IsNullOrEmpty(this.TokenId);
            }
        }

        /// <summary>Errors during template execution</summary>
        public bool ErrorsFound { get; set; }

        /// <summary>Should submit check be made during saving of template</summary>
        public bool Validate { get; set; }

        /// <summary>Should do the template re-execution</summary>
        public bool ReExecute { get; set; }

        /// <summary>Error string for any error found during template execution</summary>
        public string ErrorString { get; set; } = string.Empty;

        /// <summary>
        /// When the user clicks run button in the action pane, post that, get the already executed 
        /// templates information. Once its done (either succeeded or failed), we need to reset it.
        /// </summary>
        public bool SheetSelection { get; set; }

        /// <summary>Task Ids of already executed templates</summary>
        public Dictionary<string, string> ItemsLodedPerBook { get; set; } = new Dictionary<string, string>();

        /// <summary>Process only Writeback/Copy formulas and its associated values</summary>
        public bool IsCopyWritebackCellsOnly { get; set; }

        /// <summary>Is the customization file already loaded</summary>
        public bool IsCustomizationLoaded { get; set; }

        /// <summary>Is the DSRD cached</summary>
        public bool IsDSRDCached { get; set; }

        /// <summary>Is the base report is rendered instantly through Bars integration point code</summary>
        public bool IsReportRendered { get; set; }

        /// <summary>Do we need to render the base report through Bars integration point code instead of normal execution</summary>
        public bool RenderedThroughBars { get; set; }

        /// <summary>Do we need to load the report in Report Designer on client side</summary>
        public bool LoadReportInDesignMode { get; set; }

        /// <summary>Do we need to use the WELTADOR Calc engine for running the templates</summary>
        public bool EnableWeltadorCalc { get; set; }

        /// <summary>Template Id of the currenly processing template</summary>
        public string TemplateId { get; set; } = string.Empty;

        /// <summary>When we re-save a re-executed template, there is a provision to give a special character (#) as the prefix indicating that we need to make use of this template id</summary>
        public string ReSaveTemplateId { get; set; } = string.Empty;

        /// <summary>If the selected template is a sub-lavel one, we need to save the parent template after publish as well</summary>
        public string RePublishTemplateId { get; set; } = string.Empty;

        /// <summary>Unique workbook full name with the external book name</summary>
        public string UniqueWorkbookFullName { get; set; }

        /// <summary>External book name</summary>
        public string ExternalBookName { get; set; } = string.Empty;

        /// <summary>Is it in report mode</summary>
        public bool IsReportMode { get; set; }   
        /// <summary>Revision comment</summary>
		public string RevisionComment { get; set; } = string.Empty;
        #endregion

        #region Auxillary methods
        /// <summary>
        /// Gets the UI visibility.
        /// </summary>
        /// <returns>Web UI session for the authentication window</returns>
        private object GetCurrentUi()
        {
            // The null check on the instance field means a window set through another instance
            // with the same TokenId is not returned here.
            if (this.authenticationWebViewUi == null || string.IsNullOrEmpty(this.TokenId))
            {
                return null;
            }
            if (authenticationWebViewUiCollection.TryGetValue(this.TokenId, out object currentSession))
            {
                return currentSession;
            }
            return null;
        }

        /// <summary>
        /// Gets the current connection to the server.
        /// </summary>
        /// <returns>Session tokens</returns>
        private object GetCurrentConnection()
        {
            // Returns null until this instance has set SessionTokens, even if the shared store
            // already holds tokens for this TokenId.
            if (this.sessionTokens == null || string.IsNullOrEmpty(this.TokenId))
            {
                return null;
            }
            if (sessionTokensCollection.TryGetValue(this.TokenId, out object currentSession))
            {
                return currentSession;
            }
            return null;
        }


        /// <summary>
        /// Update with a new Session Token
        /// </summary>
        private void UpdateWithNewToken()
        {
            // Remove first so that Add does not throw on an existing key. A null or empty TokenId
            // skips the check, and Add then throws ArgumentNullException for null; an empty string
            // is stored as an ordinary key.
            if (!string.IsNullOrEmpty(this.TokenId) && sessionTokensCollection.ContainsKey(this.TokenId))
            {
                sessionTokensCollection.Remove(this.TokenId);
            }
             
            sessionTokensCollection.Add(this.TokenId, this.sessionTokens);
        }
        #endregion
    }
}
