using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using Microsoft.OData.Client;
using Microsoft.OData.Edm;
using Weltador.Application.Br.Authenticator;

namespace Weltador.Application.Br.Server.BrClientReportDesignHandler
{
    /// <summary>
    /// There are no comments for Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItem in the schema.
    /// </summary>
    /// <KeyProperties>
    /// FactId, DimensionItemId
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("FactId", "DimensionItemId")]
    [Microsoft.OData.Client.EntitySet("XlrFactMapDimItemSet")]
    public class XlrFactMapDimItem : BaseEntityType, INotifyPropertyChanged
    {
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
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

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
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

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FactId;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string FactId
        {
            get
            {
                return this._FactId;
            }
            set
            {
                this._FactId = value;
                this.OnPropertyChanged("FactId");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DimensionItemId;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string DimensionItemId
        {
            get
            {
                return this._DimensionItemId;
            }
            set
            {
                this._DimensionItemId = value;
                this.OnPropertyChanged("DimensionItemId");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DimensionId;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string DimensionId
        {
            get
            {
                return this._DimensionId;
            }
            set
            {
                this._DimensionId = value;
                this.OnPropertyChanged("DimensionId");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _AddOnDimensionId;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string AddOnDimensionId
        {
            get
            {
                return this._AddOnDimensionId;
            }
            set
            {
                this._AddOnDimensionId = value;
                this.OnPropertyChanged("AddOnDimensionId");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _InstallationName;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string InstallationName
        {
            get
            {
                return this._InstallationName;
            }
            set
            {
                this._InstallationName = value;
                this.OnPropertyChanged("InstallationName");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Module;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Module
        {
            get
            {
                return this._Module;
            }
            set
            {
                this._Module = value;
                this.OnPropertyChanged("Module");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ColumnName;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ColumnName
        {
            get
            {
                return this._ColumnName;
            }
            set
            {
                this._ColumnName = value;
                this.OnPropertyChanged("ColumnName");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DataType;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string DataType
        {
            get
            {
                return this._DataType;
            }
            set
            {
                this._DataType = value;
                this.OnPropertyChanged("DataType");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Nullable<decimal> _DisplayOrder;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Nullable<decimal> DisplayOrder
        {
            get
            {
                return this._DisplayOrder;
            }
            set
            {
                this._DisplayOrder = value;
                this.OnPropertyChanged("DisplayOrder");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DisplayFolder;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string DisplayFolder
        {
            get
            {
                return this._DisplayFolder;
            }
            set
            {
                this._DisplayFolder = value;
                this.OnPropertyChanged("DisplayFolder");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Nullable<bool> _CodeKey;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Nullable<bool> CodeKey
        {
            get
            {
                return this._CodeKey;
            }
            set
            {
                this._CodeKey = value;
                this.OnPropertyChanged("CodeKey");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _UserDefinedName;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string UserDefinedName
        {
            get
            {
                return this._UserDefinedName;
            }
            set
            {
                this._UserDefinedName = value;
                this.OnPropertyChanged("UserDefinedName");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _TranslatedDisplayFolder;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string TranslatedDisplayFolder
        {
            get
            {
                return this._TranslatedDisplayFolder;
            }
            set
            {
                this._TranslatedDisplayFolder = value;
                this.OnPropertyChanged("TranslatedDisplayFolder");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _NameProgText;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string NameProgText
        {
            get
            {
                return this._NameProgText;
            }
            set
            {
                this._NameProgText = value;
                this.OnPropertyChanged("NameProgText");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DisplayFolderProgText;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string DisplayFolderProgText
        {
            get
            {
                return this._DisplayFolderProgText;
            }
            set
            {
                this._DisplayFolderProgText = value;
                this.OnPropertyChanged("DisplayFolderProgText");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _StructureItemType;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string StructureItemType
        {
            get
            {
                return this._StructureItemType;
            }
            set
            {
                this._StructureItemType = value;
                this.OnPropertyChanged("StructureItemType");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ConnectedStructureItemId;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ConnectedStructureItemId
        {
            get
            {
                return this._ConnectedStructureItemId;
            }
            set
            {
                this._ConnectedStructureItemId = value;
                this.OnPropertyChanged("ConnectedStructureItemId");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _WriteBackType;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string WriteBackType
        {
            get
            {
                return this._WriteBackType;
            }
            set
            {
                this._WriteBackType = value;
                this.OnPropertyChanged("WriteBackType");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _WriteBackIdentity;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string WriteBackIdentity
        {
            get
            {
                return this._WriteBackIdentity;
            }
            set
            {
                this._WriteBackIdentity = value;
                this.OnPropertyChanged("WriteBackIdentity");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Nullable<decimal> _WbDisplayOrder;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Nullable<decimal> WbDisplayOrder
        {
            get
            {
                return this._WbDisplayOrder;
            }
            set
            {
                this._WbDisplayOrder = value;
                this.OnPropertyChanged("WbDisplayOrder");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Nullable<bool> _WriteBackSelectable;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Nullable<bool> WriteBackSelectable
        {
            get
            {
                return this._WriteBackSelectable;
            }
            set
            {
                this._WriteBackSelectable = value;
                this.OnPropertyChanged("WriteBackSelectable");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Nullable<bool> _WbValGenInServer;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Nullable<bool> WbValGenInServer
        {
            get
            {
                return this._WbValGenInServer;
            }
            set
            {
                this._WbValGenInServer = value;
                this.OnPropertyChanged("WbValGenInServer");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event PropertyChangedEventHandler PropertyChanged;

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([CallerMemberName] string property = null)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam> _ParamFunctions = new Microsoft.OData.Client.DataServiceCollection<Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam>(null, TrackingMode.None);
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam> ParamFunctions
        {
            get
            {
                return this._ParamFunctions;
            }
            set
            {
                this._ParamFunctions = value;
                this.OnPropertyChanged("ParamFunctions");
            }
        }
    }

    /// <summary>
    /// There are no comments for DataServiceQuerySingle<XlrFactMapDimSource> in the schema.
    /// </summary>
    public class XlrFactMapDimSourceSingle : Microsoft.OData.Client.DataServiceQuerySingle<Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSource>
    {
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<XlrFactMapDimSourceHintItem> _HintItems;

        /// <summary>
        /// Initialize a new DataServiceQuerySingle<XlrFactMapDimSource> object.
        /// </summary>
        public XlrFactMapDimSourceSingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }

        /// <summary>
        /// Initialize a new DataServiceQuerySingle<XlrFactMapDimSource> object.
        /// </summary>
        public XlrFactMapDimSourceSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initialize a new DataServiceQuerySingle<XlrFactMapDimSource> object.
        /// </summary>
        public XlrFactMapDimSourceSingle(Microsoft.OData.Client.DataServiceQuerySingle<Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSource> query) : 
                base(query)
        {
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<XlrFactMapDimSourceHintItem> HintItems
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._HintItems == null))
                {
                    this._HintItems = this.Context.CreateQuery<XlrFactMapDimSourceHintItem>(this.GetPath("HintItems"));
                }
                return this._HintItems;
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<XlrFactMapDimSourceIndex> _Indexes;

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<XlrFactMapDimSourceIndex> Indexes
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Indexes == null))
                {
                    this._Indexes = this.Context.CreateQuery<XlrFactMapDimSourceIndex>(this.GetPath("Indexes"));
                }
                return this._Indexes;
            }
        }
    }

    /// <summary>
    /// There are no comments for Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSource in the schema.
    /// </summary>
    /// <KeyProperties>
    /// FactId, DimensionId, SourceType
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("FactId", "DimensionId", "SourceType")]
    [Microsoft.OData.Client.EntitySet("XlrFactMapDimSourceSet")]
    public class XlrFactMapDimSource : BaseEntityType, INotifyPropertyChanged
    {
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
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

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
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

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FactId;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string FactId
        {
            get
            {
                return this._FactId;
            }
            set
            {
                this._FactId = value;
                this.OnPropertyChanged("FactId");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DimensionId;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string DimensionId
        {
            get
            {
                return this._DimensionId;
            }
            set
            {
                this._DimensionId = value;
                this.OnPropertyChanged("DimensionId");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _SourceType;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string SourceType
        {
            get
            {
                return this._SourceType;
            }
            set
            {
                this._SourceType = value;
                this.OnPropertyChanged("SourceType");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Nullable<decimal> _DefaultSourceType;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Nullable<decimal> DefaultSourceType
        {
            get
            {
                return this._DefaultSourceType;
            }
            set
            {
                this._DefaultSourceType = value;
                this.OnPropertyChanged("DefaultSourceType");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _JoinIndicator;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string JoinIndicator
        {
            get
            {
                return this._JoinIndicator;
            }
            set
            {
                this._JoinIndicator = value;
                this.OnPropertyChanged("JoinIndicator");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event PropertyChangedEventHandler PropertyChanged;

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([CallerMemberName] string property = null)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSourceHintItem> _HintItems = new Microsoft.OData.Client.DataServiceCollection<Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSourceHintItem>(null, TrackingMode.None);
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSourceHintItem> HintItems
        {
            get
            {
                return this._HintItems;
            }
            set
            {
                this._HintItems = value;
                this.OnPropertyChanged("HintItems");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSourceIndex> _Indexes = new Microsoft.OData.Client.DataServiceCollection<Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSourceIndex>(null, TrackingMode.None);
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSourceIndex> Indexes
        {
            get
            {
                return this._Indexes;
            }
            set
            {
                this._Indexes = value;
                this.OnPropertyChanged("Indexes");
            }
        }
    }

    /// <summary>
    /// There are no comments for Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrSourceNavigatorCopyValues in the schema.
    /// </summary>
    public class XlrSourceNavigatorCopyValues : INotifyPropertyChanged
    {
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrSourceNavigator _ModifiedSource;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrSourceNavigator ModifiedSource
        {
            get
            {
                return this._ModifiedSource;
            }
            set
            {
                this._ModifiedSource = value;
                this.OnPropertyChanged("ModifiedSource");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event PropertyChangedEventHandler PropertyChanged;

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([CallerMemberName] string property = null)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }

    /// <summary>
    /// There are no comments for Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapCopyValues in the schema.
    /// </summary>
    public class XlrFactMapCopyValues : INotifyPropertyChanged
    {
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrFactMap _ModifiedSource;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrFactMap ModifiedSource
        {
            get
            {
                return this._ModifiedSource;
            }
            set
            {
                this._ModifiedSource = value;
                this.OnPropertyChanged("ModifiedSource");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event PropertyChangedEventHandler PropertyChanged;

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([CallerMemberName] string property = null)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }

    /// <summary>
    /// There are no comments for Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapZoomInUrlCopyValues in the schema.
    /// </summary>
    public class XlrFactMapZoomInUrlCopyValues : INotifyPropertyChanged
    {
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrFactMapZoomInUrl _ModifiedSource;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrFactMapZoomInUrl ModifiedSource
        {
            get
            {
                return this._ModifiedSource;
            }
            set
            {
                this._ModifiedSource = value;
                this.OnPropertyChanged("ModifiedSource");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event PropertyChangedEventHandler PropertyChanged;

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([CallerMemberName] string property = null)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }

    /// <summary>
    /// There are no comments for Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDrillDownUrlCopyValues in the schema.
    /// </summary>
    public class XlrFactMapDrillDownUrlCopyValues : INotifyPropertyChanged
    {
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrFactMapDrillDownUrl _ModifiedSource;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrFactMapDrillDownUrl ModifiedSource
        {
            get
            {
                return this._ModifiedSource;
            }
            set
            {
                this._ModifiedSource = value;
                this.OnPropertyChanged("ModifiedSource");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event PropertyChangedEventHandler PropertyChanged;

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([CallerMemberName] string property = null)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }

    /// <summary>
    /// There are no comments for Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapZoomInUrlItemCopyValues in the schema.
    /// </summary>
    public class XlrFactMapZoomInUrlItemCopyValues : INotifyPropertyChanged
    {
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrFactMapZoomInUrlItem _ModifiedSource;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrFactMapZoomInUrlItem ModifiedSource
        {
            get
            {
                return this._ModifiedSource;
            }
            set
            {
                this._ModifiedSource = value;
                this.OnPropertyChanged("ModifiedSource");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event PropertyChangedEventHandler PropertyChanged;

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([CallerMemberName] string property = null)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }

    /// <summary>
    /// There are no comments for Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDrillDownUrlItemCopyValues in the schema.
    /// </summary>
    public class XlrFactMapDrillDownUrlItemCopyValues : INotifyPropertyChanged
    {
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrFactMapDrillDownUrlItem _ModifiedSource;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrFactMapDrillDownUrlItem ModifiedSource
        {
            get
            {
                return this._ModifiedSource;
            }
            set
            {
                this._ModifiedSource = value;
                this.OnPropertyChanged("ModifiedSource");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event PropertyChangedEventHandler PropertyChanged;

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([CallerMemberName] string property = null)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }

    /// <summary>
    /// There are no comments for Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapItemCopyValues in the schema.
    /// </summary>
    public class XlrFactMapItemCopyValues : INotifyPropertyChanged
    {
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrFactMapItem _ModifiedSource;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrFactMapItem ModifiedSource
        {
            get
            {
                return this._ModifiedSource;
            }
            set
            {
                this._ModifiedSource = value;
                this.OnPropertyChanged("ModifiedSource");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event PropertyChangedEventHandler PropertyChanged;

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([CallerMemberName] string property = null)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }

    /// <summary>
    /// There are no comments for Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimCopyValues in the schema.
    /// </summary>
    public class XlrFactMapDimCopyValues : INotifyPropertyChanged
    {
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrFactMapDim _ModifiedSource;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrFactMapDim ModifiedSource
        {
            get
            {
                return this._ModifiedSource;
            }
            set
            {
                this._ModifiedSource = value;
                this.OnPropertyChanged("ModifiedSource");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event PropertyChangedEventHandler PropertyChanged;

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([CallerMemberName] string property = null)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }

    /// <summary>
    /// There are no comments for Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDetailDimItemCopyValues in the schema.
    /// </summary>
    public class XlrFactMapDetailDimItemCopyValues : INotifyPropertyChanged
    {
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrFactMapDetailDimItem _ModifiedSource;
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrFactMapDetailDimItem ModifiedSource
        {
            get
            {
                return this._ModifiedSource;
            }
            set
            {
                this._ModifiedSource = value;
                this.OnPropertyChanged("ModifiedSource");
            }
        }

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event PropertyChangedEventHandler PropertyChanged;

        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([CallerMemberName] string property = null)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }
}
