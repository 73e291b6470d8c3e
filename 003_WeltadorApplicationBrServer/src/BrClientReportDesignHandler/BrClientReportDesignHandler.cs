namespace Weltador.Application.Br.Server.BrClientReportDesignHandler {
    #region Entities
    /// <summary>
    /// There are no comments for XlrFactMapItem in the schema.
    /// </summary>
    /// <KeyProperties>
    /// FactItemId
    /// </KeyProperties>
    [Microsoft.OData.Client.KeyAttribute("FactItemId")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrFactMapItemSet")]
    public class XlrFactMapItem : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// Create a new XlrFactMapItem object.
        /// </summary>
        public XlrFactMapItem() {
        }
        /// <summary>
        /// There are no comments for Property luname in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string luname {
            get {
                return this._luname;
            }
            set {
                this._luname = value;
                this.OnPropertyChanged("luname");
            }
        }
        /// <summary>
        /// There are no comments for Property keyref in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string keyref {
            get {
                return this._keyref;
            }
            set {
                this._keyref = value;
                this.OnPropertyChanged("keyref");
            }
        }
        /// <summary>
        /// There are no comments for Property Objgrants in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Objgrants {
            get {
                return this._Objgrants;
            }
            set {
                this._Objgrants = value;
                this.OnPropertyChanged("Objgrants");
            }
        }
        /// <summary>
        /// There are no comments for Property FactItemId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FactItemId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string FactItemId {
            get {
                return this._FactItemId;
            }
            set {
                this._FactItemId = value;
                this.OnPropertyChanged("FactItemId");
            }
        }
        /// <summary>
        /// There are no comments for Property FactId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FactId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string FactId {
            get {
                return this._FactId;
            }
            set {
                this._FactId = value;
                this.OnPropertyChanged("FactId");
            }
        }
        /// <summary>
        /// There are no comments for Property DataType in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DataType;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string DataType {
            get {
                return this._DataType;
            }
            set {
                this._DataType = value;
                this.OnPropertyChanged("DataType");
            }
        }
        /// <summary>
        /// There are no comments for Property TranslatedDisplayFolder in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _TranslatedDisplayFolder;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string TranslatedDisplayFolder {
            get {
                return this._TranslatedDisplayFolder;
            }
            set {
                this._TranslatedDisplayFolder = value;
                this.OnPropertyChanged("TranslatedDisplayFolder");
            }
        }
        /// <summary>
        /// There are no comments for Property IsFact in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _IsFact;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> IsFact {
            get {
                return this._IsFact;
            }
            set {
                this._IsFact = value;
                this.OnPropertyChanged("IsFact");
            }
        }
        /// <summary>
        /// There are no comments for Property DisplayInClient in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _DisplayInClient;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> DisplayInClient {
            get {
                return this._DisplayInClient;
            }
            set {
                this._DisplayInClient = value;
                this.OnPropertyChanged("DisplayInClient");
            }
        }
        /// <summary>
        /// There are no comments for Property WriteBackIdentity in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _WriteBackIdentity;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string WriteBackIdentity {
            get {
                return this._WriteBackIdentity;
            }
            set {
                this._WriteBackIdentity = value;
                this.OnPropertyChanged("WriteBackIdentity");
            }
        }
        /// <summary>
        /// There are no comments for Property WriteBackType in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<XlrWriteBackType> _WriteBackType;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<XlrWriteBackType> WriteBackType {
            get {
                return this._WriteBackType;
            }
            set {
                this._WriteBackType = value;
                this.OnPropertyChanged("WriteBackType");
            }
        }
        /// <summary>
        /// There are no comments for Property ZoomInDisplayItem in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _ZoomInDisplayItem;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> ZoomInDisplayItem {
            get {
                return this._ZoomInDisplayItem;
            }
            set {
                this._ZoomInDisplayItem = value;
                this.OnPropertyChanged("ZoomInDisplayItem");
            }
        }
        /// <summary>
        /// There are no comments for Property DrillDownDisplayItem in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _DrillDownDisplayItem;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> DrillDownDisplayItem {
            get {
                return this._DrillDownDisplayItem;
            }
            set {
                this._DrillDownDisplayItem = value;
                this.OnPropertyChanged("DrillDownDisplayItem");
            }
        }
        /// <summary>
        /// There are no comments for Property SupportsZoomIn in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _SupportsZoomIn;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> SupportsZoomIn {
            get {
                return this._SupportsZoomIn;
            }
            set {
                this._SupportsZoomIn = value;
                this.OnPropertyChanged("SupportsZoomIn");
            }
        }
        /// <summary>
        /// There are no comments for Property SupportsDrillDown in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _SupportsDrillDown;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> SupportsDrillDown {
            get {
                return this._SupportsDrillDown;
            }
            set {
                this._SupportsDrillDown = value;
                this.OnPropertyChanged("SupportsDrillDown");
            }
        }
        /// <summary>
        /// There are no comments for Property DrillDownSourceItemId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DrillDownSourceItemId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string DrillDownSourceItemId {
            get {
                return this._DrillDownSourceItemId;
            }
            set {
                this._DrillDownSourceItemId = value;
                this.OnPropertyChanged("DrillDownSourceItemId");
            }
        }
        /// <summary>
        /// There are no comments for Property DisplayOrder in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _DisplayOrder;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> DisplayOrder {
            get {
                return this._DisplayOrder;
            }
            set {
                this._DisplayOrder = value;
                this.OnPropertyChanged("DisplayOrder");
            }
        }
        /// <summary>
        /// There are no comments for Property WbDisplayOrder in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _WbDisplayOrder;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> WbDisplayOrder {
            get {
                return this._WbDisplayOrder;
            }
            set {
                this._WbDisplayOrder = value;
                this.OnPropertyChanged("WbDisplayOrder");
            }
        }
        /// <summary>
        /// There are no comments for Property DrillDownDisplayOrder in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _DrillDownDisplayOrder;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> DrillDownDisplayOrder {
            get {
                return this._DrillDownDisplayOrder;
            }
            set {
                this._DrillDownDisplayOrder = value;
                this.OnPropertyChanged("DrillDownDisplayOrder");
            }
        }
        /// <summary>
        /// There are no comments for Property ZoomInDisplayOrder in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _ZoomInDisplayOrder;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> ZoomInDisplayOrder {
            get {
                return this._ZoomInDisplayOrder;
            }
            set {
                this._ZoomInDisplayOrder = value;
                this.OnPropertyChanged("ZoomInDisplayOrder");
            }
        }
        /// <summary>
        /// There are no comments for Property DisplayFolder in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DisplayFolder;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string DisplayFolder {
            get {
                return this._DisplayFolder;
            }
            set {
                this._DisplayFolder = value;
                this.OnPropertyChanged("DisplayFolder");
            }
        }
        /// <summary>
        /// There are no comments for Property WbValGenInServer in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _WbValGenInServer;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> WbValGenInServer {
            get {
                return this._WbValGenInServer;
            }
            set {
                this._WbValGenInServer = value;
                this.OnPropertyChanged("WbValGenInServer");
            }
        }
        /// <summary>
        /// There are no comments for Property UserDefinedName in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _UserDefinedName;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string UserDefinedName {
            get {
                return this._UserDefinedName;
            }
            set {
                this._UserDefinedName = value;
                this.OnPropertyChanged("UserDefinedName");
            }
        }
        /// <summary>
        /// There are no comments for Property NameProgText in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _NameProgText;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string NameProgText {
            get {
                return this._NameProgText;
            }
            set {
                this._NameProgText = value;
                this.OnPropertyChanged("NameProgText");
            }
        }
        /// <summary>
        /// There are no comments for Property DisplayFolderProgText in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DisplayFolderProgText;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string DisplayFolderProgText {
            get {
                return this._DisplayFolderProgText;
            }
            set {
                this._DisplayFolderProgText = value;
                this.OnPropertyChanged("DisplayFolderProgText");
            }
        }
        /// <summary>
        /// There are no comments for ParamFunctions in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<XlrFactMapDimItemFunctionalParam> _ParamFunctions = new Microsoft.OData.Client.DataServiceCollection<XlrFactMapDimItemFunctionalParam>(null, Microsoft.OData.Client.TrackingMode.None);
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<XlrFactMapDimItemFunctionalParam> ParamFunctions {
            get {
                return this._ParamFunctions;
            }
            set {
                this._ParamFunctions = value;
                this.OnPropertyChanged("ParamFunctions");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string property = null) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
        public XlrFactMapItemSingle XlrFactMapItem_DefaultCopy(XlrFactMapItemCopyValues CopyValues) {
            System.Uri p;
            this.Context.TryGetUri(this, out p);
            return new XlrFactMapItemSingle(this.Context.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapItem>(string.Join("/", System.Linq.Enumerable.Select(System.Linq.Enumerable.Skip(p.Segments, this.Context.BaseUri.Segments.Length), (s) => s.Trim('/'))), "WeltadorApp.BrClientReportDesignHandler.XlrFactMapItem_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter("CopyValues", CopyValues)));
        }
    }
    /// <summary>
    /// There are no comments for XlrFactMapDimSingle in the schema.
    /// </summary>
    public class XlrFactMapDimSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapDim> {
        /// <summary>
        /// There are no comments for Items in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<XlrFactMapDimItem> _Items;
        /// <summary>
        /// There are no comments for DetailDimItems in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<XlrFactMapDetailDimItem> _DetailDimItems;
        /// <summary>
        /// There are no comments for MapSources in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<XlrFactMapDimSource> _MapSources;
        /// <summary>
        /// Initialize a new XlrFactMapDimSingle object.
        /// </summary>
        public XlrFactMapDimSingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path) {
        }
        /// <summary>
        /// Initialize a new XlrFactMapDimSingle object.
        /// </summary>
        public XlrFactMapDimSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable) {
        }
        /// <summary>
        /// Initialize a new XlrFactMapDimSingle object.
        /// </summary>
        public XlrFactMapDimSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapDim> query) : 
                base(query) {
        }
        /// <summary>
        /// There are no comments for Items in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<XlrFactMapDimItem> Items {
            get {
                if ((this.IsComposable == false)) {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Items == null)) {
                    this._Items = this.Context.CreateQuery<XlrFactMapDimItem>(this.GetPath("Items"));
                }
                return this._Items;
            }
        }
        /// <summary>
        /// There are no comments for DetailDimItems in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<XlrFactMapDetailDimItem> DetailDimItems {
            get {
                if ((this.IsComposable == false)) {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._DetailDimItems == null)) {
                    this._DetailDimItems = this.Context.CreateQuery<XlrFactMapDetailDimItem>(this.GetPath("DetailDimItems"));
                }
                return this._DetailDimItems;
            }
        }
        /// <summary>
        /// There are no comments for MapSources in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<XlrFactMapDimSource> MapSources {
            get {
                if ((this.IsComposable == false)) {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._MapSources == null)) {
                    this._MapSources = this.Context.CreateQuery<XlrFactMapDimSource>(this.GetPath("MapSources"));
                }
                return this._MapSources;
            }
        }
    }
    /// <summary>
    /// There are no comments for XlrFactMapDim in the schema.
    /// </summary>
    /// <KeyProperties>
    /// FactId
    /// DimensionId
    /// </KeyProperties>
    [Microsoft.OData.Client.KeyAttribute(new string[] {
            "FactId",
            "DimensionId"})]
    [Microsoft.OData.Client.EntitySetAttribute("XlrFactMapDimSet")]
    public class XlrFactMapDim : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// Create a new XlrFactMapDim object.
        /// </summary>
        public XlrFactMapDim() {
        }
        /// <summary>
        /// There are no comments for Property luname in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string luname {
            get {
                return this._luname;
            }
            set {
                this._luname = value;
                this.OnPropertyChanged("luname");
            }
        }
        /// <summary>
        /// There are no comments for Property keyref in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string keyref {
            get {
                return this._keyref;
            }
            set {
                this._keyref = value;
                this.OnPropertyChanged("keyref");
            }
        }
        /// <summary>
        /// There are no comments for Property Objgrants in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Objgrants {
            get {
                return this._Objgrants;
            }
            set {
                this._Objgrants = value;
                this.OnPropertyChanged("Objgrants");
            }
        }
        /// <summary>
        /// There are no comments for Property FactId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FactId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string FactId {
            get {
                return this._FactId;
            }
            set {
                this._FactId = value;
                this.OnPropertyChanged("FactId");
            }
        }
        /// <summary>
        /// There are no comments for Property DimensionId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DimensionId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string DimensionId {
            get {
                return this._DimensionId;
            }
            set {
                this._DimensionId = value;
                this.OnPropertyChanged("DimensionId");
            }
        }
        /// <summary>
        /// There are no comments for Property HasZoomInDetails in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _HasZoomInDetails;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> HasZoomInDetails {
            get {
                return this._HasZoomInDetails;
            }
            set {
                this._HasZoomInDetails = value;
                this.OnPropertyChanged("HasZoomInDetails");
            }
        }
        /// <summary>
        /// There are no comments for Property HasDrillDownDetails in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _HasDrillDownDetails;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> HasDrillDownDetails {
            get {
                return this._HasDrillDownDetails;
            }
            set {
                this._HasDrillDownDetails = value;
                this.OnPropertyChanged("HasDrillDownDetails");
            }
        }
        /// <summary>
        /// There are no comments for Property DisplayOrder in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _DisplayOrder;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> DisplayOrder {
            get {
                return this._DisplayOrder;
            }
            set {
                this._DisplayOrder = value;
                this.OnPropertyChanged("DisplayOrder");
            }
        }
        /// <summary>
        /// There are no comments for Property ValidRelation in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _ValidRelation;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> ValidRelation {
            get {
                return this._ValidRelation;
            }
            set {
                this._ValidRelation = value;
                this.OnPropertyChanged("ValidRelation");
            }
        }
        /// <summary>
        /// There are no comments for Property UserDefinedName in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _UserDefinedName;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string UserDefinedName {
            get {
                return this._UserDefinedName;
            }
            set {
                this._UserDefinedName = value;
                this.OnPropertyChanged("UserDefinedName");
            }
        }
        /// <summary>
        /// There are no comments for Property NameProgText in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _NameProgText;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string NameProgText {
            get {
                return this._NameProgText;
            }
            set {
                this._NameProgText = value;
                this.OnPropertyChanged("NameProgText");
            }
        }
        /// <summary>
        /// There are no comments for Property InheritedFromDimensionId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _InheritedFromDimensionId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string InheritedFromDimensionId {
            get {
                return this._InheritedFromDimensionId;
            }
            set {
                this._InheritedFromDimensionId = value;
                this.OnPropertyChanged("InheritedFromDimensionId");
            }
        }
        /// <summary>
        /// There are no comments for Items in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<XlrFactMapDimItem> _Items = new Microsoft.OData.Client.DataServiceCollection<XlrFactMapDimItem>(null, Microsoft.OData.Client.TrackingMode.None);
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<XlrFactMapDimItem> Items {
            get {
                return this._Items;
            }
            set {
                this._Items = value;
                this.OnPropertyChanged("Items");
            }
        }
        /// <summary>
        /// There are no comments for DetailDimItems in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<XlrFactMapDetailDimItem> _DetailDimItems = new Microsoft.OData.Client.DataServiceCollection<XlrFactMapDetailDimItem>(null, Microsoft.OData.Client.TrackingMode.None);
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<XlrFactMapDetailDimItem> DetailDimItems {
            get {
                return this._DetailDimItems;
            }
            set {
                this._DetailDimItems = value;
                this.OnPropertyChanged("DetailDimItems");
            }
        }
        /// <summary>
        /// There are no comments for MapSources in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<XlrFactMapDimSource> _MapSources = new Microsoft.OData.Client.DataServiceCollection<XlrFactMapDimSource>(null, Microsoft.OData.Client.TrackingMode.None);
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<XlrFactMapDimSource> MapSources {
            get {
                return this._MapSources;
            }
            set {
                this._MapSources = value;
                this.OnPropertyChanged("MapSources");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string property = null) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
        public XlrFactMapDimSingle XlrFactMapDim_DefaultCopy(XlrFactMapDimCopyValues CopyValues) {
            System.Uri p;
            this.Context.TryGetUri(this, out p);
            return new XlrFactMapDimSingle(this.Context.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDim>(string.Join("/", System.Linq.Enumerable.Select(System.Linq.Enumerable.Skip(p.Segments, this.Context.BaseUri.Segments.Length), (s) => s.Trim('/'))), "WeltadorApp.BrClientReportDesignHandler.XlrFactMapDim_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter("CopyValues", CopyValues)));
        }
    }
    /// <summary>
    /// There are no comments for XlrFactMapDetailDimItemSingle in the schema.
    /// </summary>
    public class XlrFactMapDetailDimItemSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapDetailDimItem> {
        /// <summary>
        /// Initialize a new XlrFactMapDetailDimItemSingle object.
        /// </summary>
        public XlrFactMapDetailDimItemSingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path) {
        }
        /// <summary>
        /// Initialize a new XlrFactMapDetailDimItemSingle object.
        /// </summary>
        public XlrFactMapDetailDimItemSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable) {
        }
        /// <summary>
        /// Initialize a new XlrFactMapDetailDimItemSingle object.
        /// </summary>
        public XlrFactMapDetailDimItemSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrFactMapDetailDimItem> query) : 
                base(query) {
        }
    }
    #endregion
}
