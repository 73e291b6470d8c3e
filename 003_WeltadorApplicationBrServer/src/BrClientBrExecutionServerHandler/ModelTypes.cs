namespace Weltador.Application.Br.Server.BrClientBrExecutionServerHandler
{
    public enum XlrBaesRenderingStatus
    {
        RenderingInProgress = 0,
        ReadyForRendering = 1,
        RenderingCompleted = 2,
        Error = 3
    }
    public enum BresMessageType
    {
        Error = 0,
        Warning = 1,
        Information = 2,
        FailureAudit = 3
    }
    public class XlrBaesCopyValues : System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrBaes _ModifiedSource;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrBaes ModifiedSource
        {
            get { return this._ModifiedSource; }
            set { this._ModifiedSource = value; this.OnPropertyChanged("ModifiedSource"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string property = null)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    public class XlrBresServerLogCopyValues : System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrBresServerLog _ModifiedSource;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrBresServerLog ModifiedSource
        {
            get { return this._ModifiedSource; }
            set { this._ModifiedSource = value; this.OnPropertyChanged("ModifiedSource"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string property = null)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    public class StreamInfoRec : System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FileName;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _MimeType;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string FileName
        {
            get { return this._FileName; }
            set { this._FileName = value; this.OnPropertyChanged("FileName"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string MimeType
        {
            get { return this._MimeType; }
            set { this._MimeType = value; this.OnPropertyChanged("MimeType"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string property = null)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    public class EntityDec : System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ETag;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Info;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Attr;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ETag
        {
            get { return this._ETag; }
            set { this._ETag = value; this.OnPropertyChanged("ETag"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Info
        {
            get { return this._Info; }
            set { this._Info = value; this.OnPropertyChanged("Info"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Attr
        {
            get { return this._Attr; }
            set { this._Attr = value; this.OnPropertyChanged("Attr"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string property = null)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    public class ConfigEntityDec : System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ETag;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Info;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Attr;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ETag
        {
            get { return this._ETag; }
            set { this._ETag = value; this.OnPropertyChanged("ETag"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Info
        {
            get { return this._Info; }
            set { this._Info = value; this.OnPropertyChanged("Info"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Attr
        {
            get { return this._Attr; }
            set { this._Attr = value; this.OnPropertyChanged("Attr"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string property = null)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    public class XlrBaesSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrBaes>
    {
        public XlrBaesSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrBaesSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrBaesSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrBaes> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("MachineName")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrBaesSet")]
    public class XlrBaes : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _MachineName;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<System.DateTimeOffset> _LastAccessed;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _PollingInterval;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _MaxExcelApplications;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _WorkingFolder;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ErrorReportsFolder;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ExecutedReportsFolder;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DistributionFolder;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _SaveErrorReports;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _SaveExecutedReports;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _DistributeReports;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _MaxReportExecutionLifeTime;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _LogEnabled;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _Active;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _CreatedBy;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<System.DateTimeOffset> _CreatedDate;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string luname
        {
            get { return this._luname; }
            set { this._luname = value; this.OnPropertyChanged("luname"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string keyref
        {
            get { return this._keyref; }
            set { this._keyref = value; this.OnPropertyChanged("keyref"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Objgrants
        {
            get { return this._Objgrants; }
            set { this._Objgrants = value; this.OnPropertyChanged("Objgrants"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string MachineName
        {
            get { return this._MachineName; }
            set { this._MachineName = value; this.OnPropertyChanged("MachineName"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<System.DateTimeOffset> LastAccessed
        {
            get { return this._LastAccessed; }
            set { this._LastAccessed = value; this.OnPropertyChanged("LastAccessed"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> PollingInterval
        {
            get { return this._PollingInterval; }
            set { this._PollingInterval = value; this.OnPropertyChanged("PollingInterval"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> MaxExcelApplications
        {
            get { return this._MaxExcelApplications; }
            set { this._MaxExcelApplications = value; this.OnPropertyChanged("MaxExcelApplications"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string WorkingFolder
        {
            get { return this._WorkingFolder; }
            set { this._WorkingFolder = value; this.OnPropertyChanged("WorkingFolder"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ErrorReportsFolder
        {
            get { return this._ErrorReportsFolder; }
            set { this._ErrorReportsFolder = value; this.OnPropertyChanged("ErrorReportsFolder"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ExecutedReportsFolder
        {
            get { return this._ExecutedReportsFolder; }
            set { this._ExecutedReportsFolder = value; this.OnPropertyChanged("ExecutedReportsFolder"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string DistributionFolder
        {
            get { return this._DistributionFolder; }
            set { this._DistributionFolder = value; this.OnPropertyChanged("DistributionFolder"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> SaveErrorReports
        {
            get { return this._SaveErrorReports; }
            set { this._SaveErrorReports = value; this.OnPropertyChanged("SaveErrorReports"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> SaveExecutedReports
        {
            get { return this._SaveExecutedReports; }
            set { this._SaveExecutedReports = value; this.OnPropertyChanged("SaveExecutedReports"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> DistributeReports
        {
            get { return this._DistributeReports; }
            set { this._DistributeReports = value; this.OnPropertyChanged("DistributeReports"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> MaxReportExecutionLifeTime
        {
            get { return this._MaxReportExecutionLifeTime; }
            set { this._MaxReportExecutionLifeTime = value; this.OnPropertyChanged("MaxReportExecutionLifeTime"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> LogEnabled
        {
            get { return this._LogEnabled; }
            set { this._LogEnabled = value; this.OnPropertyChanged("LogEnabled"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> Active
        {
            get { return this._Active; }
            set { this._Active = value; this.OnPropertyChanged("Active"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string CreatedBy
        {
            get { return this._CreatedBy; }
            set { this._CreatedBy = value; this.OnPropertyChanged("CreatedBy"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<System.DateTimeOffset> CreatedDate
        {
            get { return this._CreatedDate; }
            set { this._CreatedDate = value; this.OnPropertyChanged("CreatedDate"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string property = null)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    public class XlrBresServerLogSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrBresServerLog>
    {
        public XlrBresServerLogSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrBresServerLogSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrBresServerLogSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrBresServerLog> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("MachineName", "RowNumber")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrBresServerLogSet")]
    public class XlrBresServerLog : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _MachineName;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _RowNumber;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _LogMessage;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<BresMessageType> _MessageType;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<System.DateTimeOffset> _LoggedDateTime;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _RowNumberDisplay;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string luname
        {
            get { return this._luname; }
            set { this._luname = value; this.OnPropertyChanged("luname"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string keyref
        {
            get { return this._keyref; }
            set { this._keyref = value; this.OnPropertyChanged("keyref"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Objgrants
        {
            get { return this._Objgrants; }
            set { this._Objgrants = value; this.OnPropertyChanged("Objgrants"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string MachineName
        {
            get { return this._MachineName; }
            set { this._MachineName = value; this.OnPropertyChanged("MachineName"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> RowNumber
        {
            get { return this._RowNumber; }
            set { this._RowNumber = value; this.OnPropertyChanged("RowNumber"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string LogMessage
        {
            get { return this._LogMessage; }
            set { this._LogMessage = value; this.OnPropertyChanged("LogMessage"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<BresMessageType> MessageType
        {
            get { return this._MessageType; }
            set { this._MessageType = value; this.OnPropertyChanged("MessageType"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<System.DateTimeOffset> LoggedDateTime
        {
            get { return this._LoggedDateTime; }
            set { this._LoggedDateTime = value; this.OnPropertyChanged("LoggedDateTime"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> RowNumberDisplay
        {
            get { return this._RowNumberDisplay; }
            set { this._RowNumberDisplay = value; this.OnPropertyChanged("RowNumberDisplay"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string property = null)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    public class ExcelReportArchiveSingle : Microsoft.OData.Client.DataServiceQuerySingle<ExcelReportArchive>
    {
        public ExcelReportArchiveSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public ExcelReportArchiveSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public ExcelReportArchiveSingle(Microsoft.OData.Client.DataServiceQuerySingle<ExcelReportArchive> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("ReportId", "ResultKey")]
    [Microsoft.OData.Client.EntitySetAttribute("ExcelReportArchiveSet")]
    public class ExcelReportArchive : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ReportId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _ResultKey;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _ReportResultId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _StoredAsPdf;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceStreamLink _ReportFile;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceStreamLink _PdfReportFile;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _CreatedBy;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<Microsoft.OData.Edm.Date> _CreatedDate;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ReportFileObjKey;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _PdfReportFileObjKey;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string luname
        {
            get { return this._luname; }
            set { this._luname = value; this.OnPropertyChanged("luname"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string keyref
        {
            get { return this._keyref; }
            set { this._keyref = value; this.OnPropertyChanged("keyref"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Objgrants
        {
            get { return this._Objgrants; }
            set { this._Objgrants = value; this.OnPropertyChanged("Objgrants"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ReportId
        {
            get { return this._ReportId; }
            set { this._ReportId = value; this.OnPropertyChanged("ReportId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> ResultKey
        {
            get { return this._ResultKey; }
            set { this._ResultKey = value; this.OnPropertyChanged("ResultKey"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> ReportResultId
        {
            get { return this._ReportResultId; }
            set { this._ReportResultId = value; this.OnPropertyChanged("ReportResultId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> StoredAsPdf
        {
            get { return this._StoredAsPdf; }
            set { this._StoredAsPdf = value; this.OnPropertyChanged("StoredAsPdf"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceStreamLink ReportFile
        {
            get { return this._ReportFile; }
            set { this._ReportFile = value; this.OnPropertyChanged("ReportFile"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceStreamLink PdfReportFile
        {
            get { return this._PdfReportFile; }
            set { this._PdfReportFile = value; this.OnPropertyChanged("PdfReportFile"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string CreatedBy
        {
            get { return this._CreatedBy; }
            set { this._CreatedBy = value; this.OnPropertyChanged("CreatedBy"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<Microsoft.OData.Edm.Date> CreatedDate
        {
            get { return this._CreatedDate; }
            set { this._CreatedDate = value; this.OnPropertyChanged("CreatedDate"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ReportFileObjKey
        {
            get { return this._ReportFileObjKey; }
            set { this._ReportFileObjKey = value; this.OnPropertyChanged("ReportFileObjKey"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string PdfReportFileObjKey
        {
            get { return this._PdfReportFileObjKey; }
            set { this._PdfReportFileObjKey = value; this.OnPropertyChanged("PdfReportFileObjKey"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string property = null)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    public class XlrReportRenderingInfoSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrReportRenderingInfo>
    {
        public XlrReportRenderingInfoSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrReportRenderingInfoSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrReportRenderingInfoSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrReportRenderingInfo> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("ReportId", "ResultKey")]
    public class XlrReportRenderingInfo : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ReportId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _ResultKey;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _MachineName;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ServiceName;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _ReportResultId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<XlrBaesRenderingStatus> _RenderingStatus;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _PostRenderHelperAttr;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<System.DateTimeOffset> _ExecutionCompletedDate;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _PublishedTemplateId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ModifiedBy;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<System.DateTimeOffset> _ModifiedDate;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _CreatedBy;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<System.DateTimeOffset> _CreatedDate;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string luname
        {
            get { return this._luname; }
            set { this._luname = value; this.OnPropertyChanged("luname"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string keyref
        {
            get { return this._keyref; }
            set { this._keyref = value; this.OnPropertyChanged("keyref"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Objgrants
        {
            get { return this._Objgrants; }
            set { this._Objgrants = value; this.OnPropertyChanged("Objgrants"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ReportId
        {
            get { return this._ReportId; }
            set { this._ReportId = value; this.OnPropertyChanged("ReportId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> ResultKey
        {
            get { return this._ResultKey; }
            set { this._ResultKey = value; this.OnPropertyChanged("ResultKey"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string MachineName
        {
            get { return this._MachineName; }
            set { this._MachineName = value; this.OnPropertyChanged("MachineName"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ServiceName
        {
            get { return this._ServiceName; }
            set { this._ServiceName = value; this.OnPropertyChanged("ServiceName"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> ReportResultId
        {
            get { return this._ReportResultId; }
            set { this._ReportResultId = value; this.OnPropertyChanged("ReportResultId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<XlrBaesRenderingStatus> RenderingStatus
        {
            get { return this._RenderingStatus; }
            set { this._RenderingStatus = value; this.OnPropertyChanged("RenderingStatus"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string PostRenderHelperAttr
        {
            get { return this._PostRenderHelperAttr; }
            set { this._PostRenderHelperAttr = value; this.OnPropertyChanged("PostRenderHelperAttr"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<System.DateTimeOffset> ExecutionCompletedDate
        {
            get { return this._ExecutionCompletedDate; }
            set { this._ExecutionCompletedDate = value; this.OnPropertyChanged("ExecutionCompletedDate"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string PublishedTemplateId
        {
            get { return this._PublishedTemplateId; }
            set { this._PublishedTemplateId = value; this.OnPropertyChanged("PublishedTemplateId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ModifiedBy
        {
            get { return this._ModifiedBy; }
            set { this._ModifiedBy = value; this.OnPropertyChanged("ModifiedBy"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<System.DateTimeOffset> ModifiedDate
        {
            get { return this._ModifiedDate; }
            set { this._ModifiedDate = value; this.OnPropertyChanged("ModifiedDate"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string CreatedBy
        {
            get { return this._CreatedBy; }
            set { this._CreatedBy = value; this.OnPropertyChanged("CreatedBy"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<System.DateTimeOffset> CreatedDate
        {
            get { return this._CreatedDate; }
            set { this._CreatedDate = value; this.OnPropertyChanged("CreatedDate"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string property = null)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    public class XlrBresReportInfoSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrBresReportInfo>
    {
        public XlrBresReportInfoSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrBresReportInfoSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrBresReportInfoSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrBresReportInfo> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("ReportId", "ResultKey")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrBresReportInfoSet")]
    public class XlrBresReportInfo : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ReportId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _ResultKey;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _TemplateId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceStreamLink _TemplateFile;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FileName;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _CompressResult;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceStreamLink _CompressedReportData;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _ShowWithPdf;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string luname
        {
            get { return this._luname; }
            set { this._luname = value; this.OnPropertyChanged("luname"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string keyref
        {
            get { return this._keyref; }
            set { this._keyref = value; this.OnPropertyChanged("keyref"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ReportId
        {
            get { return this._ReportId; }
            set { this._ReportId = value; this.OnPropertyChanged("ReportId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> ResultKey
        {
            get { return this._ResultKey; }
            set { this._ResultKey = value; this.OnPropertyChanged("ResultKey"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string TemplateId
        {
            get { return this._TemplateId; }
            set { this._TemplateId = value; this.OnPropertyChanged("TemplateId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceStreamLink TemplateFile
        {
            get { return this._TemplateFile; }
            set { this._TemplateFile = value; this.OnPropertyChanged("TemplateFile"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string FileName
        {
            get { return this._FileName; }
            set { this._FileName = value; this.OnPropertyChanged("FileName"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> CompressResult
        {
            get { return this._CompressResult; }
            set { this._CompressResult = value; this.OnPropertyChanged("CompressResult"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceStreamLink CompressedReportData
        {
            get { return this._CompressedReportData; }
            set { this._CompressedReportData = value; this.OnPropertyChanged("CompressedReportData"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> ShowWithPdf
        {
            get { return this._ShowWithPdf; }
            set { this._ShowWithPdf = value; this.OnPropertyChanged("ShowWithPdf"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string property = null)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    public class XlrBresReportQueueSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrBresReportQueue>
    {
        public XlrBresReportQueueSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrBresReportQueueSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrBresReportQueueSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrBresReportQueue> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("Objkey")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrBresReportQueueSet")]
    public class XlrBresReportQueue : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objkey;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ParentObjkey;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<Microsoft.OData.Edm.Date> _Objmodified;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ObjCreatedBy;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<XlrBresReportQueueMember> _ReportQueueMembers = new Microsoft.OData.Client.DataServiceCollection<XlrBresReportQueueMember>(null, Microsoft.OData.Client.TrackingMode.None);
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string luname
        {
            get { return this._luname; }
            set { this._luname = value; this.OnPropertyChanged("luname"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string keyref
        {
            get { return this._keyref; }
            set { this._keyref = value; this.OnPropertyChanged("keyref"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Objkey
        {
            get { return this._Objkey; }
            set { this._Objkey = value; this.OnPropertyChanged("Objkey"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ParentObjkey
        {
            get { return this._ParentObjkey; }
            set { this._ParentObjkey = value; this.OnPropertyChanged("ParentObjkey"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<Microsoft.OData.Edm.Date> Objmodified
        {
            get { return this._Objmodified; }
            set { this._Objmodified = value; this.OnPropertyChanged("Objmodified"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ObjCreatedBy
        {
            get { return this._ObjCreatedBy; }
            set { this._ObjCreatedBy = value; this.OnPropertyChanged("ObjCreatedBy"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<XlrBresReportQueueMember> ReportQueueMembers
        {
            get { return this._ReportQueueMembers; }
            set { this._ReportQueueMembers = value; this.OnPropertyChanged("ReportQueueMembers"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string property = null)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    public class XlrBresReportQueueMemberSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrBresReportQueueMember>
    {
        public XlrBresReportQueueMemberSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrBresReportQueueMemberSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrBresReportQueueMemberSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrBresReportQueueMember> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("Objkey")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrBresReportQueueMemberSet")]
    public class XlrBresReportQueueMember : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objkey;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ParentObjkey;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<Microsoft.OData.Edm.Date> _Objmodified;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ObjCreatedBy;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ReportId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _ResultKey;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string luname
        {
            get { return this._luname; }
            set { this._luname = value; this.OnPropertyChanged("luname"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string keyref
        {
            get { return this._keyref; }
            set { this._keyref = value; this.OnPropertyChanged("keyref"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Objkey
        {
            get { return this._Objkey; }
            set { this._Objkey = value; this.OnPropertyChanged("Objkey"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ParentObjkey
        {
            get { return this._ParentObjkey; }
            set { this._ParentObjkey = value; this.OnPropertyChanged("ParentObjkey"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<Microsoft.OData.Edm.Date> Objmodified
        {
            get { return this._Objmodified; }
            set { this._Objmodified = value; this.OnPropertyChanged("Objmodified"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ObjCreatedBy
        {
            get { return this._ObjCreatedBy; }
            set { this._ObjCreatedBy = value; this.OnPropertyChanged("ObjCreatedBy"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ReportId
        {
            get { return this._ReportId; }
            set { this._ReportId = value; this.OnPropertyChanged("ReportId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> ResultKey
        {
            get { return this._ResultKey; }
            set { this._ResultKey = value; this.OnPropertyChanged("ResultKey"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string property = null)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
}
