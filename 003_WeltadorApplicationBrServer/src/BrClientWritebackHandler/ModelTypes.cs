namespace Weltador.Application.Br.Server.BrClientWritebackHandler
{
    public class XlrWbCollectionCopyValues : System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrWbCollection _ModifiedSource;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrWbCollection ModifiedSource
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
    public class XlrWbFactCopyValues : System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrWbFact _ModifiedSource;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrWbFact ModifiedSource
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
    public class XlrWbSetCopyValues : System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrWbSet _ModifiedSource;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrWbSet ModifiedSource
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
    public class XlrWbRowCopyValues : System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrWbRow _ModifiedSource;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrWbRow ModifiedSource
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
    public class XlrWbItemCopyValues : System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrWbItem _ModifiedSource;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrWbItem ModifiedSource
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
    public class XlrWbContentCopyValues : System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrWbContent _ModifiedSource;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrWbContent ModifiedSource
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
    public class XlrWbCollectionSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrWbCollection>
    {
        public XlrWbCollectionSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrWbCollectionSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrWbCollectionSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrWbCollection> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("CollectionId")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrWbCollectionSet")]
    public class XlrWbCollection : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _CollectionId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<XlrWriteBackStatus> _ProcessStatus;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<ElredorBoolean> _IsModifiedWb;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ClientFile;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _CreatedBy;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<System.DateTimeOffset> _CreatedDate;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _WbContent;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ClientFileObjKey;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _WbContentObjKey;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<XlrWbFact> _Facts = new Microsoft.OData.Client.DataServiceCollection<XlrWbFact>(null, Microsoft.OData.Client.TrackingMode.None);
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<XlrWbContent> _Contents = new Microsoft.OData.Client.DataServiceCollection<XlrWbContent>(null, Microsoft.OData.Client.TrackingMode.None);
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
        public System.Nullable<decimal> CollectionId
        {
            get { return this._CollectionId; }
            set { this._CollectionId = value; this.OnPropertyChanged("CollectionId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<XlrWriteBackStatus> ProcessStatus
        {
            get { return this._ProcessStatus; }
            set { this._ProcessStatus = value; this.OnPropertyChanged("ProcessStatus"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<ElredorBoolean> IsModifiedWb
        {
            get { return this._IsModifiedWb; }
            set { this._IsModifiedWb = value; this.OnPropertyChanged("IsModifiedWb"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ClientFile
        {
            get { return this._ClientFile; }
            set { this._ClientFile = value; this.OnPropertyChanged("ClientFile"); }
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
        public string WbContent
        {
            get { return this._WbContent; }
            set { this._WbContent = value; this.OnPropertyChanged("WbContent"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ClientFileObjKey
        {
            get { return this._ClientFileObjKey; }
            set { this._ClientFileObjKey = value; this.OnPropertyChanged("ClientFileObjKey"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string WbContentObjKey
        {
            get { return this._WbContentObjKey; }
            set { this._WbContentObjKey = value; this.OnPropertyChanged("WbContentObjKey"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<XlrWbFact> Facts
        {
            get { return this._Facts; }
            set { this._Facts = value; this.OnPropertyChanged("Facts"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<XlrWbContent> Contents
        {
            get { return this._Contents; }
            set { this._Contents = value; this.OnPropertyChanged("Contents"); }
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
        public Microsoft.OData.Client.DataServiceActionQuerySingle<System.Nullable<bool>> XlrWbCollection_PerformWriteback(string Dummy)
        {
            Microsoft.OData.Client.EntityDescriptor resource = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((resource == null))
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<System.Nullable<bool>>(this.Context, resource.EditLink.OriginalString.Trim('/') + "/WeltadorApp.BrClientWritebackHandler.XlrWbCollection_PerformWriteback", new Microsoft.OData.Client.BodyOperationParameter("Dummy", Dummy));
        }
    }
    public class XlrWbFactSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrWbFact>
    {
        public XlrWbFactSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrWbFactSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrWbFactSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrWbFact> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("CollectionId", "MasterId")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrWbFactSet")]
    public class XlrWbFact : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _CollectionId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _MasterId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FactId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<XlrWriteBackStatus> _WbStatus;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _WbMessage;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<XlrWbSet> _Sets = new Microsoft.OData.Client.DataServiceCollection<XlrWbSet>(null, Microsoft.OData.Client.TrackingMode.None);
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
        public System.Nullable<decimal> CollectionId
        {
            get { return this._CollectionId; }
            set { this._CollectionId = value; this.OnPropertyChanged("CollectionId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> MasterId
        {
            get { return this._MasterId; }
            set { this._MasterId = value; this.OnPropertyChanged("MasterId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string FactId
        {
            get { return this._FactId; }
            set { this._FactId = value; this.OnPropertyChanged("FactId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<XlrWriteBackStatus> WbStatus
        {
            get { return this._WbStatus; }
            set { this._WbStatus = value; this.OnPropertyChanged("WbStatus"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string WbMessage
        {
            get { return this._WbMessage; }
            set { this._WbMessage = value; this.OnPropertyChanged("WbMessage"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<XlrWbSet> Sets
        {
            get { return this._Sets; }
            set { this._Sets = value; this.OnPropertyChanged("Sets"); }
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
    public class XlrWbSetSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrWbSet>
    {
        public XlrWbSetSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrWbSetSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrWbSetSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrWbSet> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("CollectionId", "MasterId", "SetId")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrWbSetSet")]
    public class XlrWbSet : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _CollectionId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _MasterId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _SetId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<XlrWriteBackStatus> _SetStatus;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _StatusMessage;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<XlrWbRow> _Rows = new Microsoft.OData.Client.DataServiceCollection<XlrWbRow>(null, Microsoft.OData.Client.TrackingMode.None);
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<XlrWbItem> _Items = new Microsoft.OData.Client.DataServiceCollection<XlrWbItem>(null, Microsoft.OData.Client.TrackingMode.None);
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
        public System.Nullable<decimal> CollectionId
        {
            get { return this._CollectionId; }
            set { this._CollectionId = value; this.OnPropertyChanged("CollectionId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> MasterId
        {
            get { return this._MasterId; }
            set { this._MasterId = value; this.OnPropertyChanged("MasterId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> SetId
        {
            get { return this._SetId; }
            set { this._SetId = value; this.OnPropertyChanged("SetId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<XlrWriteBackStatus> SetStatus
        {
            get { return this._SetStatus; }
            set { this._SetStatus = value; this.OnPropertyChanged("SetStatus"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string StatusMessage
        {
            get { return this._StatusMessage; }
            set { this._StatusMessage = value; this.OnPropertyChanged("StatusMessage"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<XlrWbRow> Rows
        {
            get { return this._Rows; }
            set { this._Rows = value; this.OnPropertyChanged("Rows"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<XlrWbItem> Items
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
    public class XlrWbRowSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrWbRow>
    {
        public XlrWbRowSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrWbRowSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrWbRowSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrWbRow> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("CollectionId", "MasterId", "SetId", "RowNo")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrWbRowSet")]
    public class XlrWbRow : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _CollectionId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _MasterId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _SetId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _RowNo;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<XlrWriteBackStatus> _RowStatus;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ValueAttrOne;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ValueAttrTwo;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _OldValueAttrOne;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _OldValueAttrTwo;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _StatusMessage;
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
        public System.Nullable<decimal> CollectionId
        {
            get { return this._CollectionId; }
            set { this._CollectionId = value; this.OnPropertyChanged("CollectionId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> MasterId
        {
            get { return this._MasterId; }
            set { this._MasterId = value; this.OnPropertyChanged("MasterId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> SetId
        {
            get { return this._SetId; }
            set { this._SetId = value; this.OnPropertyChanged("SetId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> RowNo
        {
            get { return this._RowNo; }
            set { this._RowNo = value; this.OnPropertyChanged("RowNo"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<XlrWriteBackStatus> RowStatus
        {
            get { return this._RowStatus; }
            set { this._RowStatus = value; this.OnPropertyChanged("RowStatus"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ValueAttrOne
        {
            get { return this._ValueAttrOne; }
            set { this._ValueAttrOne = value; this.OnPropertyChanged("ValueAttrOne"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ValueAttrTwo
        {
            get { return this._ValueAttrTwo; }
            set { this._ValueAttrTwo = value; this.OnPropertyChanged("ValueAttrTwo"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string OldValueAttrOne
        {
            get { return this._OldValueAttrOne; }
            set { this._OldValueAttrOne = value; this.OnPropertyChanged("OldValueAttrOne"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string OldValueAttrTwo
        {
            get { return this._OldValueAttrTwo; }
            set { this._OldValueAttrTwo = value; this.OnPropertyChanged("OldValueAttrTwo"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string StatusMessage
        {
            get { return this._StatusMessage; }
            set { this._StatusMessage = value; this.OnPropertyChanged("StatusMessage"); }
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
    public class XlrWbItemSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrWbItem>
    {
        public XlrWbItemSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrWbItemSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrWbItemSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrWbItem> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("CollectionId", "MasterId", "SetId", "ItemId")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrWbItemSet")]
    public class XlrWbItem : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _CollectionId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _MasterId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _SetId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ItemId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DataType;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _IsFactItem;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _IsUniqueItem;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _WriteBackIdentity;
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
        public System.Nullable<decimal> CollectionId
        {
            get { return this._CollectionId; }
            set { this._CollectionId = value; this.OnPropertyChanged("CollectionId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> MasterId
        {
            get { return this._MasterId; }
            set { this._MasterId = value; this.OnPropertyChanged("MasterId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> SetId
        {
            get { return this._SetId; }
            set { this._SetId = value; this.OnPropertyChanged("SetId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ItemId
        {
            get { return this._ItemId; }
            set { this._ItemId = value; this.OnPropertyChanged("ItemId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string DataType
        {
            get { return this._DataType; }
            set { this._DataType = value; this.OnPropertyChanged("DataType"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> IsFactItem
        {
            get { return this._IsFactItem; }
            set { this._IsFactItem = value; this.OnPropertyChanged("IsFactItem"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> IsUniqueItem
        {
            get { return this._IsUniqueItem; }
            set { this._IsUniqueItem = value; this.OnPropertyChanged("IsUniqueItem"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string WriteBackIdentity
        {
            get { return this._WriteBackIdentity; }
            set { this._WriteBackIdentity = value; this.OnPropertyChanged("WriteBackIdentity"); }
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
    public class XlrWbContentSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrWbContent>
    {
        public XlrWbContentSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrWbContentSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrWbContentSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrWbContent> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("CollectionId", "PartNo")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrWbContentSet")]
    public class XlrWbContent : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _CollectionId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _PartNo;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _WbFile;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _WbFileObjKey;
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
        public System.Nullable<decimal> CollectionId
        {
            get { return this._CollectionId; }
            set { this._CollectionId = value; this.OnPropertyChanged("CollectionId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> PartNo
        {
            get { return this._PartNo; }
            set { this._PartNo = value; this.OnPropertyChanged("PartNo"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string WbFile
        {
            get { return this._WbFile; }
            set { this._WbFile = value; this.OnPropertyChanged("WbFile"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string WbFileObjKey
        {
            get { return this._WbFileObjKey; }
            set { this._WbFileObjKey = value; this.OnPropertyChanged("WbFileObjKey"); }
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
