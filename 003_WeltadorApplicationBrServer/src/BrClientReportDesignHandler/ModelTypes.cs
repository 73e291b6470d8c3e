namespace Weltador.Application.Br.Server.BrClientReportDesignHandler
{
    public enum XlrPerformanceIndicator
    {
        Good = 0,
        Normal = 1,
        Bad = 2
    }
    public enum XlrItemHintType
    {
        DerivedColumn = 0,
        IndexColumn = 1
    }
    public enum XlrSourceType
    {
        OnLine = 0,
        DataMart = 1
    }
    public enum XlrExtendedDataType
    {
        Text = 0,
        Integer = 1,
        Number = 2,
        Date = 3,
        Datetime = 4,
        Time = 5,
        Currency = 6
    }
    public enum XlrUrlClientType
    {
        Iee = 0,
        Aurena = 1
    }
    public enum XlrEnabledSourceType
    {
        OnLine = 0,
        DataMart = 1,
        All = 2,
        NotDefined = 3
    }
    public class XlrFactMapSourceCopyValues : System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrFactMapSource _ModifiedSource;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrFactMapSource ModifiedSource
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
    public class XlrFactMapSourceHintItemCopyValues : System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrFactMapSourceHintItem _ModifiedSource;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrFactMapSourceHintItem ModifiedSource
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
    public class XlrFactMapSourceIndexCopyValues : System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrFactMapSourceIndex _ModifiedSource;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrFactMapSourceIndex ModifiedSource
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
    public class XlrFactMapSourceIxItemCopyValues : System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrFactMapSourceIxItem _ModifiedSource;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrFactMapSourceIxItem ModifiedSource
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
    public class XlrFactMapDimSourceHintItemCopyValues : System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrFactMapDimSourceHintItem _ModifiedSource;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrFactMapDimSourceHintItem ModifiedSource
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
    public class XlrFactMapDimSourceIndexCopyValues : System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrFactMapDimSourceIndex _ModifiedSource;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrFactMapDimSourceIndex ModifiedSource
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
    public class XlrFactMapDimSourceIxItemCopyValues : System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrFactMapDimSourceIxItem _ModifiedSource;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrFactMapDimSourceIxItem ModifiedSource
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
    public class XlrSourceNavigatorSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrSourceNavigator>
    {
        public XlrSourceNavigatorSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrSourceNavigatorSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrSourceNavigatorSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrSourceNavigator> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("Id")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrSourceNavigatorSet")]
    public class XlrSourceNavigator : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _Id;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _IsFolder;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FactId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _ParentId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _CreatedBy;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<System.DateTimeOffset> _CreatedDate;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ProgText;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Name;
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
        public System.Nullable<decimal> Id
        {
            get { return this._Id; }
            set { this._Id = value; this.OnPropertyChanged("Id"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> IsFolder
        {
            get { return this._IsFolder; }
            set { this._IsFolder = value; this.OnPropertyChanged("IsFolder"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string FactId
        {
            get { return this._FactId; }
            set { this._FactId = value; this.OnPropertyChanged("FactId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> ParentId
        {
            get { return this._ParentId; }
            set { this._ParentId = value; this.OnPropertyChanged("ParentId"); }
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
        public string ProgText
        {
            get { return this._ProgText; }
            set { this._ProgText = value; this.OnPropertyChanged("ProgText"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; this.OnPropertyChanged("Name"); }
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
    public class XlrFactMapSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMap>
    {
        public XlrFactMapSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrFactMapSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrFactMapSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMap> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("FactId")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrFactMapSet")]
    public class XlrFactMap : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FactId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _SupportsUrlNavigation;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DrillDownSource;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<XlrEnabledSourceType> _EnabledSourceType;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _WriteBackSupported;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DrillDownTargetFact;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _ZoomInSupported;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _DrillDownSupported;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _UserDefinedName;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _NameProgText;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _WriteBackSupportStoreFile;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _SupportModifiedWriteback;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<XlrWriteBackCategory> _WriteBackCategory;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<XlrWriteBackAggrLevel> _SupportedWbAggrLevel;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<XlrSourceType> _DefaultSourceType;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<XlrFactMapItem> _Items = new Microsoft.OData.Client.DataServiceCollection<XlrFactMapItem>(null, Microsoft.OData.Client.TrackingMode.None);
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<XlrFactMapDim> _Dimensions = new Microsoft.OData.Client.DataServiceCollection<XlrFactMapDim>(null, Microsoft.OData.Client.TrackingMode.None);
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<XlrFactMapSource> _MapSources = new Microsoft.OData.Client.DataServiceCollection<XlrFactMapSource>(null, Microsoft.OData.Client.TrackingMode.None);
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<XlrFactMapZoomInItem> _ZoomInItems = new Microsoft.OData.Client.DataServiceCollection<XlrFactMapZoomInItem>(null, Microsoft.OData.Client.TrackingMode.None);
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<XlrFactMapDrillDownItem> _DrillDownItems = new Microsoft.OData.Client.DataServiceCollection<XlrFactMapDrillDownItem>(null, Microsoft.OData.Client.TrackingMode.None);
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<XlrFactMapZoomInUrl> _ZoomInUrls = new Microsoft.OData.Client.DataServiceCollection<XlrFactMapZoomInUrl>(null, Microsoft.OData.Client.TrackingMode.None);
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<XlrFactMapDrillDownUrl> _DrillDownUrls = new Microsoft.OData.Client.DataServiceCollection<XlrFactMapDrillDownUrl>(null, Microsoft.OData.Client.TrackingMode.None);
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
        public string FactId
        {
            get { return this._FactId; }
            set { this._FactId = value; this.OnPropertyChanged("FactId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> SupportsUrlNavigation
        {
            get { return this._SupportsUrlNavigation; }
            set { this._SupportsUrlNavigation = value; this.OnPropertyChanged("SupportsUrlNavigation"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string DrillDownSource
        {
            get { return this._DrillDownSource; }
            set { this._DrillDownSource = value; this.OnPropertyChanged("DrillDownSource"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<XlrEnabledSourceType> EnabledSourceType
        {
            get { return this._EnabledSourceType; }
            set { this._EnabledSourceType = value; this.OnPropertyChanged("EnabledSourceType"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> WriteBackSupported
        {
            get { return this._WriteBackSupported; }
            set { this._WriteBackSupported = value; this.OnPropertyChanged("WriteBackSupported"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string DrillDownTargetFact
        {
            get { return this._DrillDownTargetFact; }
            set { this._DrillDownTargetFact = value; this.OnPropertyChanged("DrillDownTargetFact"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> ZoomInSupported
        {
            get { return this._ZoomInSupported; }
            set { this._ZoomInSupported = value; this.OnPropertyChanged("ZoomInSupported"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> DrillDownSupported
        {
            get { return this._DrillDownSupported; }
            set { this._DrillDownSupported = value; this.OnPropertyChanged("DrillDownSupported"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string UserDefinedName
        {
            get { return this._UserDefinedName; }
            set { this._UserDefinedName = value; this.OnPropertyChanged("UserDefinedName"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string NameProgText
        {
            get { return this._NameProgText; }
            set { this._NameProgText = value; this.OnPropertyChanged("NameProgText"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> WriteBackSupportStoreFile
        {
            get { return this._WriteBackSupportStoreFile; }
            set { this._WriteBackSupportStoreFile = value; this.OnPropertyChanged("WriteBackSupportStoreFile"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> SupportModifiedWriteback
        {
            get { return this._SupportModifiedWriteback; }
            set { this._SupportModifiedWriteback = value; this.OnPropertyChanged("SupportModifiedWriteback"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<XlrWriteBackCategory> WriteBackCategory
        {
            get { return this._WriteBackCategory; }
            set { this._WriteBackCategory = value; this.OnPropertyChanged("WriteBackCategory"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<XlrWriteBackAggrLevel> SupportedWbAggrLevel
        {
            get { return this._SupportedWbAggrLevel; }
            set { this._SupportedWbAggrLevel = value; this.OnPropertyChanged("SupportedWbAggrLevel"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<XlrSourceType> DefaultSourceType
        {
            get { return this._DefaultSourceType; }
            set { this._DefaultSourceType = value; this.OnPropertyChanged("DefaultSourceType"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<XlrFactMapItem> Items
        {
            get { return this._Items; }
            set { this._Items = value; this.OnPropertyChanged("Items"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<XlrFactMapDim> Dimensions
        {
            get { return this._Dimensions; }
            set { this._Dimensions = value; this.OnPropertyChanged("Dimensions"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<XlrFactMapSource> MapSources
        {
            get { return this._MapSources; }
            set { this._MapSources = value; this.OnPropertyChanged("MapSources"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<XlrFactMapZoomInItem> ZoomInItems
        {
            get { return this._ZoomInItems; }
            set { this._ZoomInItems = value; this.OnPropertyChanged("ZoomInItems"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<XlrFactMapDrillDownItem> DrillDownItems
        {
            get { return this._DrillDownItems; }
            set { this._DrillDownItems = value; this.OnPropertyChanged("DrillDownItems"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<XlrFactMapZoomInUrl> ZoomInUrls
        {
            get { return this._ZoomInUrls; }
            set { this._ZoomInUrls = value; this.OnPropertyChanged("ZoomInUrls"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<XlrFactMapDrillDownUrl> DrillDownUrls
        {
            get { return this._DrillDownUrls; }
            set { this._DrillDownUrls = value; this.OnPropertyChanged("DrillDownUrls"); }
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
    public class XlrFactMapZoomInUrlSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapZoomInUrl>
    {
        public XlrFactMapZoomInUrlSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrFactMapZoomInUrlSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrFactMapZoomInUrlSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapZoomInUrl> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("FactId", "UrlNo")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrFactMapZoomInUrlSet")]
    public class XlrFactMapZoomInUrl : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FactId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _UrlNo;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _UrlString;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _UrlLink;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _UrlText;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<XlrUrlClientType> _ClientType;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<XlrFactMapZoomInUrlItem> _ZoomInUrlItems = new Microsoft.OData.Client.DataServiceCollection<XlrFactMapZoomInUrlItem>(null, Microsoft.OData.Client.TrackingMode.None);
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
        public string FactId
        {
            get { return this._FactId; }
            set { this._FactId = value; this.OnPropertyChanged("FactId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> UrlNo
        {
            get { return this._UrlNo; }
            set { this._UrlNo = value; this.OnPropertyChanged("UrlNo"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string UrlString
        {
            get { return this._UrlString; }
            set { this._UrlString = value; this.OnPropertyChanged("UrlString"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string UrlLink
        {
            get { return this._UrlLink; }
            set { this._UrlLink = value; this.OnPropertyChanged("UrlLink"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string UrlText
        {
            get { return this._UrlText; }
            set { this._UrlText = value; this.OnPropertyChanged("UrlText"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<XlrUrlClientType> ClientType
        {
            get { return this._ClientType; }
            set { this._ClientType = value; this.OnPropertyChanged("ClientType"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<XlrFactMapZoomInUrlItem> ZoomInUrlItems
        {
            get { return this._ZoomInUrlItems; }
            set { this._ZoomInUrlItems = value; this.OnPropertyChanged("ZoomInUrlItems"); }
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
    public class XlrFactMapDrillDownUrlSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapDrillDownUrl>
    {
        public XlrFactMapDrillDownUrlSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrFactMapDrillDownUrlSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrFactMapDrillDownUrlSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapDrillDownUrl> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("FactId", "UrlNo")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrFactMapDrillDownUrlSet")]
    public class XlrFactMapDrillDownUrl : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FactId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _UrlNo;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _UrlString;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _UrlLink;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _UrlText;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<XlrUrlClientType> _ClientType;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<XlrFactMapDrillDownUrlItem> _DrillDownUrlItems = new Microsoft.OData.Client.DataServiceCollection<XlrFactMapDrillDownUrlItem>(null, Microsoft.OData.Client.TrackingMode.None);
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
        public string FactId
        {
            get { return this._FactId; }
            set { this._FactId = value; this.OnPropertyChanged("FactId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> UrlNo
        {
            get { return this._UrlNo; }
            set { this._UrlNo = value; this.OnPropertyChanged("UrlNo"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string UrlString
        {
            get { return this._UrlString; }
            set { this._UrlString = value; this.OnPropertyChanged("UrlString"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string UrlLink
        {
            get { return this._UrlLink; }
            set { this._UrlLink = value; this.OnPropertyChanged("UrlLink"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string UrlText
        {
            get { return this._UrlText; }
            set { this._UrlText = value; this.OnPropertyChanged("UrlText"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<XlrUrlClientType> ClientType
        {
            get { return this._ClientType; }
            set { this._ClientType = value; this.OnPropertyChanged("ClientType"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<XlrFactMapDrillDownUrlItem> DrillDownUrlItems
        {
            get { return this._DrillDownUrlItems; }
            set { this._DrillDownUrlItems = value; this.OnPropertyChanged("DrillDownUrlItems"); }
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
    public class XlrFactMapZoomInUrlItemSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapZoomInUrlItem>
    {
        public XlrFactMapZoomInUrlItemSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrFactMapZoomInUrlItemSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrFactMapZoomInUrlItemSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapZoomInUrlItem> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("FactId", "UrlNo", "ItemNo")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrFactMapZoomInUrlItemSet")]
    public class XlrFactMapZoomInUrlItem : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FactId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _UrlNo;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _ItemNo;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FactItemId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DimensionItemId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _QueryColumnName;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _QueryName;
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
        public string FactId
        {
            get { return this._FactId; }
            set { this._FactId = value; this.OnPropertyChanged("FactId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> UrlNo
        {
            get { return this._UrlNo; }
            set { this._UrlNo = value; this.OnPropertyChanged("UrlNo"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> ItemNo
        {
            get { return this._ItemNo; }
            set { this._ItemNo = value; this.OnPropertyChanged("ItemNo"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string FactItemId
        {
            get { return this._FactItemId; }
            set { this._FactItemId = value; this.OnPropertyChanged("FactItemId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string DimensionItemId
        {
            get { return this._DimensionItemId; }
            set { this._DimensionItemId = value; this.OnPropertyChanged("DimensionItemId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string QueryColumnName
        {
            get { return this._QueryColumnName; }
            set { this._QueryColumnName = value; this.OnPropertyChanged("QueryColumnName"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string QueryName
        {
            get { return this._QueryName; }
            set { this._QueryName = value; this.OnPropertyChanged("QueryName"); }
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
    public class XlrFactMapDrillDownUrlItemSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapDrillDownUrlItem>
    {
        public XlrFactMapDrillDownUrlItemSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrFactMapDrillDownUrlItemSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrFactMapDrillDownUrlItemSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapDrillDownUrlItem> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("FactId", "UrlNo", "ItemNo")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrFactMapDrillDownUrlItemSet")]
    public class XlrFactMapDrillDownUrlItem : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FactId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _UrlNo;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _ItemNo;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FactItemId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DimensionItemId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _QueryColumnName;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _QueryName;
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
        public string FactId
        {
            get { return this._FactId; }
            set { this._FactId = value; this.OnPropertyChanged("FactId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> UrlNo
        {
            get { return this._UrlNo; }
            set { this._UrlNo = value; this.OnPropertyChanged("UrlNo"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> ItemNo
        {
            get { return this._ItemNo; }
            set { this._ItemNo = value; this.OnPropertyChanged("ItemNo"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string FactItemId
        {
            get { return this._FactItemId; }
            set { this._FactItemId = value; this.OnPropertyChanged("FactItemId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string DimensionItemId
        {
            get { return this._DimensionItemId; }
            set { this._DimensionItemId = value; this.OnPropertyChanged("DimensionItemId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string QueryColumnName
        {
            get { return this._QueryColumnName; }
            set { this._QueryColumnName = value; this.OnPropertyChanged("QueryColumnName"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string QueryName
        {
            get { return this._QueryName; }
            set { this._QueryName = value; this.OnPropertyChanged("QueryName"); }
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
    public class XlrFactMapItemSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapItem>
    {
        public XlrFactMapItemSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrFactMapItemSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrFactMapItemSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapItem> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("FactId", "DimensionId", "DimensionItemId")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrFactMapDetailDimItemSet")]
    public class XlrFactMapDetailDimItem : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FactId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DimensionId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DimensionItemId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _ZoomInDisplayItem;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _DrillDownDisplayItem;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _ZoomInDisplayOrder;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _DrillDownDisplayOrder;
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
        public string FactId
        {
            get { return this._FactId; }
            set { this._FactId = value; this.OnPropertyChanged("FactId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string DimensionId
        {
            get { return this._DimensionId; }
            set { this._DimensionId = value; this.OnPropertyChanged("DimensionId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string DimensionItemId
        {
            get { return this._DimensionItemId; }
            set { this._DimensionItemId = value; this.OnPropertyChanged("DimensionItemId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> ZoomInDisplayItem
        {
            get { return this._ZoomInDisplayItem; }
            set { this._ZoomInDisplayItem = value; this.OnPropertyChanged("ZoomInDisplayItem"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> DrillDownDisplayItem
        {
            get { return this._DrillDownDisplayItem; }
            set { this._DrillDownDisplayItem = value; this.OnPropertyChanged("DrillDownDisplayItem"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> ZoomInDisplayOrder
        {
            get { return this._ZoomInDisplayOrder; }
            set { this._ZoomInDisplayOrder = value; this.OnPropertyChanged("ZoomInDisplayOrder"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> DrillDownDisplayOrder
        {
            get { return this._DrillDownDisplayOrder; }
            set { this._DrillDownDisplayOrder = value; this.OnPropertyChanged("DrillDownDisplayOrder"); }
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
    public class XlrFactMapSourceSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapSource>
    {
        public XlrFactMapSourceSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrFactMapSourceSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrFactMapSourceSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapSource> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("FactId", "SourceType")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrFactMapSourceSet")]
    public class XlrFactMapSource : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FactId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<XlrSourceType> _SourceType;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _DefaultSourceType;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<XlrPerformanceIndicator> _JoinIndicator;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<XlrFactMapSourceHintItem> _HintItems = new Microsoft.OData.Client.DataServiceCollection<XlrFactMapSourceHintItem>(null, Microsoft.OData.Client.TrackingMode.None);
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<XlrFactMapSourceIndex> _Indexes = new Microsoft.OData.Client.DataServiceCollection<XlrFactMapSourceIndex>(null, Microsoft.OData.Client.TrackingMode.None);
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
        public string FactId
        {
            get { return this._FactId; }
            set { this._FactId = value; this.OnPropertyChanged("FactId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<XlrSourceType> SourceType
        {
            get { return this._SourceType; }
            set { this._SourceType = value; this.OnPropertyChanged("SourceType"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> DefaultSourceType
        {
            get { return this._DefaultSourceType; }
            set { this._DefaultSourceType = value; this.OnPropertyChanged("DefaultSourceType"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<XlrPerformanceIndicator> JoinIndicator
        {
            get { return this._JoinIndicator; }
            set { this._JoinIndicator = value; this.OnPropertyChanged("JoinIndicator"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<XlrFactMapSourceHintItem> HintItems
        {
            get { return this._HintItems; }
            set { this._HintItems = value; this.OnPropertyChanged("HintItems"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<XlrFactMapSourceIndex> Indexes
        {
            get { return this._Indexes; }
            set { this._Indexes = value; this.OnPropertyChanged("Indexes"); }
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
    public class XlrFactMapSourceHintItemSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapSourceHintItem>
    {
        public XlrFactMapSourceHintItemSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrFactMapSourceHintItemSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrFactMapSourceHintItemSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapSourceHintItem> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("FactId", "SourceType", "FactItemId")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrFactMapSourceHintItemSet")]
    public class XlrFactMapSourceHintItem : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FactId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<XlrSourceType> _SourceType;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FactItemId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<XlrPerformanceIndicator> _ItemHintIndicator;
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
        public string FactId
        {
            get { return this._FactId; }
            set { this._FactId = value; this.OnPropertyChanged("FactId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<XlrSourceType> SourceType
        {
            get { return this._SourceType; }
            set { this._SourceType = value; this.OnPropertyChanged("SourceType"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string FactItemId
        {
            get { return this._FactItemId; }
            set { this._FactItemId = value; this.OnPropertyChanged("FactItemId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<XlrPerformanceIndicator> ItemHintIndicator
        {
            get { return this._ItemHintIndicator; }
            set { this._ItemHintIndicator = value; this.OnPropertyChanged("ItemHintIndicator"); }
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
    public class XlrFactMapSourceIndexSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapSourceIndex>
    {
        public XlrFactMapSourceIndexSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrFactMapSourceIndexSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrFactMapSourceIndexSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapSourceIndex> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("FactId", "SourceType", "IndexName")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrFactMapSourceIndexSet")]
    public class XlrFactMapSourceIndex : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FactId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<XlrSourceType> _SourceType;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _IndexName;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<XlrFactMapSourceIxItem> _Items = new Microsoft.OData.Client.DataServiceCollection<XlrFactMapSourceIxItem>(null, Microsoft.OData.Client.TrackingMode.None);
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
        public string FactId
        {
            get { return this._FactId; }
            set { this._FactId = value; this.OnPropertyChanged("FactId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<XlrSourceType> SourceType
        {
            get { return this._SourceType; }
            set { this._SourceType = value; this.OnPropertyChanged("SourceType"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string IndexName
        {
            get { return this._IndexName; }
            set { this._IndexName = value; this.OnPropertyChanged("IndexName"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<XlrFactMapSourceIxItem> Items
        {
            get { return this._Items; }
            set { this._Items = value; this.OnPropertyChanged("Items"); }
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
    public class XlrFactMapSourceIxItemSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapSourceIxItem>
    {
        public XlrFactMapSourceIxItemSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrFactMapSourceIxItemSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrFactMapSourceIxItemSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapSourceIxItem> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("FactId", "SourceType", "IndexName", "FactItemId")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrFactMapSourceIxItemSet")]
    public class XlrFactMapSourceIxItem : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FactId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<XlrSourceType> _SourceType;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _IndexName;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FactItemId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _ColumnPosition;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _VisibleInClient;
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
        public string FactId
        {
            get { return this._FactId; }
            set { this._FactId = value; this.OnPropertyChanged("FactId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<XlrSourceType> SourceType
        {
            get { return this._SourceType; }
            set { this._SourceType = value; this.OnPropertyChanged("SourceType"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string IndexName
        {
            get { return this._IndexName; }
            set { this._IndexName = value; this.OnPropertyChanged("IndexName"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string FactItemId
        {
            get { return this._FactItemId; }
            set { this._FactItemId = value; this.OnPropertyChanged("FactItemId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> ColumnPosition
        {
            get { return this._ColumnPosition; }
            set { this._ColumnPosition = value; this.OnPropertyChanged("ColumnPosition"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> VisibleInClient
        {
            get { return this._VisibleInClient; }
            set { this._VisibleInClient = value; this.OnPropertyChanged("VisibleInClient"); }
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
    public class XlrFactMapDimSourceHintItemSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapDimSourceHintItem>
    {
        public XlrFactMapDimSourceHintItemSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrFactMapDimSourceHintItemSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrFactMapDimSourceHintItemSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapDimSourceHintItem> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("DimensionId", "SourceType", "DimensionItemId")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrFactMapDimSourceHintItemSet")]
    public class XlrFactMapDimSourceHintItem : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DimensionId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<XlrSourceType> _SourceType;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DimensionItemId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<XlrPerformanceIndicator> _ItemHintIndicator;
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
        public string DimensionId
        {
            get { return this._DimensionId; }
            set { this._DimensionId = value; this.OnPropertyChanged("DimensionId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<XlrSourceType> SourceType
        {
            get { return this._SourceType; }
            set { this._SourceType = value; this.OnPropertyChanged("SourceType"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string DimensionItemId
        {
            get { return this._DimensionItemId; }
            set { this._DimensionItemId = value; this.OnPropertyChanged("DimensionItemId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<XlrPerformanceIndicator> ItemHintIndicator
        {
            get { return this._ItemHintIndicator; }
            set { this._ItemHintIndicator = value; this.OnPropertyChanged("ItemHintIndicator"); }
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
    public class XlrFactMapDimSourceIndexSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapDimSourceIndex>
    {
        public XlrFactMapDimSourceIndexSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrFactMapDimSourceIndexSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrFactMapDimSourceIndexSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapDimSourceIndex> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("DimensionId", "SourceType", "IndexName")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrFactMapDimSourceIndexSet")]
    public class XlrFactMapDimSourceIndex : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DimensionId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<XlrSourceType> _SourceType;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _IndexName;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<XlrFactMapDimSourceIxItem> _Items = new Microsoft.OData.Client.DataServiceCollection<XlrFactMapDimSourceIxItem>(null, Microsoft.OData.Client.TrackingMode.None);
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
        public string DimensionId
        {
            get { return this._DimensionId; }
            set { this._DimensionId = value; this.OnPropertyChanged("DimensionId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<XlrSourceType> SourceType
        {
            get { return this._SourceType; }
            set { this._SourceType = value; this.OnPropertyChanged("SourceType"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string IndexName
        {
            get { return this._IndexName; }
            set { this._IndexName = value; this.OnPropertyChanged("IndexName"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<XlrFactMapDimSourceIxItem> Items
        {
            get { return this._Items; }
            set { this._Items = value; this.OnPropertyChanged("Items"); }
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
    public class XlrFactMapDimSourceIxItemSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapDimSourceIxItem>
    {
        public XlrFactMapDimSourceIxItemSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrFactMapDimSourceIxItemSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrFactMapDimSourceIxItemSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapDimSourceIxItem> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("DimensionId", "SourceType", "IndexName", "DimensionItemId")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrFactMapDimSourceIxItemSet")]
    public class XlrFactMapDimSourceIxItem : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DimensionId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<XlrSourceType> _SourceType;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _IndexName;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DimensionItemId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _ColumnPosition;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _VisibleInClient;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ItemId;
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
        public string DimensionId
        {
            get { return this._DimensionId; }
            set { this._DimensionId = value; this.OnPropertyChanged("DimensionId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<XlrSourceType> SourceType
        {
            get { return this._SourceType; }
            set { this._SourceType = value; this.OnPropertyChanged("SourceType"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string IndexName
        {
            get { return this._IndexName; }
            set { this._IndexName = value; this.OnPropertyChanged("IndexName"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string DimensionItemId
        {
            get { return this._DimensionItemId; }
            set { this._DimensionItemId = value; this.OnPropertyChanged("DimensionItemId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> ColumnPosition
        {
            get { return this._ColumnPosition; }
            set { this._ColumnPosition = value; this.OnPropertyChanged("ColumnPosition"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> VisibleInClient
        {
            get { return this._VisibleInClient; }
            set { this._VisibleInClient = value; this.OnPropertyChanged("VisibleInClient"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ItemId
        {
            get { return this._ItemId; }
            set { this._ItemId = value; this.OnPropertyChanged("ItemId"); }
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
    public class XlrFactMapZoomInItemSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapZoomInItem>
    {
        public XlrFactMapZoomInItemSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrFactMapZoomInItemSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrFactMapZoomInItemSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapZoomInItem> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("FactId", "ItemId")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrFactMapZoomInItemSet")]
    public class XlrFactMapZoomInItem : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FactId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ItemId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FactItemId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DimensionItemId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DisplayOrder;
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
        public string FactId
        {
            get { return this._FactId; }
            set { this._FactId = value; this.OnPropertyChanged("FactId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ItemId
        {
            get { return this._ItemId; }
            set { this._ItemId = value; this.OnPropertyChanged("ItemId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string FactItemId
        {
            get { return this._FactItemId; }
            set { this._FactItemId = value; this.OnPropertyChanged("FactItemId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string DimensionItemId
        {
            get { return this._DimensionItemId; }
            set { this._DimensionItemId = value; this.OnPropertyChanged("DimensionItemId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string DisplayOrder
        {
            get { return this._DisplayOrder; }
            set { this._DisplayOrder = value; this.OnPropertyChanged("DisplayOrder"); }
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
    public class XlrFactMapDrillDownItemSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapDrillDownItem>
    {
        public XlrFactMapDrillDownItemSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrFactMapDrillDownItemSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrFactMapDrillDownItemSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapDrillDownItem> query) : base(query)
        {
        }
    }
}
