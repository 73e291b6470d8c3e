namespace Weltador.Application.Br.Server.BrClientFrameworkServicesHandler
{
    public enum XlrSysParamValueType
    {
        FixedValue = 0,
        CustomValue = 1
    }
    public enum XlrFunctionType
    {
        SimpleFunction = 0,
        AdvancedFunction = 1
    }
    public enum XlrSysParamDataType
    {
        String = 0,
        Number = 1,
        Date = 2,
        Boolean = 3
    }
    public enum ElredorDataType
    {
        String = 0,
        Number = 1,
        Date = 2
    }
    public enum ElredorBoolean
    {
        False = 0,
        True = 1
    }
    public enum ImplementationType
    {
        Client = 0,
        Server = 1
    }
    public class ContextSubstitutionVarCopyValues : System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private ContextSubstitutionVar _ModifiedSource;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public ContextSubstitutionVar ModifiedSource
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
    public class XlrGlobalParameterCopyValues : System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrGlobalParameter _ModifiedSource;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrGlobalParameter ModifiedSource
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
    public class XlrFunctionalParameterCopyValues : System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrFunctionalParameter _ModifiedSource;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrFunctionalParameter ModifiedSource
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
    public class XlrFunctionalParamArgCopyValues : System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrFunctionalParamArg _ModifiedSource;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrFunctionalParamArg ModifiedSource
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
    public class XlrSystemParameterCopyValues : System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private XlrSystemParameter _ModifiedSource;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public XlrSystemParameter ModifiedSource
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
    public class ElredorSettingCopyValues : System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private ElredorSetting _ModifiedSource;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public ElredorSetting ModifiedSource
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
    public class ContextSubstitutionVarSingle : Microsoft.OData.Client.DataServiceQuerySingle<ContextSubstitutionVar>
    {
        public ContextSubstitutionVarSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public ContextSubstitutionVarSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public ContextSubstitutionVarSingle(Microsoft.OData.Client.DataServiceQuerySingle<ContextSubstitutionVar> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("Name")]
    [Microsoft.OData.Client.EntitySetAttribute("ContextSubstitutionVarSet")]
    public class ContextSubstitutionVar : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Name;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ServerMethod;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<ImplementationType> _ImplementationType;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _Transient;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Module;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<ElredorDataType> _ElredorDataType;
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
        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; this.OnPropertyChanged("Name"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ServerMethod
        {
            get { return this._ServerMethod; }
            set { this._ServerMethod = value; this.OnPropertyChanged("ServerMethod"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<ImplementationType> ImplementationType
        {
            get { return this._ImplementationType; }
            set { this._ImplementationType = value; this.OnPropertyChanged("ImplementationType"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> Transient
        {
            get { return this._Transient; }
            set { this._Transient = value; this.OnPropertyChanged("Transient"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Module
        {
            get { return this._Module; }
            set { this._Module = value; this.OnPropertyChanged("Module"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<ElredorDataType> ElredorDataType
        {
            get { return this._ElredorDataType; }
            set { this._ElredorDataType = value; this.OnPropertyChanged("ElredorDataType"); }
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
    public class XlrGlobalParameterSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrGlobalParameter>
    {
        public XlrGlobalParameterSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrGlobalParameterSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrGlobalParameterSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrGlobalParameter> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("ParameterName")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrGlobalParameterSet")]
    public class XlrGlobalParameter : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ParameterName;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Description;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<XlrSysParamDataType> _DataType;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ParameterValue;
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
        public string ParameterName
        {
            get { return this._ParameterName; }
            set { this._ParameterName = value; this.OnPropertyChanged("ParameterName"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Description
        {
            get { return this._Description; }
            set { this._Description = value; this.OnPropertyChanged("Description"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<XlrSysParamDataType> DataType
        {
            get { return this._DataType; }
            set { this._DataType = value; this.OnPropertyChanged("DataType"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ParameterValue
        {
            get { return this._ParameterValue; }
            set { this._ParameterValue = value; this.OnPropertyChanged("ParameterValue"); }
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
    public class XlrFunctionalParameterSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrFunctionalParameter>
    {
        public XlrFunctionalParameterSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrFunctionalParameterSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrFunctionalParameterSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrFunctionalParameter> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("FunctionId")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrFunctionalParameterSet")]
    public class XlrFunctionalParameter : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FunctionId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<ElredorDataType> _DataType;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<XlrFunctionType> _FunctionType;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Description;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _HelpText;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ApiToCall;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Module;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Syntax;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceCollection<XlrFunctionalParamArg> _Args = new Microsoft.OData.Client.DataServiceCollection<XlrFunctionalParamArg>(null, Microsoft.OData.Client.TrackingMode.None);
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
        public string FunctionId
        {
            get { return this._FunctionId; }
            set { this._FunctionId = value; this.OnPropertyChanged("FunctionId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<ElredorDataType> DataType
        {
            get { return this._DataType; }
            set { this._DataType = value; this.OnPropertyChanged("DataType"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<XlrFunctionType> FunctionType
        {
            get { return this._FunctionType; }
            set { this._FunctionType = value; this.OnPropertyChanged("FunctionType"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Description
        {
            get { return this._Description; }
            set { this._Description = value; this.OnPropertyChanged("Description"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string HelpText
        {
            get { return this._HelpText; }
            set { this._HelpText = value; this.OnPropertyChanged("HelpText"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ApiToCall
        {
            get { return this._ApiToCall; }
            set { this._ApiToCall = value; this.OnPropertyChanged("ApiToCall"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Module
        {
            get { return this._Module; }
            set { this._Module = value; this.OnPropertyChanged("Module"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Syntax
        {
            get { return this._Syntax; }
            set { this._Syntax = value; this.OnPropertyChanged("Syntax"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceCollection<XlrFunctionalParamArg> Args
        {
            get { return this._Args; }
            set { this._Args = value; this.OnPropertyChanged("Args"); }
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
    public class XlrFunctionalParamArgSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrFunctionalParamArg>
    {
        public XlrFunctionalParamArgSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrFunctionalParamArgSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrFunctionalParamArgSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrFunctionalParamArg> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("FunctionId", "ArgNo")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrFunctionalParamArgSet")]
    public class XlrFunctionalParamArg : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FunctionId;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<decimal> _ArgNo;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<ElredorDataType> _DataType;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ArgName;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _HelpText;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _Mandatory;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DefaultValue;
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
        public string FunctionId
        {
            get { return this._FunctionId; }
            set { this._FunctionId = value; this.OnPropertyChanged("FunctionId"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<decimal> ArgNo
        {
            get { return this._ArgNo; }
            set { this._ArgNo = value; this.OnPropertyChanged("ArgNo"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<ElredorDataType> DataType
        {
            get { return this._DataType; }
            set { this._DataType = value; this.OnPropertyChanged("DataType"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ArgName
        {
            get { return this._ArgName; }
            set { this._ArgName = value; this.OnPropertyChanged("ArgName"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string HelpText
        {
            get { return this._HelpText; }
            set { this._HelpText = value; this.OnPropertyChanged("HelpText"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> Mandatory
        {
            get { return this._Mandatory; }
            set { this._Mandatory = value; this.OnPropertyChanged("Mandatory"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string DefaultValue
        {
            get { return this._DefaultValue; }
            set { this._DefaultValue = value; this.OnPropertyChanged("DefaultValue"); }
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
    public class XlrSystemParameterSingle : Microsoft.OData.Client.DataServiceQuerySingle<XlrSystemParameter>
    {
        public XlrSystemParameterSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public XlrSystemParameterSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public XlrSystemParameterSingle(Microsoft.OData.Client.DataServiceQuerySingle<XlrSystemParameter> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("ParameterName")]
    [Microsoft.OData.Client.EntitySetAttribute("XlrSystemParameterSet")]
    public class XlrSystemParameter : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ParameterName;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ParameterValue;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<XlrSysParamDataType> _DataType;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Description;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _CreatedBy;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<System.DateTimeOffset> _CreatedDate;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Category;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ShortDescription;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<XlrSysParamValueType> _ValueType;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _PossibleValues;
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
        public string ParameterName
        {
            get { return this._ParameterName; }
            set { this._ParameterName = value; this.OnPropertyChanged("ParameterName"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ParameterValue
        {
            get { return this._ParameterValue; }
            set { this._ParameterValue = value; this.OnPropertyChanged("ParameterValue"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<XlrSysParamDataType> DataType
        {
            get { return this._DataType; }
            set { this._DataType = value; this.OnPropertyChanged("DataType"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Description
        {
            get { return this._Description; }
            set { this._Description = value; this.OnPropertyChanged("Description"); }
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
        public string Category
        {
            get { return this._Category; }
            set { this._Category = value; this.OnPropertyChanged("Category"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ShortDescription
        {
            get { return this._ShortDescription; }
            set { this._ShortDescription = value; this.OnPropertyChanged("ShortDescription"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<XlrSysParamValueType> ValueType
        {
            get { return this._ValueType; }
            set { this._ValueType = value; this.OnPropertyChanged("ValueType"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string PossibleValues
        {
            get { return this._PossibleValues; }
            set { this._PossibleValues = value; this.OnPropertyChanged("PossibleValues"); }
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
    public class ElredorSettingSingle : Microsoft.OData.Client.DataServiceQuerySingle<ElredorSetting>
    {
        public ElredorSettingSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public ElredorSettingSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public ElredorSettingSingle(Microsoft.OData.Client.DataServiceQuerySingle<ElredorSetting> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("Parameter")]
    [Microsoft.OData.Client.EntitySetAttribute("ElredorSettingSet")]
    public class ElredorSetting : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Objgrants;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Parameter;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ParameterDesc;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Dynamic;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Value;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Domain;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _DomainDesc;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private System.Nullable<bool> _ClientReadOnly;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ValueType;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Category;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Module;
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
        public string Parameter
        {
            get { return this._Parameter; }
            set { this._Parameter = value; this.OnPropertyChanged("Parameter"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ParameterDesc
        {
            get { return this._ParameterDesc; }
            set { this._ParameterDesc = value; this.OnPropertyChanged("ParameterDesc"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Dynamic
        {
            get { return this._Dynamic; }
            set { this._Dynamic = value; this.OnPropertyChanged("Dynamic"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Value
        {
            get { return this._Value; }
            set { this._Value = value; this.OnPropertyChanged("Value"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Domain
        {
            get { return this._Domain; }
            set { this._Domain = value; this.OnPropertyChanged("Domain"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string DomainDesc
        {
            get { return this._DomainDesc; }
            set { this._DomainDesc = value; this.OnPropertyChanged("DomainDesc"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public System.Nullable<bool> ClientReadOnly
        {
            get { return this._ClientReadOnly; }
            set { this._ClientReadOnly = value; this.OnPropertyChanged("ClientReadOnly"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ValueType
        {
            get { return this._ValueType; }
            set { this._ValueType = value; this.OnPropertyChanged("ValueType"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Category
        {
            get { return this._Category; }
            set { this._Category = value; this.OnPropertyChanged("Category"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Module
        {
            get { return this._Module; }
            set { this._Module = value; this.OnPropertyChanged("Module"); }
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
    public class AvailableLanguagesSingle : Microsoft.OData.Client.DataServiceQuerySingle<AvailableLanguages>
    {
        public AvailableLanguagesSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public AvailableLanguagesSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public AvailableLanguagesSingle(Microsoft.OData.Client.DataServiceQuerySingle<AvailableLanguages> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("LangCodeRfc3066")]
    [Microsoft.OData.Client.EntitySetAttribute("AvailableLanguageSet")]
    public class AvailableLanguages : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _luname;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _keyref;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _LangCode;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _LangCodeRfc3066;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Description;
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
        public string LangCode
        {
            get { return this._LangCode; }
            set { this._LangCode = value; this.OnPropertyChanged("LangCode"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string LangCodeRfc3066
        {
            get { return this._LangCodeRfc3066; }
            set { this._LangCodeRfc3066 = value; this.OnPropertyChanged("LangCodeRfc3066"); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Description
        {
            get { return this._Description; }
            set { this._Description = value; this.OnPropertyChanged("Description"); }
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
    public class FileContentsVirtualSingle : Microsoft.OData.Client.DataServiceQuerySingle<FileContentsVirtual>
    {
        public FileContentsVirtualSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path)
        {
        }
        public FileContentsVirtualSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable)
        {
        }
        public FileContentsVirtualSingle(Microsoft.OData.Client.DataServiceQuerySingle<FileContentsVirtual> query) : base(query)
        {
        }
    }
    [Microsoft.OData.Client.KeyAttribute("Objkey")]
    [Microsoft.OData.Client.EntitySetAttribute("FileContentsVirtualSet")]
    public class FileContentsVirtual : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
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
        private Microsoft.OData.Client.DataServiceStreamLink _FileData;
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
        public Microsoft.OData.Client.DataServiceStreamLink FileData
        {
            get { return this._FileData; }
            set { this._FileData = value; this.OnPropertyChanged("FileData"); }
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
