namespace Weltador.Application.Br.Server.BrClientFrameworkServicesHandler
{
    /// <summary>
    /// Query-building helpers. None of these methods sends a request. Each returns a query object
    /// that reaches the service only when executed, so key values and function parameters go
    /// unchecked by the server until then.
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// Get an entity of type ContextSubstitutionVar as ContextSubstitutionVarSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.ContextSubstitutionVarSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.ContextSubstitutionVar> _source, global::System.Collections.Generic.IDictionary<string, object> keys)
        {
            // Names in the caller's dictionary must match the key property names in the service
            // model exactly, case included. The compiler cannot catch a mismatch. The dictionary
            // is passed straight through, and nothing here checks it for null or for emptiness.
            return new global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.ContextSubstitutionVarSingle(_source.Context, _source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        /// <summary>
        /// Get an entity of type ContextSubstitutionVar as ContextSubstitutionVarSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <param name="name">Value of the Name key</param>
        public static global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.ContextSubstitutionVarSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.ContextSubstitutionVar> _source, string name)
        {
            global::System.Collections.Generic.IDictionary<string, object> _key = new global::System.Collections.Generic.Dictionary<string, object>();
            // "Name" is the model's key name, not the C# parameter name. Renaming the parameter is
            // harmless, but changing this string changes the request URL.
            _key.Add("Name", name);
            return new global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.ContextSubstitutionVarSingle(_source.Context, _source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, _key)));
        }
        /// <summary>
        /// Get an entity of type XlrGlobalParameter as XlrGlobalParameterSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrGlobalParameterSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrGlobalParameter> _source, global::System.Collections.Generic.IDictionary<string, object> keys)
        {
            // Same as the other dictionary overloads: for a single key, this must contain the one
            // entry "ParameterName", as the typed overload below builds it.
            return new global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrGlobalParameterSingle(_source.Context, _source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        /// <summary>
        /// Get an entity of type XlrGlobalParameter as XlrGlobalParameterSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <param name="parameterName">Value of the ParameterName key</param>
        public static global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrGlobalParameterSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrGlobalParameter> _source, string parameterName)
        {
            global::System.Collections.Generic.IDictionary<string, object> _key = new global::System.Collections.Generic.Dictionary<string, object>();
            _key.Add("ParameterName", parameterName);
            return new global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrGlobalParameterSingle(_source.Context, _source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, _key)));
        }
        /// <summary>
        /// Get an entity of type XlrFunctionalParameter as XlrFunctionalParameterSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParameterSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParameter> _source, global::System.Collections.Generic.IDictionary<string, object> keys)
        {
            return new global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParameterSingle(_source.Context, _source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        /// <summary>
        /// Get an entity of type XlrFunctionalParameter as XlrFunctionalParameterSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <param name="functionId">Value of the FunctionId key</param>
        public static global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParameterSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParameter> _source, string functionId)
        {
            global::System.Collections.Generic.IDictionary<string, object> _key = new global::System.Collections.Generic.Dictionary<string, object>();
            // FunctionId alone is the key of XlrFunctionalParameter. The argument records below
            // are keyed by FunctionId together with ArgNo.
            _key.Add("FunctionId", functionId);
            return new global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParameterSingle(_source.Context, _source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, _key)));
        }
        /// <summary>
        /// Get an entity of type XlrFunctionalParamArg as XlrFunctionalParamArgSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParamArgSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParamArg> _source, global::System.Collections.Generic.IDictionary<string, object> keys)
        {
            return new global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParamArgSingle(_source.Context, _source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        /// <summary>
        /// Get an entity of type XlrFunctionalParamArg as XlrFunctionalParamArgSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <param name="functionId">Value of the FunctionId key</param>
        /// <param name="argNo">Value of the ArgNo key</param>
        public static global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParamArgSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParamArg> _source, string functionId, global::System.Nullable<decimal> argNo)
        {
            global::System.Collections.Generic.IDictionary<string, object> _key = new global::System.Collections.Generic.Dictionary<string, object>();
            _key.Add("FunctionId", functionId);
            // ArgNo is a nullable decimal. A null is added like any other value and left to the
            // serializer.
            _key.Add("ArgNo", argNo);
            // Composite key. Under the default parenthesized key convention, functionId "F1" and
            // argNo 2 give a segment like (FunctionId='F1',ArgNo=2). Both names must match the
            // model's key names.
            return new global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParamArgSingle(_source.Context, _source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, _key)));
        }
        /// <summary>
        /// Get an entity of type XlrSystemParameter as XlrSystemParameterSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrSystemParameterSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrSystemParameter> _source, global::System.Collections.Generic.IDictionary<string, object> keys)
        {
            return new global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrSystemParameterSingle(_source.Context, _source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        /// <summary>
        /// Get an entity of type XlrSystemParameter as XlrSystemParameterSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <param name="parameterName">Value of the ParameterName key</param>
        public static global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrSystemParameterSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrSystemParameter> _source, string parameterName)
        {
            global::System.Collections.Generic.IDictionary<string, object> _key = new global::System.Collections.Generic.Dictionary<string, object>();
            _key.Add("ParameterName", parameterName);
            return new global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrSystemParameterSingle(_source.Context, _source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, _key)));
        }
        /// <summary>
        /// Get an entity of type ElredorSetting as ElredorSettingSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.ElredorSettingSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.ElredorSetting> _source, global::System.Collections.Generic.IDictionary<string, object> keys)
        {
            return new global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.ElredorSettingSingle(_source.Context, _source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        /// <summary>
        /// Get an entity of type ElredorSetting as ElredorSettingSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <param name="parameter">Value of the Parameter key</param>
        public static global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.ElredorSettingSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.ElredorSetting> _source, string parameter)
        {
            global::System.Collections.Generic.IDictionary<string, object> _key = new global::System.Collections.Generic.Dictionary<string, object>();
            _key.Add("Parameter", parameter);
            return new global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.ElredorSettingSingle(_source.Context, _source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, _key)));
        }
        /// <summary>
        /// Get an entity of type AvailableLanguages as AvailableLanguagesSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.AvailableLanguagesSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.AvailableLanguages> _source, global::System.Collections.Generic.IDictionary<string, object> keys)
        {
            return new global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.AvailableLanguagesSingle(_source.Context, _source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        /// <summary>
        /// Get an entity of type AvailableLanguages as AvailableLanguagesSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <param name="langCodeRfc3066">Value of the LangCodeRfc3066 key</param>
        public static global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.AvailableLanguagesSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.AvailableLanguages> _source, string langCodeRfc3066)
        {
            global::System.Collections.Generic.IDictionary<string, object> _key = new global::System.Collections.Generic.Dictionary<string, object>();
            // The language code is used exactly as passed; no case or format normalization happens
            // here.
            _key.Add("LangCodeRfc3066", langCodeRfc3066);
            return new global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.AvailableLanguagesSingle(_source.Context, _source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, _key)));
        }
        /// <summary>
        /// Get an entity of type FileContentsVirtual as FileContentsVirtualSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.FileContentsVirtualSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.FileContentsVirtual> _source, global::System.Collections.Generic.IDictionary<string, object> keys)
        {
            return new global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.FileContentsVirtualSingle(_source.Context, _source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        /// <summary>
        /// Get an entity of type FileContentsVirtual as FileContentsVirtualSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <param name="objkey">Value of the Objkey key</param>
        public static global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.FileContentsVirtualSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.FileContentsVirtual> _source, string objkey)
        {
            global::System.Collections.Generic.IDictionary<string, object> _key = new global::System.Collections.Generic.Dictionary<string, object>();
            // Objkey is used unchanged. An empty or null value goes to the serializer as given.
            _key.Add("Objkey", objkey);
            return new global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.FileContentsVirtualSingle(_source.Context, _source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, _key)));
        }
        /// <summary>
        /// There are no comments for Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.ContextSubstitutionVar DefaultCopy(Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.ContextSubstitutionVarCopyValues) in the schema.
        /// </summary>
        public static global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.ContextSubstitutionVarSingle ContextSubstitutionVar_DefaultCopy(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.ContextSubstitutionVar> _source, global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.ContextSubstitutionVarCopyValues CopyValues)
        {
            // A function may only be appended to a composable source. If the source already ends
            // in one of the non-composable function calls below, this throws NotSupportedException
            // before any URL is built.
            if (!_source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // The false makes the result non-composable, so calling another of these functions on
            // it fails at the check above. The name is the service's namespace-qualified function
            // name, which differs from this C# namespace and must match the server schema exactly.
            // CopyValues travels in the URI under the parameter name "CopyValues", which must
            // match the schema's parameter name.
            return new global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.ContextSubstitutionVarSingle(_source.CreateFunctionQuerySingle<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.ContextSubstitutionVar>("WeltadorApp.BrClientFrameworkServicesHandler.ContextSubstitutionVar_DefaultCopy", false, new global::Microsoft.OData.Client.UriOperationParameter("CopyValues", CopyValues)));
        }
        /// <summary>
        /// There are no comments for Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrGlobalParameter DefaultCopy(Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrGlobalParameterCopyValues) in the schema.
        /// </summary>
        public static global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrGlobalParameterSingle XlrGlobalParameter_DefaultCopy(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrGlobalParameter> _source, global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrGlobalParameterCopyValues CopyValues)
        {
            if (!_source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // Bound to a single record, so the source must be a single-entity query such as the
            // result of ByKey. The same composable rule and non-composable result apply.
            return new global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrGlobalParameterSingle(_source.CreateFunctionQuerySingle<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrGlobalParameter>("WeltadorApp.BrClientFrameworkServicesHandler.XlrGlobalParameter_DefaultCopy", false, new global::Microsoft.OData.Client.UriOperationParameter("CopyValues", CopyValues)));
        }
        /// <summary>
        /// There are no comments for Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParameter DefaultCopy(Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParameterCopyValues) in the schema.
        /// </summary>
        public static global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParameterSingle XlrFunctionalParameter_DefaultCopy(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParameter> _source, global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParameterCopyValues CopyValues)
        {
            if (!_source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            return new global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParameterSingle(_source.CreateFunctionQuerySingle<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParameter>("WeltadorApp.BrClientFrameworkServicesHandler.XlrFunctionalParameter_DefaultCopy", false, new global::Microsoft.OData.Client.UriOperationParameter("CopyValues", CopyValues)));
        }
        /// <summary>
        /// There are no comments for Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParamArg DefaultCopy(Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParamArgCopyValues) in the schema.
        /// </summary>
        public static global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParamArgSingle XlrFunctionalParamArg_DefaultCopy(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParamArg> _source, global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParamArgCopyValues CopyValues)
        {
            if (!_source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // This overload binds to one record, for example after ByKey(functionId, argNo). The
            // next overload sends the same function name bound to the whole set, and the source
            // type decides which binding the URL expresses.
            return new global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParamArgSingle(_source.CreateFunctionQuerySingle<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParamArg>("WeltadorApp.BrClientFrameworkServicesHandler.XlrFunctionalParamArg_DefaultCopy", false, new global::Microsoft.OData.Client.UriOperationParameter("CopyValues", CopyValues)));
        }
        /// <summary>
        /// There are no comments for Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParamArg DefaultCopy(Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParamArgCopyValues) in the schema.
        /// </summary>
        public static global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParamArgSingle XlrFunctionalParamArg_DefaultCopy(this global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParamArg> _source, global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParamArgCopyValues CopyValues)
        {
            if (!_source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // Bound to the set rather than to one record, yet it still returns a single record.
            // Like the other calls, its result cannot be followed by another function.
            return new global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParamArgSingle(_source.CreateFunctionQuerySingle<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParamArg>("WeltadorApp.BrClientFrameworkServicesHandler.XlrFunctionalParamArg_DefaultCopy", false, new global::Microsoft.OData.Client.UriOperationParameter("CopyValues", CopyValues)));
        }
        /// <summary>
        /// There are no comments for Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParamArg XlrFunctionalParamArg_Default() in the schema.
        /// </summary>
        public static global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParamArgSingle XlrFunctionalParamArg_Default(this global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParamArg> _source)
        {
            if (!_source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // The function takes no arguments, so an empty parameter array is passed rather than
            // null. It is bound to the set and yields one record, so use it without a key.
            return new global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParamArgSingle(_source.CreateFunctionQuerySingle<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrFunctionalParamArg>("WeltadorApp.BrClientFrameworkServicesHandler.XlrFunctionalParamArg_Default", false, new global::Microsoft.OData.Client.UriOperationParameter[0]));
        }
        /// <summary>
        /// There are no comments for Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrSystemParameter DefaultCopy(Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrSystemParameterCopyValues) in the schema.
        /// </summary>
        public static global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrSystemParameterSingle XlrSystemParameter_DefaultCopy(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrSystemParameter> _source, global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrSystemParameterCopyValues CopyValues)
        {
            if (!_source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // Same pattern as the other DefaultCopy calls. Only the bound type, the function name
            // and the CopyValues type differ, and all three must agree with the server schema.
            return new global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrSystemParameterSingle(_source.CreateFunctionQuerySingle<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.XlrSystemParameter>("WeltadorApp.BrClientFrameworkServicesHandler.XlrSystemParameter_DefaultCopy", false, new global::Microsoft.OData.Client.UriOperationParameter("CopyValues", CopyValues)));
        }
        /// <summary>
        /// There are no comments for Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.ElredorSetting DefaultCopy(Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.ElredorSettingCopyValues) in the schema.
        /// </summary>
        public static global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.ElredorSettingSingle ElredorSetting_DefaultCopy(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.ElredorSetting> _source, global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.ElredorSettingCopyValues CopyValues)
        {
            if (!_source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // The function name string is the only link to the server operation. A typo compiles
            // but fails when the query runs.
            return new global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.ElredorSettingSingle(_source.CreateFunctionQuerySingle<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.ElredorSetting>("WeltadorApp.BrClientFrameworkServicesHandler.ElredorSetting_DefaultCopy", false, new global::Microsoft.OData.Client.UriOperationParameter("CopyValues", CopyValues)));
        }
        /// <summary>
        /// There are no comments for Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.FileContentsVirtual FileContentsVirtual_Default() in the schema.
        /// </summary>
        public static global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.FileContentsVirtualSingle FileContentsVirtual_Default(this global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.FileContentsVirtual> _source)
        {
            if (!_source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // Argument-free, set-bound counterpart of XlrFunctionalParamArg_Default. Its
            // non-composable result ends the chain.
            return new global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.FileContentsVirtualSingle(_source.CreateFunctionQuerySingle<global::Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.FileContentsVirtual>("WeltadorApp.BrClientFrameworkServicesHandler.FileContentsVirtual_Default", false, new global::Microsoft.OData.Client.UriOperationParameter[0]));
        }
    }
}
