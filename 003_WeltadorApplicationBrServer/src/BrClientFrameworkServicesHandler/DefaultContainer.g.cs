namespace Weltador.Application.Br.Server.BrClientFrameworkServicesHandler
{
    /// <summary>
    /// There are no comments for DefaultContainer in the schema.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
    public class DefaultContainer : Microsoft.OData.Client.DataServiceContext
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<AvailableLanguages> _Reference_AvailableLanguages;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<FileContentsVirtual> _Reference_FileContentsVirtual;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<XlrFunctionalParamArg> _Reference_XlrFunctionalParamArg;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<ContextSubstitutionVar> _ContextSubstitutionVarSet;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<FileContentsVirtual> _FileContentsVirtualSet;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<XlrGlobalParameter> _XlrGlobalParameterSet;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<XlrFunctionalParameter> _XlrFunctionalParameterSet;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<XlrFunctionalParamArg> _XlrFunctionalParamArgSet;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<XlrSystemParameter> _XlrSystemParameterSet;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<ElredorSetting> _ElredorSettingSet;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<AvailableLanguages> _AvailableLanguageSet;
        /// <summary>
        /// Initialize a new DefaultContainer object.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public DefaultContainer(System.Uri serviceRoot) : 
                base(serviceRoot, Microsoft.OData.Client.ODataProtocolVersion.V4)
        {
            this.ResolveName = new System.Func<System.Type, string>(this.ResolveNameFromType);
            this.ResolveType = new System.Func<string, System.Type>(this.ResolveTypeFromName);
            this.Format.LoadServiceModel = GeneratedEdmModel.GetInstance;
            this.Format.UseJson();
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private abstract class GeneratedEdmModel
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private const string Edmx = "<edmx:Edmx xmlns:edmx=\"http://docs.oasis-open.org/odata/ns/edmx\" Version=\"4.0\">\r\n" +
                "  <edmx:DataServices>\r\n" +
                "    <Schema xmlns=\"http://docs.oasis-open.org/odata/ns/edm\" Namespace=\"WeltadorApp.BrClientFrameworkSe" +
                "rvicesHandler\">\r\n" +
                "      <EnumType Name=\"XlrSysParamValueType\" IsFlags=\"false\" UnderlyingType=\"Edm.Int32\">\r\n" +
                "        <Member Name=\"FixedValue\" Value=\"0\" />\r\n" +
                "        <Member Name=\"CustomValue\" Value=\"1\" />\r\n" +
                "      </EnumType>\r\n" +
                "      <EnumType Name=\"XlrFunctionType\" IsFlags=\"false\" UnderlyingType=\"Edm.Int32\">\r\n" +
                "        <Member Name=\"SimpleFunction\" Value=\"0\" />\r\n" +
                "        <Member Name=\"AdvancedFunction\" Value=\"1\" />\r\n" +
                "      </EnumType>\r\n" +
                "      <EnumType Name=\"XlrSysParamDataType\" IsFlags=\"false\" UnderlyingType=\"Edm.Int32\">\r\n" +
                "        <Member Name=\"String\" Value=\"0\" />\r\n" +
                "        <Member Name=\"Number\" Value=\"1\" />\r\n" +
                "        <Member Name=\"Date\" Value=\"2\" />\r\n" +
                "        <Member Name=\"Boolean\" Value=\"3\" />\r\n" +
                "      </EnumType>\r\n" +
                "      <EnumType Name=\"ElredorDataType\" IsFlags=\"false\" UnderlyingType=\"Edm.Int32\">\r\n" +
                "        <Member Name=\"String\" Value=\"0\" />\r\n" +
                "        <Member Name=\"Number\" Value=\"1\" />\r\n" +
                "        <Member Name=\"Date\" Value=\"2\" />\r\n" +
                "      </EnumType>\r\n" +
                "      <EnumType Name=\"ElredorBoolean\" IsFlags=\"false\" UnderlyingType=\"Edm.Int32\">\r\n" +
                "        <Member Name=\"False\" Value=\"0\" />\r\n" +
                "        <Member Name=\"True\" Value=\"1\" />\r\n" +
                "      </EnumType>\r\n" +
                "      <EnumType Name=\"ImplementationType\" IsFlags=\"false\" UnderlyingType=\"Edm.Int32\">\r\n" +
                "        <Member Name=\"Client\" Value=\"0\" />\r\n" +
                "        <Member Name=\"Server\" Value=\"1\" />\r\n" +
                "      </EnumType>\r\n" +
                "      <EntityType Name=\"ContextSubstitutionVar\">\r\n" +
                "        <Key>\r\n" +
                "          <PropertyRef Name=\"Name\" />\r\n" +
                "        </Key>\r\n" +
                "        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n" +
                "        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n" +
                "        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n" +
                "        <Property Name=\"Name\" Type=\"Edm.String\" MaxLength=\"30\" />\r\n" +
                "        <Property Name=\"ServerMethod\" Type=\"Edm.String\" MaxLength=\"500\" />\r\n" +
                "        <Property Name=\"ImplementationType\" Type=\"WeltadorApp.BrClientFrameworkServicesHandler.Imple" +
                "mentationType\" />\r\n" +
                "        <Property Name=\"Transient\" Type=\"Edm.Boolean\" />\r\n" +
                "        <Property Name=\"Module\" Type=\"Edm.String\" MaxLength=\"6\" />\r\n" +
                "        <Property Name=\"ElredorDataType\" Type=\"WeltadorApp.BrClientFrameworkServicesHandler.ElredorDataType\" " +
                "/>\r\n" +
                "      </EntityType>\r\n" +
                "      <EntityType Name=\"XlrGlobalParameter\">\r\n" +
                "        <Key>\r\n" +
                "          <PropertyRef Name=\"ParameterName\" />\r\n" +
                "        </Key>\r\n" +
                "        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n" +
                "        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n" +
                "        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n" +
                "        <Property Name=\"ParameterName\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n" +
                "        <Property Name=\"Description\" Type=\"Edm.String\" MaxLength=\"500\" />\r\n" +
                "        <Property Name=\"DataType\" Type=\"WeltadorApp.BrClientFrameworkServicesHandler.XlrSysParamData" +
                "Type\" />\r\n" +
                "        <Property Name=\"ParameterValue\" Type=\"Edm.String\" MaxLength=\"1000\" />\r\n" +
                "      </EntityType>\r\n" +
                "      <EntityType Name=\"XlrFunctionalParameter\">\r\n" +
                "        <Key>\r\n" +
                "          <PropertyRef Name=\"FunctionId\" />\r\n" +
                "        </Key>\r\n" +
                "        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n" +
                "        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n" +
                "        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n" +
                "        <Property Name=\"FunctionId\" Type=\"Edm.String\" MaxLength=\"40\" />\r\n" +
                "        <Property Name=\"DataType\" Type=\"WeltadorApp.BrClientFrameworkServicesHandler.ElredorDataType\" " +
                "/>\r\n" +
                "        <Property Name=\"FunctionType\" Type=\"WeltadorApp.BrClientFrameworkServicesHandler.XlrFunctio" +
                "nType\" />\r\n" +
                "        <Property Name=\"Description\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n" +
                "        <Property Name=\"HelpText\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n" +
                "        <Property Name=\"ApiToCall\" Type=\"Edm.String\" MaxLength=\"200\" />\r\n" +
                "        <Property Name=\"Module\" Type=\"Edm.String\" MaxLength=\"50\" />\r\n" +
                "        <Property Name=\"Syntax\" Type=\"Edm.String\" MaxLength=\"400\" />\r\n" +
                "        <NavigationProperty Name=\"Args\" Type=\"Collection(WeltadorApp.BrClientFrameworkServicesHandl" +
                "er.XlrFunctionalParamArg)\">\r\n" +
                "          <ReferentialConstraint Property=\"FunctionId\" ReferencedProperty=\"FunctionId\" />\r\n" +
                "        </NavigationProperty>\r\n" +
                "      </EntityType>\r\n" +
                "      <EntityType Name=\"XlrFunctionalParamArg\">\r\n" +
                "        <Key>\r\n" +
                "          <PropertyRef Name=\"FunctionId\" />\r\n" +
                "          <PropertyRef Name=\"ArgNo\" />\r\n" +
                "        </Key>\r\n" +
                "        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n" +
                "        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n" +
                "        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n" +
                "        <Property Name=\"FunctionId\" Type=\"Edm.String\" MaxLength=\"50\" />\r\n" +
                "        <Property Name=\"ArgNo\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />\r\n" +
                "        <Property Name=\"DataType\" Type=\"WeltadorApp.BrClientFrameworkServicesHandler.ElredorDataType\" " +
                "/>\r\n" +
                "        <Property Name=\"ArgName\" Type=\"Edm.String\" MaxLength=\"30\" />\r\n" +
                "        <Property Name=\"HelpText\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n" +
                "        <Property Name=\"Mandatory\" Type=\"Edm.Boolean\" />\r\n" +
                "        <Property Name=\"DefaultValue\" Type=\"Edm.String\" MaxLength=\"200\" />\r\n" +
                "      </EntityType>\r\n" +
                "      <EntityType Name=\"XlrSystemParameter\">\r\n" +
                "        <Key>\r\n" +
                "          <PropertyRef Name=\"ParameterName\" />\r\n" +
                "        </Key>\r\n" +
                "        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n" +
                "        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n" +
                "        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n" +
                "        <Property Name=\"ParameterName\" Type=\"Edm.String\" MaxLength=\"200\" />\r\n" +
                "        <Property Name=\"ParameterValue\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n" +
                "        <Property Name=\"DataType\" Type=\"WeltadorApp.BrClientFrameworkServicesHandler.XlrSysParamData" +
                "Type\" />\r\n" +
                "        <Property Name=\"Description\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n" +
                "        <Property Name=\"CreatedBy\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n" +
                "        <Property Name=\"CreatedDate\" Type=\"Edm.DateTimeOffset\" Precision=\"0\" />\r\n" +
                "        <Property Name=\"Category\" Type=\"Edm.String\" MaxLength=\"20\" />\r\n" +
                "        <Property Name=\"ShortDescription\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n" +
                "        <Property Name=\"ValueType\" Type=\"WeltadorApp.BrClientFrameworkServicesHandler.XlrSysParamVal" +
                "ueType\" />\r\n" +
                "        <Property Name=\"PossibleValues\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n" +
                "      </EntityType>\r\n" +
                "      <EntityType Name=\"ElredorSetting\">\r\n" +
                "        <Key>\r\n" +
                "          <PropertyRef Name=\"Parameter\" />\r\n" +
                "        </Key>\r\n" +
                "        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n" +
                "        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n" +
                "        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n" +
                "        <Property Name=\"Parameter\" Type=\"Edm.String\" MaxLength=\"20\" />\r\n" +
                "        <Property Name=\"ParameterDesc\" Type=\"Edm.String\" MaxLength=\"200\" />\r\n" +
                "        <Property Name=\"Dynamic\" Type=\"Edm.String\" MaxLength=\"200\" />\r\n" +
                "        <Property Name=\"Value\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n" +
                "        <Property Name=\"Domain\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n" +
                "        <Property Name=\"DomainDesc\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n" +
                "        <Property Name=\"ClientReadOnly\" Type=\"Edm.Boolean\" />\r\n" +
                "        <Property Name=\"ValueType\" Type=\"Edm.String\" MaxLength=\"20\" />\r\n" +
                "        <Property Name=\"Category\" Type=\"Edm.String\" MaxLength=\"50\" />\r\n" +
                "        <Property Name=\"Module\" Type=\"Edm.String\" MaxLength=\"6\" />\r\n" +
                "      </EntityType>\r\n" +
                "      <EntityType Name=\"AvailableLanguages\">\r\n" +
                "        <Key>\r\n" +
                "          <PropertyRef Name=\"LangCodeRfc3066\" />\r\n" +
                "        </Key>\r\n" +
                "        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n" +
                "        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n" +
                "        <Property Name=\"LangCode\" Type=\"Edm.String\" />\r\n" +
                "        <Property Name=\"LangCodeRfc3066\" Type=\"Edm.String\" />\r\n" +
                "        <Property Name=\"Description\" Type=\"Edm.String\" />\r\n" +
                "      </EntityType>\r\n" +
                "      <EntityType Name=\"FileContentsVirtual\">\r\n" +
                "        <Key>\r\n" +
                "          <PropertyRef Name=\"Objkey\" />\r\n" +
                "        </Key>\r\n" +
                "        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n" +
                "        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n" +
                "        <Property Name=\"Objkey\" Type=\"Edm.String\" MaxLength=\"50\" />\r\n" +
                "        <Property Name=\"ParentObjkey\" Type=\"Edm.String\" MaxLength=\"50\" />\r\n" +
                "        <Property Name=\"Objmodified\" Type=\"Edm.Date\" />\r\n" +
                "        <Property Name=\"ObjCreatedBy\" Type=\"Edm.String\" MaxLength=\"50\" />\r\n" +
                "        <Property Name=\"FileData\" Type=\"Edm.Stream\" />\r\n" +
                "      </EntityType>\r\n" +
                "      <ComplexType Name=\"ContextSubstitutionVarCopyValues\">\r\n" +
                "        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientFrameworkServicesHandler.Context" +
                "SubstitutionVar\" />\r\n" +
                "      </ComplexType>\r\n" +
                "      <ComplexType Name=\"XlrGlobalParameterCopyValues\">\r\n" +
                "        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientFrameworkServicesHandler.XlrGlob" +
                "alParameter\" />\r\n" +
                "      </ComplexType>\r\n" +
                "      <ComplexType Name=\"XlrFunctionalParameterCopyValues\">\r\n" +
                "        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientFrameworkServicesHandler.XlrFunct" +
                "ionalParameter\" />\r\n" +
                "      </ComplexType>\r\n" +
                "      <ComplexType Name=\"XlrFunctionalParamArgCopyValues\">\r\n" +
                "        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientFrameworkServicesHandler.XlrFunct" +
                "ionalParamArg\" />\r\n" +
                "      </ComplexType>\r\n" +
                "      <ComplexType Name=\"XlrSystemParameterCopyValues\">\r\n" +
                "        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientFrameworkServicesHandler.XlrSyst" +
                "emParameter\" />\r\n" +
                "      </ComplexType>\r\n" +
                "      <ComplexType Name=\"ElredorSettingCopyValues\">\r\n" +
                "        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientFrameworkServicesHandler.ElredorSetti" +
                "ng\" />\r\n" +
                "      </ComplexType>\r\n" +
                "      <ComplexType Name=\"StreamInfoRec\">\r\n" +
                "        <Property Name=\"FileName\" Type=\"Edm.String\" />\r\n" +
                "        <Property Name=\"MimeType\" Type=\"Edm.String\" />\r\n" +
                "      </ComplexType>\r\n" +
                "      <ComplexType Name=\"EntityDec\">\r\n" +
                "        <Property Name=\"ETag\" Type=\"Edm.String\" />\r\n" +
                "        <Property Name=\"Info\" Type=\"Edm.String\" />\r\n" +
                "        <Property Name=\"Attr\" Type=\"Edm.String\" />\r\n" +
                "      </ComplexType>\r\n" +
                "      <ComplexType Name=\"ConfigEntityDec\">\r\n" +
                "        <Property Name=\"ETag\" Type=\"Edm.String\" />\r\n" +
                "        <Property Name=\"Info\" Type=\"Edm.String\" />\r\n" +
                "        <Property Name=\"Attr\" Type=\"Edm.String\" />\r\n" +
                "      </ComplexType>\r\n" +
                "      <Action Name=\"CreateNewFileContentsVirtual\" IsBound=\"false\">\r\n" +
                "        <ReturnType Type=\"Edm.String\" />\r\n" +
                "      </Action>\r\n" +
                "      <Function Name=\"GetContextSubstitutionVarValue\">\r\n" +
                "        <Parameter Name=\"Name\" Type=\"Edm.String\" />\r\n" +
                "        <ReturnType Type=\"Edm.String\" />\r\n" +
                "      </Function>\r\n" +
                "      <Function Name=\"ContextSubstitutionVar_DefaultCopy\" IsBound=\"true\">\r\n" +
                "        <Parameter Name=\"ContextSubstitutionVar\" Type=\"WeltadorApp.BrClientFrameworkServicesHandle" +
                "r.ContextSubstitutionVar\" Nullable=\"false\" />\r\n" +
                "        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientFrameworkServicesHandler.ContextSubs" +
                "titutionVarCopyValues\" />\r\n" +
                "        <ReturnType Type=\"WeltadorApp.BrClientFrameworkServicesHandler.ContextSubstitutionVar\" />\r\n" +
                "      </Function>\r\n" +
                "      <Function Name=\"XlrGlobalParameter_DefaultCopy\" IsBound=\"true\">\r\n" +
                "        <Parameter Name=\"XlrGlobalParameter\" Type=\"WeltadorApp.BrClientFrameworkServicesHandler.Xlr" +
                "GlobalParameter\" Nullable=\"false\" />\r\n" +
                "        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientFrameworkServicesHandler.XlrGlobalPa" +
                "rameterCopyValues\" />\r\n" +
                "        <ReturnType Type=\"WeltadorApp.BrClientFrameworkServicesHandler.XlrGlobalParameter\" />\r\n" +
                "      </Function>\r\n" +
                "      <Function Name=\"XlrFunctionalParameter_DefaultCopy\" IsBound=\"true\">\r\n" +
                "        <Parameter Name=\"XlrFunctionalParameter\" Type=\"WeltadorApp.BrClientFrameworkServicesHandler" +
                ".XlrFunctionalParameter\" Nullable=\"false\" />\r\n" +
                "        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientFrameworkServicesHandler.XlrFunctio" +
                "nalParameterCopyValues\" />\r\n" +
                "        <ReturnType Type=\"WeltadorApp.BrClientFrameworkServicesHandler.XlrFunctionalParameter\" />\r\n" +
                "      </Function>\r\n" +
                "      <Function Name=\"XlrFunctionalParamArg_DefaultCopy\" IsBound=\"true\">\r\n" +
                "        <Parameter Name=\"XlrFunctionalParamArg\" Type=\"WeltadorApp.BrClientFrameworkServicesHandler" +
                ".XlrFunctionalParamArg\" Nullable=\"false\" />\r\n" +
                "        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientFrameworkServicesHandler.XlrFunctio" +
                "nalParamArgCopyValues\" />\r\n" +
                "        <ReturnType Type=\"WeltadorApp.BrClientFrameworkServicesHandler.XlrFunctionalParamArg\" />\r\n" +
                "      </Function>\r\n" +
                "      <Function Name=\"XlrFunctionalParamArg_DefaultCopy\" IsBound=\"true\">\r\n" +
                "        <Parameter Name=\"XlrFunctionalParamArg\" Type=\"Collection(WeltadorApp.BrClientFrameworkSer" +
                "vicesHandler.XlrFunctionalParamArg)\" Nullable=\"false\" />\r\n" +
                "        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientFrameworkServicesHandler.XlrFunctio" +
                "nalParamArgCopyValues\" />\r\n" +
                "        <ReturnType Type=\"WeltadorApp.BrClientFrameworkServicesHandler.XlrFunctionalParamArg\" />\r\n" +
                "      </Function>\r\n" +
                "      <Function Name=\"XlrFunctionalParamArg_Default\" IsBound=\"true\">\r\n" +
                "        <Parameter Name=\"XlrFunctionalParamArg\" Type=\"Collection(WeltadorApp.BrClientFrameworkSer" +
                "vicesHandler.XlrFunctionalParamArg)\" Nullable=\"false\" />\r\n" +
                "        <ReturnType Type=\"WeltadorApp.BrClientFrameworkServicesHandler.XlrFunctionalParamArg\" />\r\n" +
                "      </Function>\r\n" +
                "      <Function Name=\"XlrSystemParameter_DefaultCopy\" IsBound=\"true\">\r\n" +
                "        <Parameter Name=\"XlrSystemParameter\" Type=\"WeltadorApp.BrClientFrameworkServicesHandler.Xl" +
                "rSystemParameter\" Nullable=\"false\" />\r\n" +
                "        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientFrameworkServicesHandler.XlrSystemPar" +
                "ameterCopyValues\" />\r\n" +
                "        <ReturnType Type=\"WeltadorApp.BrClientFrameworkServicesHandler.XlrSystemParameter\" />\r\n" +
                "      </Function>\r\n" +
                "      <Function Name=\"ElredorSetting_DefaultCopy\" IsBound=\"true\">\r\n" +
                "        <Parameter Name=\"ElredorSetting\" Type=\"WeltadorApp.BrClientFrameworkServicesHandler.ElredorSetting\"" +
                " Nullable=\"false\" />\r\n" +
                "        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientFrameworkServicesHandler.ElredorSetting" +
                "CopyValues\" />\r\n" +
                "        <ReturnType Type=\"WeltadorApp.BrClientFrameworkServicesHandler.ElredorSetting\" />\r\n" +
                "      </Function>\r\n" +
                "      <Function Name=\"FileContentsVirtual_Default\" IsBound=\"true\">\r\n" +
                "        <Parameter Name=\"FileContentsVirtual\" Type=\"Collection(WeltadorApp.BrClientFrameworkServi" +
                "cesHandler.FileContentsVirtual)\" Nullable=\"false\" />\r\n" +
                "        <ReturnType Type=\"WeltadorApp.BrClientFrameworkServicesHandler.FileContentsVirtual\" />\r\n" +
                "      </Function>\r\n" +
                "      <EntityContainer Name=\"DefaultContainer\">\r\n" +
                "        <EntitySet Name=\"Reference_AvailableLanguages\" EntityType=\"WeltadorApp.BrClientFramework" +
                "ServicesHandler.AvailableLanguages\" />\r\n" +
                "        <EntitySet Name=\"Reference_FileContentsVirtual\" EntityType=\"WeltadorApp.BrClientFramewor" +
                "kServicesHandler.FileContentsVirtual\" />\r\n" +
                "        <EntitySet Name=\"Reference_XlrFunctionalParamArg\" EntityType=\"WeltadorApp.BrClientFramew" +
                "orkServicesHandler.XlrFunctionalParamArg\" />\r\n" +
                "        <EntitySet Name=\"ContextSubstitutionVarSet\" EntityType=\"WeltadorApp.BrClientFrameworkSer" +
                "vicesHandler.ContextSubstitutionVar\" />\r\n" +
                "        <EntitySet Name=\"FileContentsVirtualSet\" EntityType=\"WeltadorApp.BrClientFrameworkServic" +
                "esHandler.FileContentsVirtual\" />\r\n" +
                "        <EntitySet Name=\"XlrGlobalParameterSet\" EntityType=\"WeltadorApp.BrClientFrameworkService" +
                "sHandler.XlrGlobalParameter\" />\r\n" +
                "        <EntitySet Name=\"XlrFunctionalParameterSet\" EntityType=\"WeltadorApp.BrClientFrameworkSer" +
                "vicesHandler.XlrFunctionalParameter\">\r\n" +
                "          <NavigationPropertyBinding Path=\"Args\" Target=\"Reference_XlrFunctionalParamArg\" />\r\n" +
                "        </EntitySet>\r\n" +
                "        <EntitySet Name=\"XlrFunctionalParamArgSet\" EntityType=\"WeltadorApp.BrClientFrameworkServi" +
                "cesHandler.XlrFunctionalParamArg\" />\r\n" +
                "        <EntitySet Name=\"XlrSystemParameterSet\" EntityType=\"WeltadorApp.BrClientFrameworkService" +
                "sHandler.XlrSystemParameter\" />\r\n" +
                "        <EntitySet Name=\"ElredorSettingSet\" EntityType=\"WeltadorApp.BrClientFrameworkServicesHandler" +
                ".ElredorSetting\" />\r\n" +
                "        <EntitySet Name=\"AvailableLanguageSet\" EntityType=\"WeltadorApp.BrClientFrameworkServicesH" +
                "andler.AvailableLanguages\" />\r\n" +
                "        <ActionImport Name=\"CreateNewFileContentsVirtual\" Action=\"WeltadorApp.BrClientFrameworkSe" +
                "rvicesHandler.CreateNewFileContentsVirtual\" />\r\n" +
                "        <FunctionImport Name=\"GetContextSubstitutionVarValue\" Function=\"WeltadorApp.BrClientFramew" +
                "orkServicesHandler.GetContextSubstitutionVarValue\" IncludeInServiceDocument=\"true\" />\r\n" +
                "      </EntityContainer>\r\n" +
                "    </Schema>\r\n" +
                "  </edmx:DataServices>\r\n" +
                "</edmx:Edmx>";
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private static Microsoft.OData.Edm.IEdmModel ParsedModel = LoadModelFromString();
            protected GeneratedEdmModel()
            {
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            public static Microsoft.OData.Edm.IEdmModel GetInstance()
            {
                return ParsedModel;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private static Microsoft.OData.Edm.IEdmModel LoadModelFromString()
            {
                System.Xml.XmlReader reader = CreateXmlReader(Edmx);
                try
                {
                    System.Collections.Generic.IEnumerable<Microsoft.OData.Edm.Validation.EdmError> errors;
                    Microsoft.OData.Edm.IEdmModel edmModel;
                    if ((Microsoft.OData.Edm.Csdl.CsdlReader.TryParse(reader, false, out edmModel, out errors) == false))
                    {
                        System.Text.StringBuilder errorMessages = new System.Text.StringBuilder();
                        foreach (Microsoft.OData.Edm.Validation.EdmError e in errors)
                        {
                            errorMessages.Append(e.ErrorMessage + "; ");
                        }
                        throw new System.InvalidOperationException(errorMessages.ToString());
                    }
                    return edmModel;
                }
                finally
                {
                    reader.Close();
                }
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private static System.Xml.XmlReader CreateXmlReader(string edmxToParse)
            {
                return System.Xml.XmlReader.Create(new System.IO.StringReader(edmxToParse));
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected System.Type ResolveTypeFromName(string typeName)
        {
            System.Type resolvedType = this.DefaultResolveType(typeName, "WeltadorApp.BrClientFrameworkServicesHandler", "Weltador.Application.Br.Server.BrClientFrameworkServicesHandler");
            if ((resolvedType != null))
            {
                return resolvedType;
            }
            return null;
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected string ResolveNameFromType(System.Type clientType)
        {
            if (clientType.Namespace.Equals("Weltador.Application.Br.Server.BrClientFrameworkServicesHandler", System.StringComparison.Ordinal))
            {
                return "WeltadorApp.BrClientFrameworkServicesHandler." + clientType.Name;
            }
            return clientType.FullName;
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<AvailableLanguages> Reference_AvailableLanguages
        {
            get
            {
                if ((this._Reference_AvailableLanguages == null))
                {
                    this._Reference_AvailableLanguages = base.CreateQuery<AvailableLanguages>("Reference_AvailableLanguages");
                }
                return this._Reference_AvailableLanguages;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<FileContentsVirtual> Reference_FileContentsVirtual
        {
            get
            {
                if ((this._Reference_FileContentsVirtual == null))
                {
                    this._Reference_FileContentsVirtual = base.CreateQuery<FileContentsVirtual>("Reference_FileContentsVirtual");
                }
                return this._Reference_FileContentsVirtual;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<XlrFunctionalParamArg> Reference_XlrFunctionalParamArg
        {
            get
            {
                if ((this._Reference_XlrFunctionalParamArg == null))
                {
                    this._Reference_XlrFunctionalParamArg = base.CreateQuery<XlrFunctionalParamArg>("Reference_XlrFunctionalParamArg");
                }
                return this._Reference_XlrFunctionalParamArg;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<ContextSubstitutionVar> ContextSubstitutionVarSet
        {
            get
            {
                if ((this._ContextSubstitutionVarSet == null))
                {
                    this._ContextSubstitutionVarSet = base.CreateQuery<ContextSubstitutionVar>("ContextSubstitutionVarSet");
                }
                return this._ContextSubstitutionVarSet;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<FileContentsVirtual> FileContentsVirtualSet
        {
            get
            {
                if ((this._FileContentsVirtualSet == null))
                {
                    this._FileContentsVirtualSet = base.CreateQuery<FileContentsVirtual>("FileContentsVirtualSet");
                }
                return this._FileContentsVirtualSet;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<XlrGlobalParameter> XlrGlobalParameterSet
        {
            get
            {
                if ((this._XlrGlobalParameterSet == null))
                {
                    this._XlrGlobalParameterSet = base.CreateQuery<XlrGlobalParameter>("XlrGlobalParameterSet");
                }
                return this._XlrGlobalParameterSet;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<XlrFunctionalParameter> XlrFunctionalParameterSet
        {
            get
            {
                if ((this._XlrFunctionalParameterSet == null))
                {
                    this._XlrFunctionalParameterSet = base.CreateQuery<XlrFunctionalParameter>("XlrFunctionalParameterSet");
                }
                return this._XlrFunctionalParameterSet;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<XlrFunctionalParamArg> XlrFunctionalParamArgSet
        {
            get
            {
                if ((this._XlrFunctionalParamArgSet == null))
                {
                    this._XlrFunctionalParamArgSet = base.CreateQuery<XlrFunctionalParamArg>("XlrFunctionalParamArgSet");
                }
                return this._XlrFunctionalParamArgSet;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<XlrSystemParameter> XlrSystemParameterSet
        {
            get
            {
                if ((this._XlrSystemParameterSet == null))
                {
                    this._XlrSystemParameterSet = base.CreateQuery<XlrSystemParameter>("XlrSystemParameterSet");
                }
                return this._XlrSystemParameterSet;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<ElredorSetting> ElredorSettingSet
        {
            get
            {
                if ((this._ElredorSettingSet == null))
                {
                    this._ElredorSettingSet = base.CreateQuery<ElredorSetting>("ElredorSettingSet");
                }
                return this._ElredorSettingSet;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<AvailableLanguages> AvailableLanguageSet
        {
            get
            {
                if ((this._AvailableLanguageSet == null))
                {
                    this._AvailableLanguageSet = base.CreateQuery<AvailableLanguages>("AvailableLanguageSet");
                }
                return this._AvailableLanguageSet;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_AvailableLanguages(AvailableLanguages availableLanguages)
        {
            base.AddObject("Reference_AvailableLanguages", availableLanguages);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_FileContentsVirtual(FileContentsVirtual fileContentsVirtual)
        {
            base.AddObject("Reference_FileContentsVirtual", fileContentsVirtual);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrFunctionalParamArg(XlrFunctionalParamArg xlrFunctionalParamArg)
        {
            base.AddObject("Reference_XlrFunctionalParamArg", xlrFunctionalParamArg);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToContextSubstitutionVarSet(ContextSubstitutionVar contextSubstitutionVar)
        {
            base.AddObject("ContextSubstitutionVarSet", contextSubstitutionVar);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToFileContentsVirtualSet(FileContentsVirtual fileContentsVirtual)
        {
            base.AddObject("FileContentsVirtualSet", fileContentsVirtual);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrGlobalParameterSet(XlrGlobalParameter xlrGlobalParameter)
        {
            base.AddObject("XlrGlobalParameterSet", xlrGlobalParameter);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrFunctionalParameterSet(XlrFunctionalParameter xlrFunctionalParameter)
        {
            base.AddObject("XlrFunctionalParameterSet", xlrFunctionalParameter);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrFunctionalParamArgSet(XlrFunctionalParamArg xlrFunctionalParamArg)
        {
            base.AddObject("XlrFunctionalParamArgSet", xlrFunctionalParamArg);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrSystemParameterSet(XlrSystemParameter xlrSystemParameter)
        {
            base.AddObject("XlrSystemParameterSet", xlrSystemParameter);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToElredorSettingSet(ElredorSetting elredorSetting)
        {
            base.AddObject("ElredorSettingSet", elredorSetting);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToAvailableLanguageSet(AvailableLanguages availableLanguages)
        {
            base.AddObject("AvailableLanguageSet", availableLanguages);
        }
        public Microsoft.OData.Client.DataServiceQuerySingle<string> GetContextSubstitutionVarValue(string Name)
        {
            return CreateFunctionQuerySingle<string>("", "GetContextSubstitutionVarValue", false, new Microsoft.OData.Client.UriOperationParameter("Name", Name));
        }

        public Microsoft.OData.Client.DataServiceActionQuerySingle<string> CreateNewFileContentsVirtual()
        {
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<string>(this, this.BaseUri.OriginalString.Trim(new char[] {
                        '/'}) + "/CreateNewFileContentsVirtual");
        }
    }
}
#pragma warning restore 1591
