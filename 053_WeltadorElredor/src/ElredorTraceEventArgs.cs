using System;
using System.Diagnostics;
using System.Text;
using System.Threading;
namespace Weltador.Elredor
{
    /// <summary>
    /// Class with data regarding the trace event
    /// </summary>
    public class ElredorTraceEventArgs:System.EventArgs
    {
        #region private data
        /// <summary>
        /// Severity, dataRow, translationInfo and duration are only set by some constructors and
        /// otherwise keep their default values.
        /// </summary>
        private ElredorCategoryType categoryType;
        private string subcategory;
        private string info;
        private System.Diagnostics.StackTrace stackTrace;
        private System.Object lastServerOutput;
        private string threadInfo;
        private System.Object dataRow;
        private TranslationsTraceEventInfo translationInfo; 
        private TimeSpan duration;
        private ElredorTraceSeverityId severity;

        #endregion

        /// <summary>
        /// Constructor for ElredorTraceEventArgs
        /// </summary>
        /// <param name="type">trace category type</param>
        /// <param name="info">trace text</param>
        /// <param name="lastServerOutput">null for .NET side Trace; otherwise the last output from the server call made. (Server may have thrown it. Or, it is the result from the client.)</param>
        /// <param name="subcategory">current subcategory of trace</param>
        /// <param name="stackTrace">current stacktrace</param>
        public ElredorTraceEventArgs(ElredorCategoryType type, string subcategory, System.Object lastServerOutput, string info, System.Diagnostics.StackTrace stackTrace)
            :base()
        {
            this.categoryType=type;
            this.lastServerOutput = lastServerOutput;
            this.info=info;
            this.subcategory=subcategory;
            this.stackTrace = stackTrace;
            // Captured at construction, so it names the thread that raised the event, not the
            // thread that later handles it.
            this.threadInfo = GetThreadInfo(Thread.CurrentThread);
            this.translationInfo = null;
        }

        /// <summary>
        /// Format is "0x" plus the hash code in at least four upper-case hex digits, then " - " and
        /// the name; for example hash 42 gives "0x002A - Main".
        /// </summary>
        private static string GetThreadInfo(Thread thread)
        {
            StringBuilder s = new StringBuilder();
            s.Append("0x");
            s.Append(thread.GetHashCode().ToString("X04"));
            s.Append(" - ");
            // An unnamed background thread shows as "[background]"; an unnamed foreground thread
            // leaves the text after " - " empty.
            s.Append( String.IsNullOrEmpty(thread.Name) && thread.IsBackground ? "[background]" : thread.Name);
            return s.ToString();
        }

        /// <summary>
        /// Constructor for ElredorTraceEventArgs
        /// </summary>
        /// <param name="type">trace category type</param>
        /// <param name="subcategory">current subcategory of trace</param>
        /// <param name="info">trace text</param>
        /// <param name="lastServerOutput">null for .NET side Trace; otherwise the last output from the server call made. (Server may have thrown it. Or, it is the result from the client.)</param>
        /// <param name="stackTrace">current stacktrace</param>
        /// <param name="dataRow">data rows that are to be written to the trace table</param>
        public ElredorTraceEventArgs(ElredorCategoryType type, string subcategory, System.Object lastServerOutput, string info, System.Diagnostics.StackTrace stackTrace, object dataRow)
            :this(type, subcategory,lastServerOutput, info,stackTrace)
        {
            this.dataRow = dataRow;
        }

        /// <summary>
        /// Constructor for ElredorTraceEventArgs
        /// </summary>
        /// <param name="type">trace category type</param>
        /// <param name="subcategory">subcategory</param>
        /// <param name="severity">severity</param>
        /// <param name="info">trace text</param>
        /// <param name="stackTrace">current stacktrace</param>
        public ElredorTraceEventArgs(ElredorCategoryType type, string subcategory, string info, System.Diagnostics.StackTrace stackTrace, ElredorTraceSeverityId severity = ElredorTraceSeverityId.Normal)
            : this(type, subcategory, null, info, stackTrace)
        {
            // Only the constructors that take a severity set it; the others leave the enum's
            // default value.
            this.severity = severity;
        }

        /// <summary>
        /// Same as the severity overload but also records how long the traced operation took; other
        /// constructors leave Duration at TimeSpan.Zero.
        /// </summary>
        public ElredorTraceEventArgs(ElredorCategoryType type, string subcategory, string info, System.Diagnostics.StackTrace stackTrace, TimeSpan duration, ElredorTraceSeverityId severity = ElredorTraceSeverityId.Normal)
            : this(type, subcategory, null, info, stackTrace)
        {
            this.severity = severity;
            this.duration = duration;
        }

        /// <summary>
        /// Constructor for ElredorTraceEventArgs
        /// </summary>
        /// <param name="type">trace category type</param>
        /// <param name="subcategory">current subcategory of trace</param>
        /// <param name="info">trace text</param>
        /// <param name="lastServerOutput">null for .NET side Trace; otherwise the last output from the server call made. (Server may have thrown it. Or, it is the result from the client.)</param>
        /// <param name="stackTrace">current stacktrace</param>
        /// <param name="dataRow">data rows that are to be written to the trace table</param>
        /// <param name="translationInfo">translation info for the trace event</param>
        /// <param name="severity">severity</param>
        public ElredorTraceEventArgs(ElredorCategoryType type, string subcategory, System.Object lastServerOutput, string info, System.Diagnostics.StackTrace stackTrace, object dataRow, TranslationsTraceEventInfo translationInfo, ElredorTraceSeverityId severity = ElredorTraceSeverityId.Normal) : this(type, subcategory, lastServerOutput, info, stackTrace, dataRow)
        {
            // Severity and translation info are assigned after the chained constructor, which
            // resets translationInfo to null first.
            this.severity = severity;
            this.translationInfo = translationInfo;
        }
        
        #region properties
        /// <summary>
        /// Returns the category type as an ElredorCategoryType.
        /// </summary>
        public ElredorCategoryType Category{
            get{return this.categoryType;}
        }

        /// <summary>
        /// Returns the current subcategory as a string
        /// </summary>
        public string Subcategory{
            get{return this.subcategory;}
        } 

        /// <summary>
        /// Returns the current severity
        /// </summary>
        public ElredorTraceSeverityId Severity
        {
            get { return this.severity; }
            set { severity = value; }
        }
        
        /// <summary>
        /// Returns the trace information
        /// </summary>
        public string Info{
            get{ return this.info;}
        }

        /// <summary>
        /// Returns the last output from the server call made. (Server may have thrown it. Or, it is the result from the client.)
        /// </summary>
        public System.Object LastServerOutput{
            get{ return this.lastServerOutput;}
        }

        /// <summary>
        /// Returns the stacktrace as an object.
        /// </summary>
        public System.Diagnostics.StackTrace StackTrace{
            get{return this.stackTrace;}
        }

        /// <summary>
        /// Thread Info
        /// </summary>
        public String ThreadInfo
        {
            get { return this.threadInfo;}
        }

        /// <summary>
        /// Settable after construction so handlers can attach or replace the rows written to the
        /// trace table.
        /// </summary>
        public object DataRow
        {
            get { return this.dataRow; }
            set { this.dataRow = value; }
        }

        public TranslationsTraceEventInfo TranslationTraceInfo
        {
            get { return this.translationInfo; }
            set { this.translationInfo = value; }
        }

        public TimeSpan Duration
        {
            get
            {
                return this.duration;
            }
            set
            {
                this.duration = value;
            }
        }
        #endregion
    }
}
