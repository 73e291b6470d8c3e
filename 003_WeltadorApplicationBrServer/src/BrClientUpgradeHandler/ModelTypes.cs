namespace Weltador.Application.Br.Server.BrClientUpgradeHandler
{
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
    public class XlrUpgReportSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrUpgReport>
    {
        public XlrUpgReportSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrUpgReportSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrUpgReportSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrUpgReport> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("SourceTableName", "SourceObjid")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrUpgReportSet")]
    public class XlrUpgReport : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _SourceTableName;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _SourceObjid;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceStreamLink _FileObject;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _FileVersion;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _SourceRowVersion;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FileName;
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
        public string SourceTableName
        {
            get { return this._SourceTableName; }
            set { this._SourceTableName = value; this.OnPropertyChanged("SourceTableName"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string SourceObjid
        {
            get { return this._SourceObjid; }
            set { this._SourceObjid = value; this.OnPropertyChanged("SourceObjid"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceStreamLink FileObject
        {
            get { return this._FileObject; }
            set { this._FileObject = value; this.OnPropertyChanged("FileObject"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> FileVersion
        {
            get { return this._FileVersion; }
            set { this._FileVersion = value; this.OnPropertyChanged("FileVersion"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string SourceRowVersion
        {
            get { return this._SourceRowVersion; }
            set { this._SourceRowVersion = value; this.OnPropertyChanged("SourceRowVersion"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string FileName
        {
            get { return this._FileName; }
            set { this._FileName = value; this.OnPropertyChanged("FileName"); }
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
    public class XlrUpgradedReportSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrUpgradedReport>
    {
        public XlrUpgradedReportSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrUpgradedReportSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrUpgradedReportSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrUpgradedReport> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("Objkey")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrUpgradedReportSet")]
    public class XlrUpgradedReport : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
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
        private string _SourceType;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _UpgRowid;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _UpgObjversion;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Result;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FileDataObjKey;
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
        public string SourceType
        {
            get { return this._SourceType; }
            set { this._SourceType = value; this.OnPropertyChanged("SourceType"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string UpgRowid
        {
            get { return this._UpgRowid; }
            set { this._UpgRowid = value; this.OnPropertyChanged("UpgRowid"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string UpgObjversion
        {
            get { return this._UpgObjversion; }
            set { this._UpgObjversion = value; this.OnPropertyChanged("UpgObjversion"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Result
        {
            get { return this._Result; }
            set { this._Result = value; this.OnPropertyChanged("Result"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string FileDataObjKey
        {
            get { return this._FileDataObjKey; }
            set { this._FileDataObjKey = value; this.OnPropertyChanged("FileDataObjKey"); }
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
