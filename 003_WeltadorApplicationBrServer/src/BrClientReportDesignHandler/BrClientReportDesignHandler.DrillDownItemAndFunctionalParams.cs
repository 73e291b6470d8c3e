namespace Weltador.Application.Br.Server.BrClientReportDesignHandler
{
    /// &lt;summary&gt;
    /// There are no comments for XlrFactMapDrillDownItem in the schema.
    /// &lt;/summary&gt;
    /// <KeyProperties>
    /// FactId, ItemId
    /// </KeyProperties>
    [Microsoft.OData.Client.KeyAttribute(new string[] {
            "FactId",
            "ItemId"})]
    [Microsoft.OData.Client.EntitySetAttribute("XlrFactMapDrillDownItemSet")]
    public class XlrFactMapDrillDownItem : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        #region Properties
        /// <summary>
        /// There are no comments for Property luname in the schema.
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;

        /// <summary>
        /// There are no comments for Property keyref in the schema.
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;

        /// <summary>
        /// There are no comments for Property FactId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FactId;

        /// <summary>
        /// There are no comments for Property ItemId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ItemId
        {
            get
            {
                return this._ItemId;
            }
            set
            {
                this._ItemId = value;
                this.OnPropertyChanged("ItemId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ItemId;

        /// <summary>
        /// There are no comments for Property FactItemId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string FactItemId
        {
            get
            {
                return this._FactItemId;
            }
            set
            {
                this._FactItemId = value;
                this.OnPropertyChanged("FactItemId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FactItemId;

        /// <summary>
        /// There are no comments for Property DimensionItemId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DimensionItemId;

        /// <summary>
        /// There are no comments for Property DisplayOrder in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string DisplayOrder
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DisplayOrder;
        #endregion
        #region INotifyPropertyChanged implementation
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        [field: System.NonSerializedAttribute()]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged(
            [System.Runtime.CompilerServices.CallerMemberName] string property = null)
        {

            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
        #endregion
    }
    #region Functions
    /// <summary>
    /// Encapsulated query class for functions returning a single entity
    /// </summary>
    public class XlrFactMapDimItemFunctionalParamSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapDimItemFunctionalParam>
    {
        #region BoundQuery
        /// <summary>
        /// There are no comments for XlrFactMapDimItemFunctionalParamArgs in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<XlrFactMapDimItemFunctionalParamArgs> Args
        {
            get
            {
                if ((IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Args == null))
                {
                    this._Args = this.Context.CreateQuery<XlrFactMapDimItemFunctionalParamArgs>(this.GetPath("Args"));
                }
                return this._Args;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<XlrFactMapDimItemFunctionalParamArgs> _Args;
        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the XlrFactMapDimItemFunctionalParamSingle class
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrFactMapDimItemFunctionalParamSingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }

        /// <summary>
        /// Initializes a new instance of the XlrFactMapDimItemFunctionalParamSingle class
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrFactMapDimItemFunctionalParamSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initializes a new instance of the XlrFactMapDimItemFunctionalParamSingle class
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrFactMapDimItemFunctionalParamSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapDimItemFunctionalParam> query) : 
                base(query)
        {
        }
        #endregion
    }
    #endregion
    /// &lt;summary&gt;
    /// There are no comments for XlrFactMapDimItemFunctionalParam in the schema.
    /// &lt;/summary&gt;
    /// <KeyProperties>
    /// Id, ItemId, FunctionId
    /// </KeyProperties>
    [Microsoft.OData.Client.KeyAttribute(new string[] {
            "Id",
            "ItemId",
            "FunctionId"})]
    [Microsoft.OData.Client.EntitySetAttribute("XlrFactMapDimItemFunctionalParamSet")]
    public class XlrFactMapDimItemFunctionalParam : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        #region Properties
        /// <summary>
        /// There are no comments for Property luname in the schema.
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;

        /// <summary>
        /// There are no comments for Property keyref in the schema.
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;

        /// <summary>
        /// There are no comments for Property Id in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
                this.OnPropertyChanged("Id");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Id;

        /// <summary>
        /// There are no comments for Property ItemId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ItemId
        {
            get
            {
                return this._ItemId;
            }
            set
            {
                this._ItemId = value;
                this.OnPropertyChanged("ItemId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ItemId;

        /// <summary>
        /// There are no comments for Property FunctionId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string FunctionId
        {
            get
            {
                return this._FunctionId;
            }
            set
            {
                this._FunctionId = value;
                this.OnPropertyChanged("FunctionId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FunctionId;

        /// <summary>
        /// There are no comments for Property DataType in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DataType;

        /// <summary>
        /// There are no comments for Property FunctionType in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string FunctionType
        {
            get
            {
                return this._FunctionType;
            }
            set
            {
                this._FunctionType = value;
                this.OnPropertyChanged("FunctionType");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FunctionType;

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
        private string _Description;

        /// <summary>
        /// There are no comments for Property HelpText in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string HelpText
        {
            get
            {
                return this._HelpText;
            }
            set
            {
                this._HelpText = value;
                this.OnPropertyChanged("HelpText");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _HelpText;

        /// <summary>
        /// There are no comments for Property ApiToCall in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ApiToCall
        {
            get
            {
                return this._ApiToCall;
            }
            set
            {
                this._ApiToCall = value;
                this.OnPropertyChanged("ApiToCall");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ApiToCall;

        /// <summary>
        /// There are no comments for Property Module in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Module;

        /// <summary>
        /// There are no comments for Property Syntax in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Syntax
        {
            get
            {
                return this._Syntax;
            }
            set
            {
                this._Syntax = value;
                this.OnPropertyChanged("Syntax");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Syntax;
        #endregion
        #region Navigation Properties
        /// <summary>
        /// There are no comments for Property Args in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<XlrFactMapDimItemFunctionalParamArgs> Args
        {
            get
            {
                return this._Args;
            }
            set
            {
                this._Args = value;
                this.OnPropertyChanged("Args");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<XlrFactMapDimItemFunctionalParamArgs> _Args = new Microsoft.OData.Client.DataServiceCollection<XlrFactMapDimItemFunctionalParamArgs>(null, Microsoft.OData.Client.TrackingMode.None);
        #endregion
        #region INotifyPropertyChanged implementation
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        [field: System.NonSerializedAttribute()]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged(
            [System.Runtime.CompilerServices.CallerMemberName] string property = null)
        {

            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
        #endregion
    }
    #region Functions
    /// <summary>
    /// Encapsulated query class for functions returning a single entity
    /// </summary>
    public class XlrFactMapDimItemFunctionalParamArgsSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapDimItemFunctionalParamArgs>
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the XlrFactMapDimItemFunctionalParamArgsSingle class
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrFactMapDimItemFunctionalParamArgsSingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }

                /// <summary>
        /// Initializes a new instance of the XlrFactMapDimItemFunctionalParamArgsSingle class
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrFactMapDimItemFunctionalParamArgsSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }

                /// <summary>
        /// Initializes a new instance of the XlrFactMapDimItemFunctionalParamArgsSingle class
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrFactMapDimItemFunctionalParamArgsSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapDimItemFunctionalParamArgs> query) : 
                base(query)
        {
        }
        #endregion
    }
    #endregion
    /// &lt;summary&gt;
    /// There are no comments for XlrFactMapDimItemFunctionalParamArgs in the schema.
    /// &lt;/summary&gt;
    /// <KeyProperties>
    /// Id, ItemId, FunctionId, ArgNo
    /// </KeyProperties>
    [Microsoft.OData.Client.KeyAttribute(new string[] {
            "Id",
            "ItemId",
            "FunctionId",
            "ArgNo"})]
    [Microsoft.OData.Client.EntitySetAttribute("XlrFactMapDimItemFunctionalParamArgsSet")]
    public class XlrFactMapDimItemFunctionalParamArgs : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        #region Properties
        /// <summary>
        /// There are no comments for Property luname in the schema.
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;

        /// <summary>
        /// There are no comments for Property keyref in the schema.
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;

        /// <summary>
        /// There are no comments for Property Id in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
                this.OnPropertyChanged("Id");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Id;

        /// <summary>
        /// There are no comments for Property ItemId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ItemId
        {
            get
            {
                return this._ItemId;
            }
            set
            {
                this._ItemId = value;
                this.OnPropertyChanged("ItemId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ItemId;

        /// <summary>
        /// There are no comments for Property FunctionId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string FunctionId
        {
            get
            {
                return this._FunctionId;
            }
            set
            {
                this._FunctionId = value;
                this.OnPropertyChanged("FunctionId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FunctionId;

        /// <summary>
        /// There are no comments for Property ArgNo in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> ArgNo
        {
            get
            {
                return this._ArgNo;
            }
            set
            {
                this._ArgNo = value;
                this.OnPropertyChanged("ArgNo");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _ArgNo;

        /// <summary>
        /// There are no comments for Property ArgDataType in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ArgDataType
        {
            get
            {
                return this._ArgDataType;
            }
            set
            {
                this._ArgDataType = value;
                this.OnPropertyChanged("ArgDataType");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ArgDataType;

        /// <summary>
        /// There are no comments for Property ArgName in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ArgName
        {
            get
            {
                return this._ArgName;
            }
            set
            {
                this._ArgName = value;
                this.OnPropertyChanged("ArgName");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ArgName;

        /// <summary>
        /// There are no comments for Property ArgHelpText in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ArgHelpText
        {
            get
            {
                return this._ArgHelpText;
            }
            set
            {
                this._ArgHelpText = value;
                this.OnPropertyChanged("ArgHelpText");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ArgHelpText;

        /// <summary>
        /// There are no comments for Property Mandatory in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> Mandatory
        {
            get
            {
                return this._Mandatory;
            }
            set
            {
                this._Mandatory = value;
                this.OnPropertyChanged("Mandatory");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _Mandatory;

        /// <summary>
        /// There are no comments for Property DefaultValue in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string DefaultValue
        {
            get
            {
                return this._DefaultValue;
            }
            set
            {
                this._DefaultValue = value;
                this.OnPropertyChanged("DefaultValue");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DefaultValue;
        #endregion
        #region INotifyPropertyChanged implementation
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        [field: System.NonSerializedAttribute()]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged(
            [System.Runtime.CompilerServices.CallerMemberName] string property = null)
        {

            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
        #endregion
    }
    #region Functions
    /// <summary>
    /// Encapsulated query class for functions returning a single entity
    /// </summary>
    public class XlrFactMapDimItemSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapDimItem>
    {
        #region BoundQuery
        /// <summary>
        /// There are no comments for XlrFactMapDimItemFunctionalParam in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<XlrFactMapDimItemFunctionalParam> ParamFunctions
        {
            get
            {
                if ((IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._ParamFunctions == null))
                {
                    this._ParamFunctions = this.Context.CreateQuery<XlrFactMapDimItemFunctionalParam>(this.GetPath("ParamFunctions"));
                }
                return this._ParamFunctions;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<XlrFactMapDimItemFunctionalParam> _ParamFunctions;
        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the XlrFactMapDimItemSingle class
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrFactMapDimItemSingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }

        /// <summary>
        /// Initializes a new instance of the XlrFactMapDimItemSingle class
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrFactMapDimItemSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initializes a new instance of the XlrFactMapDimItemSingle class
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrFactMapDimItemSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapDimItem> query) : 
                base(query)
        {
        }
        #endregion
    }
    #endregion
}
