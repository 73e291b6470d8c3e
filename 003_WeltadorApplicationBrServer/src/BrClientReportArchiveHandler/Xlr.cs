using System.Linq;

namespace Weltador.Application.Br.Server.BrClientReportArchiveHandler
{
    /// <summary>
    /// There are no comments for Weltador.Application.Br.Server.BrClientReportArchiveHandler.XlrBaClientArchive in the schema.
    /// </summary>
    /// <KeyProperties>
    /// InstanceId
    /// </KeyProperties>
    [Microsoft.OData.Client.KeyAttribute("InstanceId")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrBrClientArchiveSet")]
    public class XlrBaClientArchive : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _InstanceId;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FileName;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Description;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<System.DateTimeOffset> _CreatedDate;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Owner;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<Microsoft.OData.Edm.Date> _ExpireDate;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _TemplateId;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _OfflineExportFileName;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _OfflineExportPath;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _OfflineExportMachineId;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceStreamLink _ReportFile;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ExcelVersion;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ClientFileObjKey;
        
        /// <summary>
        /// There are no comments for luname in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string luname
        {
            get
            {
                return this._luname;
            }
            set
            {
                this._luname = value;
                this.OnPropertyChanged("luname");
            }
        }
        
        /// <summary>
        /// There are no comments for keyref in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string keyref
        {
            get
            {
                return this._keyref;
            }
            set
            {
                this._keyref = value;
                this.OnPropertyChanged("keyref");
            }
        }
        
        /// <summary>
        /// There are no comments for Objgrants in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Objgrants
        {
            get
            {
                return this._Objgrants;
            }
            set
            {
                this._Objgrants = value;
                this.OnPropertyChanged("Objgrants");
            }
        }
        
        /// <summary>
        /// There are no comments for Property InstanceId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> InstanceId
        {
            get
            {
                return this._InstanceId;
            }
            set
            {
                this._InstanceId = value;
                this.OnPropertyChanged("InstanceId");
            }
        }
        
        /// <summary>
        /// There are no comments for Property FileName in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string FileName
        {
            get
            {
                return this._FileName;
            }
            set
            {
                this._FileName = value;
                this.OnPropertyChanged("FileName");
            }
        }
        
        /// <summary>
        /// There are no comments for Property Description in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this._Description = value;
                this.OnPropertyChanged("Description");
            }
        }
        
        /// <summary>
        /// There are no comments for Property CreatedDate in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<System.DateTimeOffset> CreatedDate
        {
            get
            {
                return this._CreatedDate;
            }
            set
            {
                this._CreatedDate = value;
                this.OnPropertyChanged("CreatedDate");
            }
        }
        
        /// <summary>
        /// There are no comments for Property Owner in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Owner
        {
            get
            {
                return this._Owner;
            }
            set
            {
                this._Owner = value;
                this.OnPropertyChanged("Owner");
            }
        }
        
        /// <summary>
        /// There are no comments for Property ExpireDate in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<Microsoft.OData.Edm.Date> ExpireDate
        {
            get
            {
                return this._ExpireDate;
            }
            set
            {
                this._ExpireDate = value;
                this.OnPropertyChanged("ExpireDate");
            }
        }
        
        /// <summary>
        /// There are no comments for Property TemplateId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string TemplateId
        {
            get
            {
                return this._TemplateId;
            }
            set
            {
                this._TemplateId = value;
                this.OnPropertyChanged("TemplateId");
            }
        }
        
        /// <summary>
        /// There are no comments for Property OfflineExportFileName in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string OfflineExportFileName
        {
            get
            {
                return this._OfflineExportFileName;
            }
            set
            {
                this._OfflineExportFileName = value;
                this.OnPropertyChanged("OfflineExportFileName");
            }
        }
        
        /// <summary>
        /// There are no comments for Property OfflineExportPath in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string OfflineExportPath
        {
            get
            {
                return this._OfflineExportPath;
            }
            set
            {
                this._OfflineExportPath = value;
                this.OnPropertyChanged("OfflineExportPath");
            }
        }
        
        /// <summary>
        /// There are no comments for Property OfflineExportMachineId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string OfflineExportMachineId
        {
            get
            {
                return this._OfflineExportMachineId;
            }
            set
            {
                this._OfflineExportMachineId = value;
                this.OnPropertyChanged("OfflineExportMachineId");
            }
        }
        
        /// <summary>
        /// There are no comments for Property ReportFile in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceStreamLink ReportFile
        {
            get
            {
                return this._ReportFile;
            }
            set
            {
                this._ReportFile = value;
                this.OnPropertyChanged("ReportFile");
            }
        }
        
        /// <summary>
        /// There are no comments for Property ExcelVersion in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ExcelVersion
        {
            get
            {
                return this._ExcelVersion;
            }
            set
            {
                this._ExcelVersion = value;
                this.OnPropertyChanged("ExcelVersion");
            }
        }
        
        /// <summary>
        /// There are no comments for Property ClientFileObjKey in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ClientFileObjKey
        {
            get
            {
                return this._ClientFileObjKey;
            }
            set
            {
                this._ClientFileObjKey = value;
                this.OnPropertyChanged("ClientFileObjKey");
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<XlrBaClientArchiveDist> _Distribution = new Microsoft.OData.Client.DataServiceCollection<XlrBaClientArchiveDist>(null, Microsoft.OData.Client.TrackingMode.None);
        
        /// <summary>
        /// There are no comments for Weltador.Application.Br.Server.BrClientReportArchiveHandler.XlrBaClientArchive.Distribution in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<XlrBaClientArchiveDist> Distribution
        {
            get
            {
                return this._Distribution;
            }
            set
            {
                this._Distribution = value;
                this.OnPropertyChanged("Distribution");
            }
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

        /// <summary>
        /// There are no comments for Weltador.Application.Br.Server.BrClientReportArchiveHandler.XlrBaClientArchive.XlrBaClientArchive_DefaultCopy in the schema.
        /// </summary>
        public XlrBaClientArchiveSingle XlrBaClientArchive_DefaultCopy(XlrBaClientArchiveCopyValues CopyValues)
        {
            System.Uri resourceUri;
            this.Context.TryGetUri(this, out resourceUri);
            return new XlrBaClientArchiveSingle(this.Context.CreateFunctionQuerySingle<XlrBaClientArchive>(string.Join("/", resourceUri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "WeltadorApp.BrClientReportArchiveHandler.XlrBaClientArchive_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter("CopyValues", CopyValues)));
        }
    }

    public class XlrBaClientArchiveDistSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrBaClientArchiveDist>
    {
        /// <summary>
        /// Initializes a new <see cref="Weltador.Application.Br.Server.BrClientReportArchiveHandler.XlrBaClientArchiveDistSingle"/> instance.
        /// </summary>
        public XlrBaClientArchiveDistSingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }
        
        /// <summary>
        /// Initializes a new <see cref="Weltador.Application.Br.Server.BrClientReportArchiveHandler.XlrBaClientArchiveDistSingle"/> instance.
        /// </summary>
        public XlrBaClientArchiveDistSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }
        
        /// <summary>
        /// Initializes a new <see cref="Weltador.Application.Br.Server.BrClientReportArchiveHandler.XlrBaClientArchiveDistSingle"/> instance.
        /// </summary>
        public XlrBaClientArchiveDistSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrBaClientArchiveDist> query) : 
                base(query)
        {
        }
    }

    /// <summary>
    /// There are no comments for Weltador.Application.Br.Server.BrClientReportArchiveHandler.XlrBaClientArchiveDist in the schema.
    /// </summary>
    /// <KeyProperties>
    /// InstanceId
    /// Username
    /// </KeyProperties>
    [Microsoft.OData.Client.KeyAttribute(new string[] {
        "InstanceId",
        "Username"})]
    [Microsoft.OData.Client.EntitySetAttribute("XlrBrClientArchiveDistSet")]
    public class XlrBaClientArchiveDist : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _InstanceId;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Username;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<Microsoft.OData.Edm.Date> _ExpireDate;
        
        /// <summary>
        /// There are no comments for luname in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string luname
        {
            get
            {
                return this._luname;
            }
            set
            {
                this._luname = value;
                this.OnPropertyChanged("luname");
            }
        }
        
        /// <summary>
        /// There are no comments for keyref in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string keyref
        {
            get
            {
                return this._keyref;
            }
            set
            {
                this._keyref = value;
                this.OnPropertyChanged("keyref");
            }
        }
        
        /// <summary>
        /// There are no comments for Objgrants in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Objgrants
        {
            get
            {
                return this._Objgrants;
            }
            set
            {
                this._Objgrants = value;
                this.OnPropertyChanged("Objgrants");
            }
        }
        
        /// <summary>
        /// There are no comments for Property InstanceId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> InstanceId
        {
            get
            {
                return this._InstanceId;
            }
            set
            {
                this._InstanceId = value;
                this.OnPropertyChanged("InstanceId");
            }
        }
        
        /// <summary>
        /// There are no comments for Property Username in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Username
        {
            get
            {
                return this._Username;
            }
            set
            {
                this._Username = value;
                this.OnPropertyChanged("Username");
            }
        }
        
        /// <summary>
        /// There are no comments for Property ExpireDate in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<Microsoft.OData.Edm.Date> ExpireDate
        {
            get
            {
                return this._ExpireDate;
            }
            set
            {
                this._ExpireDate = value;
                this.OnPropertyChanged("ExpireDate");
            }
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

        /// <summary>
        /// There are no comments for Weltador.Application.Br.Server.BrClientReportArchiveHandler.XlrBaClientArchiveDist.XlrBaClientArchiveDist_DefaultCopy in the schema.
        /// </summary>
        public XlrBaClientArchiveDistSingle XlrBaClientArchiveDist_DefaultCopy(XlrBaClientArchiveDistCopyValues CopyValues)
        {
            System.Uri resourceUri;
            this.Context.TryGetUri(this, out resourceUri);
            return new XlrBaClientArchiveDistSingle(this.Context.CreateFunctionQuerySingle<XlrBaClientArchiveDist>(string.Join("/", resourceUri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "WeltadorApp.BrClientReportArchiveHandler.XlrBaClientArchiveDist_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter("CopyValues", CopyValues)));
        }
    }

    public class UserGroupSingle : Microsoft.OData.Client.DataServiceQuerySingle<UserGroup>
    {
        /// <summary>
        /// Initializes a new <see cref="Weltador.Application.Br.Server.BrClientReportArchiveHandler.UserGroupSingle"/> instance.
        /// </summary>
        public UserGroupSingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }
        
        /// <summary>
        /// Initializes a new <see cref="Weltador.Application.Br.Server.BrClientReportArchiveHandler.UserGroupSingle"/> instance.
        /// </summary>
        public UserGroupSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }
        
        /// <summary>
        /// Initializes a new <see cref="Weltador.Application.Br.Server.BrClientReportArchiveHandler.UserGroupSingle"/> instance.
        /// </summary>
        public UserGroupSingle(Microsoft.OData.Client.DataServiceQuerySingle<UserGroup> query) : 
                base(query)
        {
        }
    }

    /// <summary>
    /// There are no comments for Weltador.Application.Br.Server.BrClientReportArchiveHandler.UserGroup in the schema.
    /// </summary>
    /// <KeyProperties>
    /// UserGroupId
    /// </KeyProperties>
    [Microsoft.OData.Client.KeyAttribute("UserGroupId")]
    [Microsoft.OData.Client.EntitySetAttribute("UserGroupSet")]
    public class UserGroup : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _UserGroupId;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Name;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<Microsoft.OData.Edm.Date> _CreatedDate;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _CreatedBy;
        
        /// <summary>
        /// There are no comments for luname in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string luname
        {
            get
            {
                return this._luname;
            }
            set
            {
                this._luname = value;
                this.OnPropertyChanged("luname");
            }
        }
        
        /// <summary>
        /// There are no comments for keyref in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string keyref
        {
            get
            {
                return this._keyref;
            }
            set
            {
                this._keyref = value;
                this.OnPropertyChanged("keyref");
            }
        }
        
        /// <summary>
        /// There are no comments for Objgrants in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Objgrants
        {
            get
            {
                return this._Objgrants;
            }
            set
            {
                this._Objgrants = value;
                this.OnPropertyChanged("Objgrants");
            }
        }
        
        /// <summary>
        /// There are no comments for Property UserGroupId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string UserGroupId
        {
            get
            {
                return this._UserGroupId;
            }
            set
            {
                this._UserGroupId = value;
                this.OnPropertyChanged("UserGroupId");
            }
        }
        
        /// <summary>
        /// There are no comments for Property Name in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
                this.OnPropertyChanged("Name");
            }
        }
        
        /// <summary>
        /// There are no comments for Property CreatedDate in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<Microsoft.OData.Edm.Date> CreatedDate
        {
            get
            {
                return this._CreatedDate;
            }
            set
            {
                this._CreatedDate = value;
                this.OnPropertyChanged("CreatedDate");
            }
        }
        
        /// <summary>
        /// There are no comments for Property CreatedBy in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string CreatedBy
        {
            get
            {
                return this._CreatedBy;
            }
            set
            {
                this._CreatedBy = value;
                this.OnPropertyChanged("CreatedBy");
            }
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

        /// <summary>
        /// There are no comments for Weltador.Application.Br.Server.BrClientReportArchiveHandler.UserGroup.UserGroup_DefaultCopy in the schema.
        /// </summary>
        public UserGroupSingle UserGroup_DefaultCopy(UserGroupCopyValues CopyValues)
        {
            System.Uri resourceUri;
            this.Context.TryGetUri(this, out resourceUri);
            return new UserGroupSingle(this.Context.CreateFunctionQuerySingle<UserGroup>(string.Join("/", resourceUri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "WeltadorApp.BrClientReportArchiveHandler.UserGroup_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter("CopyValues", CopyValues)));
        }
    }

    public class UserSingle : Microsoft.OData.Client.DataServiceQuerySingle<User>
    {
        /// <summary>
        /// Initializes a new <see cref="Weltador.Application.Br.Server.BrClientReportArchiveHandler.UserSingle"/> instance.
        /// </summary>
        public UserSingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }
        
        /// <summary>
        /// Initializes a new <see cref="Weltador.Application.Br.Server.BrClientReportArchiveHandler.UserSingle"/> instance.
        /// </summary>
        public UserSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }
        
        /// <summary>
        /// Initializes a new <see cref="Weltador.Application.Br.Server.BrClientReportArchiveHandler.UserSingle"/> instance.
        /// </summary>
        public UserSingle(Microsoft.OData.Client.DataServiceQuerySingle<User> query) : 
                base(query)
        {
        }
    }

    /// <summary>
    /// There are no comments for Weltador.Application.Br.Server.BrClientReportArchiveHandler.User in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Identity
    /// </KeyProperties>
    [Microsoft.OData.Client.KeyAttribute("Identity")]
    [Microsoft.OData.Client.EntitySetAttribute("UserSet")]
    public class User : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Identity;
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Description;
        
        /// <summary>
        /// There are no comments for luname in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string luname
        {
            get
            {
                return this._luname;
            }
            set
            {
                this._luname = value;
                this.OnPropertyChanged("luname");
            }
        }
        
        /// <summary>
        /// There are no comments for keyref in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string keyref
        {
            get
            {
                return this._keyref;
            }
            set
            {
                this._keyref = value;
                this.OnPropertyChanged("keyref");
            }
        }
        
        /// <summary>
        /// There are no comments for Objgrants in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Objgrants
        {
            get
            {
                return this._Objgrants;
            }
            set
            {
                this._Objgrants = value;
                this.OnPropertyChanged("Objgrants");
            }
        }
        
        /// <summary>
        /// There are no comments for Property Identity in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Identity
        {
            get
            {
                return this._Identity;
            }
            set
            {
                this._Identity = value;
                this.OnPropertyChanged("Identity");
            }
        }
        
        /// <summary>
        /// There are no comments for Property Description in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this._Description = value;
                this.OnPropertyChanged("Description");
            }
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

        /// <summary>
        /// There are no comments for Weltador.Application.Br.Server.BrClientReportArchiveHandler.User.User_DefaultCopy in the schema.
        /// </summary>
        public UserSingle User_DefaultCopy(UserCopyValues CopyValues)
        {
            System.Uri resourceUri;
            this.Context.TryGetUri(this, out resourceUri);
            return new UserSingle(this.Context.CreateFunctionQuerySingle<User>(string.Join("/", resourceUri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "WeltadorApp.BrClientReportArchiveHandler.User_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter("CopyValues", CopyValues)));
        }
    }

    public class ReportAccessSingle : Microsoft.OData.Client.DataServiceQuerySingle<ReportAccess>
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<ReportAccessMember> _ReportAccessMembers;
        
        /// <summary>
        /// Initializes a new <see cref="Weltador.Application.Br.Server.BrClientReportArchiveHandler.ReportAccessSingle"/> instance.
        /// </summary>
        public ReportAccessSingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }
        
        /// <summary>
        /// Initializes a new <see cref="Weltador.Application.Br.Server.BrClientReportArchiveHandler.ReportAccessSingle"/> instance.
        /// </summary>
        public ReportAccessSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }
        
        /// <summary>
        /// Initializes a new <see cref="Weltador.Application.Br.Server.BrClientReportArchiveHandler.ReportAccessSingle"/> instance.
        /// </summary>
        public ReportAccessSingle(Microsoft.OData.Client.DataServiceQuerySingle<ReportAccess> query) : 
                base(query)
        {
        }
        
        /// <summary>
        /// There are no comments for Weltador.Application.Br.Server.BrClientReportArchiveHandler.ReportAccess.ReportAccessMembers in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<ReportAccessMember> ReportAccessMembers
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._ReportAccessMembers == null))
                {
                    this._ReportAccessMembers = this.Context.CreateQuery<ReportAccessMember>(this.GetPath("ReportAccessMembers"));
                }
                return this._ReportAccessMembers;
            }
        }
    }

    /// <summary>
    /// There are no comments for Weltador.Application.Br.Server.BrClientReportArchiveHandler.ReportAccess in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Objkey
    /// </KeyProperties>
    [Microsoft.OData.Client.KeyAttribute("Objkey")]
    [Microsoft.OData.Client.EntitySetAttribute("ReportAccessSet")]
    public class ReportAccess : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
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
        
        /// <summary>
        /// There are no comments for luname in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string luname
        {
            get
            {
                return this._luname;
            }
            set
            {
                this._luname = value;
                this.OnPropertyChanged("luname");
            }
        }
        
        /// <summary>
        /// There are no comments for keyref in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string keyref
        {
            get
            {
                return this._keyref;
            }
            set
            {
                this._keyref = value;
                this.OnPropertyChanged("keyref");
            }
        }
        
        /// <summary>
        /// There are no comments for Property Objkey in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Objkey
        {
            get
            {
                return this._Objkey;
            }
            set
            {
                this._Objkey = value;
                this.OnPropertyChanged("Objkey");
            }
        }
        
        /// <summary>
        /// There are no comments for Property ParentObjkey in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ParentObjkey
        {
            get
            {
                return this._ParentObjkey;
            }
            set
            {
                this._ParentObjkey = value;
                this.OnPropertyChanged("ParentObjkey");
            }
        }
        
        /// <summary>
        /// There are no comments for Property Objmodified in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<Microsoft.OData.Edm.Date> Objmodified
        {
            get
            {
                return this._Objmodified;
            }
            set
            {
                this._Objmodified = value;
                this.OnPropertyChanged("Objmodified");
            }
        }
        
        /// <summary>
        /// There are no comments for Property ObjCreatedBy in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ObjCreatedBy
        {
            get
            {
                return this._ObjCreatedBy;
            }
            set
            {
                this._ObjCreatedBy = value;
                this.OnPropertyChanged("ObjCreatedBy");
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<ReportAccessMember> _ReportAccessMembers = new Microsoft.OData.Client.DataServiceCollection<ReportAccessMember>(null, Microsoft.OData.Client.TrackingMode.None);
        
        /// <summary>
        /// There are no comments for Weltador.Application.Br.Server.BrClientReportArchiveHandler.ReportAccess.ReportAccessMembers in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<ReportAccessMember> ReportAccessMembers
        {
            get
            {
                return this._ReportAccessMembers;
            }
            set
            {
                this._ReportAccessMembers = value;
                this.OnPropertyChanged("ReportAccessMembers");
            }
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

        /// <summary>
        /// There are no comments for Weltador.Application.Br.Server.BrClientReportArchiveHandler.ReportAccess.ReportAccess_PerformPermissionModification in the schema.
        /// </summary>
        public Microsoft.OData.Client.DataServiceActionQuery ReportAccess_PerformPermissionModification(System.Nullable<decimal> ReportInstanceId)
        {
            Microsoft.OData.Client.EntityDescriptor resource = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((resource == null))
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuery(this.Context, resource.EditLink.OriginalString.Trim('/') + "/WeltadorApp.BrClientReportArchiveHandler.ReportAccess_PerformPermissionModification", new Microsoft.OData.Client.BodyOperationParameter("ReportInstanceId", ReportInstanceId));
        }
    }

    public class ReportAccessMemberSingle : Microsoft.OData.Client.DataServiceQuerySingle<ReportAccessMember>
    {
        /// <summary>
        /// Initializes a new <see cref="Weltador.Application.Br.Server.BrClientReportArchiveHandler.ReportAccessMemberSingle"/> instance.
        /// </summary>
        public ReportAccessMemberSingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }
        
        /// <summary>
        /// Initializes a new <see cref="Weltador.Application.Br.Server.BrClientReportArchiveHandler.ReportAccessMemberSingle"/> instance.
        /// </summary>
        public ReportAccessMemberSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }
        
        /// <summary>
        /// Initializes a new <see cref="Weltador.Application.Br.Server.BrClientReportArchiveHandler.ReportAccessMemberSingle"/> instance.
        /// </summary>
        public ReportAccessMemberSingle(Microsoft.OData.Client.DataServiceQuerySingle<ReportAccessMember> query) : 
                base(query)
        {
        }
    }
}
