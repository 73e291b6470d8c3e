/*
 * Turns trace calls from across the framework into static events that external listeners subscribe
 * to. Each static Write method builds event arguments that carry a fresh StackTrace of the caller
 * and creates a throwaway ElredorTrace instance as the sender. It then calls a protected On
 * method, which raises the matching event only when handlers are attached. The before and after
 * invoke methods for server, PLSQL and HTTP calls always build their arguments. The WriteLine
 * family returns early when TraceEventClient has no subscribers, and its category comes from the
 * name of the calling assembly. All events are static, so subscribers see every call made in the
 * process.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Net;
using System.Reflection;


namespace Weltador.Elredor
{
    /// <summary>
    /// Public API class for logging information to configured trace systems.
    /// </summary>
    public class ElredorTrace
    {
        /// <summary>
        /// This event is raised just before the server is invoked
        /// </summary>
        public static event ElredorTraceEventHandler TraceEventBeforeInvoke;

        /// <summary>
        /// This event is raised just after the server is invoked
        /// </summary>
        public static event ElredorTraceEventHandler TraceEventAfterInvoke;

        /// <summary>
        /// This event is raised with general information.
        /// </summary>
        public static event ElredorTraceEventHandler TraceEventClient;

        /// <summary>
        /// This event is raised just before the http server is invoked
        /// </summary>
        public static event ElredorHttpTraceEventHandler HttpTraceEventBeforeInvoke;

        /// <summary>
        /// This event is raised just after the http server is invoked
        /// </summary>
        public static event ElredorHttpTraceEventHandler HttpTraceEventAfterInvoke;

        /// <summary>
        /// Method that can be called directly from the PLSQL client 
        /// to trace a PLSQL call.
        /// </summary>
        /// <param name="lastServerOutput">Stores a string corresponding to xml data from the last server output</param>
        /// <param name="info">A string containing information about the RSH commands</param>
        public static void WriteBeforePLSQLInvoke(object lastServerOutput, string info)
        {
            // The event args are built, including the stack walk, even when no handler is
            // attached, because the subscriber check happens only in OnTraceEventBeforeInvoke.
            new ElredorTrace().OnTraceEventBeforeInvoke(new ElredorTraceEventArgs(ElredorCategoryType.PLSQLServerInvoke,
                "", lastServerOutput, info, new StackTrace()));
        }

        /// <summary>
        /// Method that can be called directly from the PLSQL client 
        /// to trace a PLSQL call.
        /// </summary>
        /// <param name="lastServerOutput">Stores a string corresponding to xml data from the last server output</param>
        public static void WriteBeforePLSQLInvoke(object lastServerOutput)
        {
            // An empty info string stands for "no RSH details" in every single-argument overload.
            WriteBeforePLSQLInvoke(lastServerOutput, "");
        }

        /// <summary>
        /// Method that can be called directly from the server stub to trace a Request RSH call.
        /// </summary>
        /// <param name="lastServerOutput">Stores a string corresponding to xml data from the last server output</param>
        /// <param name="info">A string containing information about the RSH commands</param>
        public static void WriteBeforeServerInvoke(object lastServerOutput, string info)
        {
            // Differs from the PLSQL variant only in the category, ServerInvoke, which listeners
            // can use to tell the two call paths apart.
            new ElredorTrace().OnTraceEventBeforeInvoke(new ElredorTraceEventArgs(ElredorCategoryType.ServerInvoke,
                "", lastServerOutput, info, new StackTrace()));
        }

        /// <summary>
        /// Method that can be called directly from the server stub to trace a Request RSH call.
        /// </summary>
        /// <param name="lastServerOutput">Stores a string corresponding to xml data from the last server output</param>
        public static void WriteBeforeServerInvoke(object lastServerOutput)
        {
            WriteBeforeServerInvoke(lastServerOutput, "");
        }

        /// <summary>
        /// Method that can be called directly from the PLSQL client to trace a PLSQL 
        /// call.
        /// </summary>
        /// <param name="lastServerOutput">Stores a string corresponding to xml data from the last server output</param>
        /// <param name="info">A string containing information about the RSH commands</param>
        public static void WriteAfterPLSQLInvoke(object lastServerOutput, string info)
        {
            // Raises TraceEventAfterInvoke, so listeners can pair it with the matching before
            // event through the shared category.
            new ElredorTrace().OnTraceEventAfterInvoke(new ElredorTraceEventArgs(ElredorCategoryType.PLSQLServerInvoke,
                "", lastServerOutput, info, new StackTrace()));
        }

        /// <summary>
        /// Method that can be called directly from the PLSQL client 
        /// to trace a PLSQL call.
        /// </summary>
        /// <param name="lastServerOutput">Stores a string corresponding to xml data from the last server output</param>
        public static void WriteAfterPLSQLInvoke(object lastServerOutput)
        {
            WriteAfterPLSQLInvoke(lastServerOutput, "");
        }

        /// <summary>
        /// Method that can be called directly from the server stub to trace a Return RSH call.
        /// </summary>
        /// <param name="lastServerOutput">Stores a string corresponding to xml data from the last server output</param>
        /// <param name="info">A string containing information about the RSH commands</param>
        public static void WriteAfterServerInvoke(object lastServerOutput, string info)
        {
            new ElredorTrace().OnTraceEventAfterInvoke(new ElredorTraceEventArgs(ElredorCategoryType.ServerInvoke,
                "", lastServerOutput, info, new StackTrace()));
        }

        /// <summary>
        /// Method that can be called directly from the server stub to trace a Return RSH call.
        /// </summary>
        /// <param name="lastServerOutput">Stores a string corresponding to xml data from the last server output</param>
        public static void WriteAfterServerInvoke(object lastServerOutput)
        {
            WriteAfterServerInvoke(lastServerOutput, "");
        }

        /// <summary>
        /// Method that can be called directly from the http server stub to trace a Request RSH call.
        /// </summary>
        /// <param name="webRequest">Stores the http web request for Net RCM call</param>
        ///<param name="lastServerOutput">Stores a string corresponding to xml data from the last server output</param>
        public static void WriteHttpBeforeServerInvoke(HttpWebRequest webRequest, object lastServerOutput)
        {
            // HTTP events carry the request object itself, so handlers can inspect it before it is
            // sent.
            new ElredorTrace().OnHttpTraceEventBeforeInvoke(new ElredorHttpTraceEventArgs(webRequest, lastServerOutput));
        }

        /// <summary>
        /// Method that can be called directly from the server stub to trace a Return RSH call.
        /// </summary>
        /// <param name="webResponse">Stores the http web response for Net RCM call</param>
        ///<param name="lastServerOutput">Stores a string corresponding to xml data from the last server output</param>
        public static void WriteHttpAfterServerInvoke(HttpWebResponse webResponse, object lastServerOutput)
        {
            // The response object is passed to handlers, so a handler that reads its stream
            // changes what later consumers of the response see.
            new ElredorTrace().OnHttpTraceEventAfterInvoke(new ElredorHttpTraceEventArgs(webResponse, lastServerOutput));
        }

        /// <summary>
        /// Traces a string in the general debug category.
        /// </summary>
        /// <param name="info">Information about the operation</param>
        public static void WriteLine(string info)
        {
            // Checking for subscribers first avoids building a StackTrace and resolving the
            // calling assembly when nobody listens.
            if (TraceEventClient != null)
            {
                // GetCallingAssembly, evaluated here, returns the assembly of the method that
                // called WriteLine, so the category reflects the caller and not this class.
                new ElredorTrace().OnTraceEventClient(new ElredorTraceEventArgs(
                    DetermineCategoryType(Assembly.GetCallingAssembly()),
                    "", info, new StackTrace(), ElredorTraceSeverityId.Normal));
            }
        }

        private static string LookUpSubCategoryId(ElredorTraceSubCategoryId subCategoryId)
        {
            // Maps the enum to the subcategory text that the string-based WriteLine overloads take
            // directly.
            switch (subCategoryId)
            {
                case ElredorTraceSubCategoryId.Translation:
                    return "Translation";
                case ElredorTraceSubCategoryId.Dictionary:
                    return "Dictionary";
                case ElredorTraceSubCategoryId.DownloadGroup:
                    return "DownloadGroup";
                case ElredorTraceSubCategoryId.MapSource:
                    return "MapSource";
                case ElredorTraceSubCategoryId.ChartMode:
                    return "ChartMode";
                default:
                    // Enum values without a case map to "", the same subcategory the general
                    // WriteLine overloads use.
                    return "";
            }
        }

        /// <summary>
        /// Traces a string in the subcategory specified by the parameter subCategoryId.
        /// </summary>
        /// <param name="subCategoryId">An enumerator that determines the sub category to which this 
        ///   debug line belongs</param>
        /// <param name="info">Information about the operation</param>
        public static void WriteLine(ElredorTraceSubCategoryId subCategoryId, string info)
        {
            // Skips all work when TraceEventClient has no subscribers, as the general WriteLine
            // does.
            if (TraceEventClient != null)
            {
                new ElredorTrace().OnTraceEventClient(new ElredorTraceEventArgs(
                    DetermineCategoryType(Assembly.GetCallingAssembly()),
                    LookUpSubCategoryId(subCategoryId), info, new StackTrace(), ElredorTraceSeverityId.Normal));
            }
        }

        /// <summary>
        /// Traces a string in the general debug category with the duration of an operation
        /// given as a System.TimeSpan object. This parameter is typically the time it took
        /// to reach a certain point since another parts of the code was executed. 
        /// The specified subcategory cannot be null or an empty string.
        /// </summary>
        /// <param name="subCategoryId">An enumerator that determines the sub category to which this 
        ///   debug line belongs</param>
        /// <param name="info">Information about the operation</param>
        /// <param name="duration">The duration of the operation</param>
        public static void WriteLine(ElredorTraceSubCategoryId subCategoryId, string info, TimeSpan duration)
        {
            // Same as the two-argument enum overload, plus a duration that goes to a separate args
            // constructor.
            if (TraceEventClient != null)
            {
                new ElredorTrace().OnTraceEventClient(new ElredorTraceEventArgs(
                    DetermineCategoryType(Assembly.GetCallingAssembly()),
                    LookUpSubCategoryId(subCategoryId), info, new StackTrace(), duration, ElredorTraceSeverityId.Normal));
            }
        }

        /// <summary>
        /// Traces a string in the subcategory specified in the parameter subcategory.
        /// The specified subcategory cannot be null or an empty string.
        /// </summary>
        /// <param name="subcategory">The sub category to which this debug line belongs</param>
        /// <param name="info">Information about the operation</param>        
        public static void WriteLine(string subcategory, string info)
        {
            // The subcategory string is passed through unchanged; nothing here enforces the
            // non-empty rule stated in the summary.
            if (TraceEventClient != null)
            {
                new ElredorTrace().OnTraceEventClient(new ElredorTraceEventArgs(
                    DetermineCategoryType(Assembly.GetCallingAssembly()),
                    subcategory, info, new StackTrace(), ElredorTraceSeverityId.Normal));
            }
        }

        /// <summary>
        /// Traces an error string in the subcategory specified in the parameter subcategory.
        /// The specified subcategory cannot be null or an empty string.
        /// </summary>
        /// <param name="subcategory">The sub category to which this debug line belongs</param>
        /// <param name="info">Information about the error operation</param>        
        public static void WriteErrorLine(string subcategory, string info)
        {
            if (TraceEventClient != null)
            {
                // Only the severity separates the error, warning and normal lines; the category is
                // still derived from the caller.
                new ElredorTrace().OnTraceEventClient(new ElredorTraceEventArgs(
                    DetermineCategoryType(Assembly.GetCallingAssembly()),
                    subcategory, info, new StackTrace(), ElredorTraceSeverityId.Error));
            }
        }

        /// <summary>
        /// Traces a warning string in the subcategory specified in the parameter subcategory.
        /// The specified subcategory cannot be null or an empty string.
        /// </summary>
        /// <param name="subcategory">The sub category to which this debug line belongs</param>
        /// <param name="info">Information about the warning operation</param>        
        public static void WriteWarningLine(string subcategory, string info)
        {
            if (TraceEventClient != null)
            {
                new ElredorTrace().OnTraceEventClient(new ElredorTraceEventArgs(
                    DetermineCategoryType(Assembly.GetCallingAssembly()),
                    subcategory, info, new StackTrace(), ElredorTraceSeverityId.Warning));
            }
        }

        /// <summary>
        /// Reserved for internal use. 
        /// Traces a string in the subcategory specified in the parameter subcategory.
        /// The duration specified is shown in the duration column
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static void WriteLine(string subcategory, string info, TimeSpan duration)
        {
            // Like the other WriteLine overloads, it does nothing when TraceEventClient has no
            // subscribers.
            if (TraceEventClient != null)
            {
                new ElredorTrace().OnTraceEventClient(new ElredorTraceEventArgs(
                    DetermineCategoryType(Assembly.GetCallingAssembly()),
                    subcategory, info, new StackTrace(), duration, ElredorTraceSeverityId.Normal));
            }
        }

        /// <summary>
        /// Traces a string in the general debug category.
        /// Also takes the duration of an event.
        /// </summary>
        /// <param name="info">Information about the operation to trace</param>
        /// <param name="duration">The duration of an event</param>
        public static void WriteLine(string info, TimeSpan duration)
        {
            if (TraceEventClient != null)
            {
                new ElredorTrace().OnTraceEventClient(new ElredorTraceEventArgs(
                    DetermineCategoryType(Assembly.GetCallingAssembly()),
                    "", info, new StackTrace(), duration, ElredorTraceSeverityId.Normal));
            }
        }

        /// <summary>
        /// Traces an object in the general debug category.
        /// This method should only be used within the framework.
        /// </summary>
        /// <param name="row">An instance of a data row</param>
        public static void WriteDataRow(object row)
        {
            // Uses "" as the subcategory, as the general WriteLine overloads do.
            WriteDataRow("", row);
        }

        /// <summary>
        /// Traces an object in the sub debug category.
        /// This method should only be used within the framework.
        /// </summary>
        /// <param name="subcategory">The sub category to which this debug line belongs</param>
        /// <param name="row">An instance of a data row</param>
        public static void WriteDataRow(string subcategory, object row)
        {
            if (TraceEventClient != null)
            {
                // The category is fixed to DataRow and not taken from the calling assembly, and
                // the row object is passed to handlers as is.
                new ElredorTrace().OnTraceEventClient(new ElredorTraceEventArgs(ElredorCategoryType.DataRow,
                    subcategory, null, "", new StackTrace(), row));
            }
        }

        private static ElredorCategoryType DetermineCategoryType(Assembly executionAssembly)
        {
            // The order of these checks matters: "Weltador.Elredor.ApplicationForms" also starts
            // with "Weltador.Elredor.", so it must be tested first to get APFFrameworkMessage.
            if (executionAssembly.GetName().Name.StartsWith("Weltador.Elredor.ApplicationForms"))
                return ElredorCategoryType.APFFrameworkMessage;
            // For example, an assembly named "Weltador.Elredor.Core" gives RWCFrameworkMessage.
            if (executionAssembly.GetName().Name.StartsWith("Weltador.Elredor."))
                return ElredorCategoryType.RWCFrameworkMessage;
            if (executionAssembly.GetName().Name.StartsWith("Weltador.Application."))
                return ElredorCategoryType.APFFeatureMessage;
            // Any assembly name matching none of the prefixes, including ones outside Weltador,
            // becomes RWCFeatureMessage.
            return ElredorCategoryType.RWCFeatureMessage;
        }

        /// <summary>
        /// Raises the TraceEventBeforeInvoke event.
        /// </summary>
        /// <param name="e">An ElredorTraceEventArgs that contains the event data.</param>
        protected virtual void OnTraceEventBeforeInvoke(ElredorTraceEventArgs e)
        {
            // Copying the event to a local first means a handler removed on another thread between
            // the null check and the call cannot leave a null delegate to invoke.
            ElredorTraceEventHandler traceBeforeHandler = TraceEventBeforeInvoke;
            if (traceBeforeHandler != null)
                traceBeforeHandler(this, e);
        }

        /// <summary>
        /// Raises the TraceEventAfterInvoke event.
        /// </summary>
        /// <param name="e">An ElredorTraceEventArgs that contains the event data.</param>
        protected virtual void OnTraceEventAfterInvoke(ElredorTraceEventArgs e)
        {
            ElredorTraceEventHandler traceAfterHandler = TraceEventAfterInvoke;
            if (traceAfterHandler != null)
                traceAfterHandler(this, e);
        }

        /// <summary>
        /// Raises the TraceEventClient event.
        /// </summary>
        /// <param name="e">An ElredorTraceEventArgs that contains the event data.</param>
        protected virtual void OnTraceEventClient(ElredorTraceEventArgs e)
        {
            // Handlers receive the throwaway instance created by the static caller, so the sender
            // differs on every call. Because the static methods construct ElredorTrace directly,
            // overrides in subclasses are never reached from them.
            ElredorTraceEventHandler traceEventClient = TraceEventClient;
            if (traceEventClient != null)
                traceEventClient(this, e);
        }

        /// <summary>
        /// Raises the HttpTraceEventBeforeInvoke event for http.
        /// </summary>
        /// <param name="e">An ElredorTraceEventArgs that contains the event data.</param>
        protected virtual void OnHttpTraceEventBeforeInvoke(ElredorHttpTraceEventArgs e)
        {
            ElredorHttpTraceEventHandler httpTraceBeforeHandler = HttpTraceEventBeforeInvoke;
            if (httpTraceBeforeHandler != null)
                httpTraceBeforeHandler(this, e);
        }

        /// <summary>
        /// Raises the HttpTraceEventAfterInvoke event for http.
        /// </summary>
        /// <param name="e">An ElredorTraceEventArgs that contains the event data.</param>
        protected virtual void OnHttpTraceEventAfterInvoke(ElredorHttpTraceEventArgs e)
        {
            ElredorHttpTraceEventHandler httpTraceAfterHandler = HttpTraceEventAfterInvoke;
            if (httpTraceAfterHandler != null)
                httpTraceAfterHandler(this, e);
        }
    }
}
