// Stand-in for the application server: what it knows of its OData projections (entity types with
// keys, stream properties and navigations; entity sets), taken from the projections' schemas.
using System.Collections.Generic;

namespace Weltador.Stubs.AppServer
{
    /// <summary>
    /// Gives a fixed table, keyed by handler name, of schema text for each handler's projections.
    /// Each value is a series of newline-separated records whose fields are split by '|'. A T
    /// record holds a type name, its comma-separated Name:letter key properties, a comma list of
    /// stream properties, and a comma list of navigations. Either list may be empty. Each
    /// navigation is written as Name&gt;TargetType*:, followed by From=To key pairs joined by ';'.
    /// An S record holds an entity set name and the type name it holds.
    /// </summary>
    internal static class ODataSchemas
    {
        internal static readonly Dictionary<string, string> Schemas = new Dictionary<string, string>
        {
            ["BrClientBrExecutionServerHandler"] = "T|XlrBaes|MachineName:S||\n" +
                "T|XlrBresServerLog|MachineName:S,RowNumber:D||\n" +
                "T|ExcelReportArchive|ReportId:S,ResultKey:D|ReportFile,PdfReportFile|\n" +
                "T|XlrReportRenderingInfo|ReportId:S,ResultKey:D||\n" +
                "T|XlrBresReportInfo|ReportId:S,ResultKey:D|TemplateFile,CompressedReportData|\n" +
                "T|XlrBresReportQueue|Objkey:S||ReportQueueMembers>XlrBresReportQueueMember*:Objkey=ParentObjkey\n" +
                "T|XlrBresReportQueueMember|Objkey:S||\n" +
                "S|Reference_XlrBresReportInfo|XlrBresReportInfo\n" +
                "S|Reference_XlrBresReportQueue|XlrBresReportQueue\n" +
                "S|Reference_XlrBresReportQueueMember|XlrBresReportQueueMember\n" +
                "S|XlrBaesSet|XlrBaes\n" +
                "S|XlrBresReportQueueSet|XlrBresReportQueue\n" +
                "S|XlrBresReportQueueMemberSet|XlrBresReportQueueMember\n" +
                "S|XlrBresReportInfoSet|XlrBresReportInfo\n" +
                "S|XlrBresServerLogSet|XlrBresServerLog\n" +
                "S|ExcelReportArchiveSet|ExcelReportArchive",
            ["BrClientFrameworkServicesHandler"] = "T|ContextSubstitutionVar|Name:S||\n" +
                "T|XlrGlobalParameter|ParameterName:S||\n" +
                "T|XlrFunctionalParameter|FunctionId:S||Args>XlrFunctionalParamArg*:FunctionId=FunctionId\n" +
                "T|XlrFunctionalParamArg|FunctionId:S,ArgNo:D||\n" +
                "T|XlrSystemParameter|ParameterName:S||\n" +
                "T|ElredorSetting|Parameter:S||\n" +
                "T|AvailableLanguages|LangCodeRfc3066:S||\n" +
                "T|FileContentsVirtual|Objkey:S|FileData|\n" +
                "S|Reference_AvailableLanguages|AvailableLanguages\n" +
                "S|Reference_FileContentsVirtual|FileContentsVirtual\n" +
                "S|Reference_XlrFunctionalParamArg|XlrFunctionalParamArg\n" +
                "S|ContextSubstitutionVarSet|ContextSubstitutionVar\n" +
                "S|FileContentsVirtualSet|FileContentsVirtual\n" +
                "S|XlrGlobalParameterSet|XlrGlobalParameter\n" +
                "S|XlrFunctionalParameterSet|XlrFunctionalParameter\n" +
                "S|XlrFunctionalParamArgSet|XlrFunctionalParamArg\n" +
                "S|XlrSystemParameterSet|XlrSystemParameter\n" +
                "S|ElredorSettingSet|ElredorSetting\n" +
                "S|AvailableLanguageSet|AvailableLanguages",
            ["BrClientReportArchiveHandler"] = "T|XlrBaClientArchive|InstanceId:D|ReportFile|Distribution>XlrBaClientArchiveDist*:InstanceId=InstanceId\n" +
                "T|XlrBaClientArchiveDist|InstanceId:D,Username:S||\n" +
                "T|UserGroup|UserGroupId:S||\n" +
                "T|User|Identity:S||\n" +
                "T|ReportAccess|Objkey:S||ReportAccessMembers>ReportAccessMember*:Objkey=ParentObjkey\n" +
                "T|ReportAccessMember|Objkey:S||\n" +
                "S|Reference_ReportAccess|ReportAccess\n" +
                "S|Reference_ReportAccessMember|ReportAccessMember\n" +
                "S|Reference_XlrBaClientArchiveDist|XlrBaClientArchiveDist\n" +
                "S|XlrBrClientArchiveSet|XlrBaClientArchive\n" +
                "S|XlrBrClientArchiveDistSet|XlrBaClientArchiveDist\n" +
                "S|UserSet|User\n" +
                "S|UserGroupSet|UserGroup\n" +
                "S|ReportAccessMemberSet|ReportAccessMember\n" +
                "S|ReportAccessSet|ReportAccess",
            ["BrClientReportDesignHandler"] = "T|XlrSourceNavigator|Id:D||\n" +
                "T|XlrFactMap|FactId:S||Items>XlrFactMapItem*:FactId=FactId,Dimensions>XlrFactMapDim*:FactId=FactId,MapSources>XlrFactMapSource*:FactId=FactId,ZoomInItems>XlrFactMapZoomInItem*:FactId=FactId,DrillDownItems>XlrFactMapDrillDownItem*:FactId=FactId,ZoomInUrls>XlrFactMapZoomInUrl*:FactId=FactId,DrillDownUrls>XlrFactMapDrillDownUrl*:FactId=FactId\n" +
                "T|XlrFactMapZoomInUrl|FactId:S,UrlNo:D||ZoomInUrlItems>XlrFactMapZoomInUrlItem*:UrlNo=UrlNo\n" +
                "T|XlrFactMapDrillDownUrl|FactId:S,UrlNo:D||DrillDownUrlItems>XlrFactMapDrillDownUrlItem*:FactId=FactId\n" +
                "T|XlrFactMapZoomInUrlItem|FactId:S,UrlNo:D,ItemNo:D||\n" +
                "T|XlrFactMapDrillDownUrlItem|FactId:S,UrlNo:D,ItemNo:D||\n" +
                "T|XlrFactMapItem|FactItemId:S||ParamFunctions>XlrFactMapDimItemFunctionalParam*:FactId=Id;FactItemId=ItemId\n" +
                "T|XlrFactMapDim|FactId:S,DimensionId:S||Items>XlrFactMapDimItem*:FactId=FactId,DetailDimItems>XlrFactMapDetailDimItem*:FactId=FactId;DimensionId=DimensionId,MapSources>XlrFactMapDimSource*:FactId=FactId;DimensionId=DimensionId\n" +
                "T|XlrFactMapDetailDimItem|FactId:S,DimensionId:S,DimensionItemId:S||\n" +
                "T|XlrFactMapSource|FactId:S,SourceType:O||HintItems>XlrFactMapSourceHintItem*:FactId=FactId;SourceType=SourceType,Indexes>XlrFactMapSourceIndex*:FactId=FactId;SourceType=SourceType\n" +
                "T|XlrFactMapSourceHintItem|FactId:S,SourceType:O,FactItemId:S||\n" +
                "T|XlrFactMapSourceIndex|FactId:S,SourceType:O,IndexName:S||Items>XlrFactMapSourceIxItem*:FactId=FactId;SourceType=SourceType;IndexName=IndexName\n" +
                "T|XlrFactMapSourceIxItem|FactId:S,SourceType:O,IndexName:S,FactItemId:S||\n" +
                "T|XlrFactMapDimSourceHintItem|DimensionId:S,SourceType:O,DimensionItemId:S||\n" +
                "T|XlrFactMapDimSourceIndex|DimensionId:S,SourceType:O,IndexName:S||Items>XlrFactMapDimSourceIxItem*:DimensionId=DimensionId;SourceType=SourceType;IndexName=IndexName\n" +
                "T|XlrFactMapDimSourceIxItem|DimensionId:S,SourceType:O,IndexName:S,DimensionItemId:S||\n" +
                "T|XlrFactMapZoomInItem|FactId:S,ItemId:S||\n" +
                "T|XlrFactMapDrillDownItem|FactId:S,ItemId:S||\n" +
                "T|XlrFactMapDimItemFunctionalParam|Id:S,ItemId:S,FunctionId:S||Args>XlrFactMapDimItemFunctionalParamArgs*:Id=Id;ItemId=ItemId;FunctionId=FunctionId\n" +
                "T|XlrFactMapDimItemFunctionalParamArgs|Id:S,ItemId:S,FunctionId:S,ArgNo:D||\n" +
                "T|XlrFactMapDimItem|FactId:S,DimensionItemId:S||ParamFunctions>XlrFactMapDimItemFunctionalParam*:DimensionId=Id;DimensionItemId=ItemId\n" +
                "T|XlrFactMapDimSource|FactId:S,DimensionId:S,SourceType:S||HintItems>XlrFactMapDimSourceHintItem*:DimensionId=DimensionId;SourceType=SourceType,Indexes>XlrFactMapDimSourceIndex*:DimensionId=DimensionId;SourceType=SourceType\n" +
                "S|Reference_XlrFactMapZoomInItem|XlrFactMapZoomInItem\n" +
                "S|Reference_XlrFactMapDrillDownItem|XlrFactMapDrillDownItem\n" +
                "S|Reference_XlrFactMapDimItemFunctionalParam|XlrFactMapDimItemFunctionalParam\n" +
                "S|Reference_XlrFactMapDimItemFunctionalParamArgs|XlrFactMapDimItemFunctionalParamArgs\n" +
                "S|Reference_XlrFactMapDimItem|XlrFactMapDimItem\n" +
                "S|Reference_XlrFactMapDimSource|XlrFactMapDimSource\n" +
                "S|Reference_XlrFactMapZoomInUrl|XlrFactMapZoomInUrl\n" +
                "S|Reference_XlrFactMapDrillDownUrl|XlrFactMapDrillDownUrl\n" +
                "S|Reference_XlrFactMapZoomInUrlItem|XlrFactMapZoomInUrlItem\n" +
                "S|Reference_XlrFactMapDrillDownUrlItem|XlrFactMapDrillDownUrlItem\n" +
                "S|Reference_XlrFactMapItem|XlrFactMapItem\n" +
                "S|Reference_XlrFactMapDim|XlrFactMapDim\n" +
                "S|Reference_XlrFactMapDetailDimItem|XlrFactMapDetailDimItem\n" +
                "S|Reference_XlrFactMapSource|XlrFactMapSource\n" +
                "S|Reference_XlrFactMapSourceHintItem|XlrFactMapSourceHintItem\n" +
                "S|Reference_XlrFactMapSourceIndex|XlrFactMapSourceIndex\n" +
                "S|Reference_XlrFactMapSourceIxItem|XlrFactMapSourceIxItem\n" +
                "S|Reference_XlrFactMapDimSourceIxItem|XlrFactMapDimSourceIxItem\n" +
                "S|XlrSourceNavigatorSet|XlrSourceNavigator\n" +
                "S|XlrFactMapSet|XlrFactMap\n" +
                "S|XlrFactMapItemSet|XlrFactMapItem\n" +
                "S|XlrFactMapDimSet|XlrFactMapDim\n" +
                "S|XlrFactMapDimItemSet|XlrFactMapDimItem\n" +
                "S|XlrFactMapDetailDimItemSet|XlrFactMapDetailDimItem\n" +
                "S|XlrFactMapZoomInItemSet|XlrFactMapZoomInItem\n" +
                "S|XlrFactMapDrillDownItemSet|XlrFactMapDrillDownItem\n" +
                "S|XlrFactMapSourceSet|XlrFactMapSource\n" +
                "S|XlrFactMapSourceHintItemSet|XlrFactMapSourceHintItem\n" +
                "S|XlrFactMapSourceIndexSet|XlrFactMapSourceIndex\n" +
                "S|XlrFactMapSourceIxItemSet|XlrFactMapSourceIxItem\n" +
                "S|XlrFactMapDimItemFunctionalParamSet|XlrFactMapDimItemFunctionalParam\n" +
                "S|XlrFactMapDimItemFunctionalParamArgsSet|XlrFactMapDimItemFunctionalParamArgs\n" +
                "S|XlrFactMapZoomInUrlSet|XlrFactMapZoomInUrl\n" +
                "S|XlrFactMapZoomInUrlItemSet|XlrFactMapZoomInUrlItem\n" +
                "S|XlrFactMapDrillDownUrlSet|XlrFactMapDrillDownUrl\n" +
                "S|XlrFactMapDrillDownUrlItemSet|XlrFactMapDrillDownUrlItem\n" +
                "S|XlrFactMapDimSourceSet|XlrFactMapDimSource\n" +
                "S|XlrFactMapDimSourceHintItemSet|XlrFactMapDimSourceHintItem\n" +
                "S|XlrFactMapDimSourceIndexSet|XlrFactMapDimSourceIndex\n" +
                "S|XlrFactMapDimSourceIxItemSet|XlrFactMapDimSourceIxItem",
            ["BrClientReportExecutionHandler"] = "T|XlrTemplate|TemplateId:S||TemplateFile>XlrTemplateFile*:FileId=FileId,Dsods>Dsod*:TemplateId=TemplateId,Parameters>XlrTemplateParameter*:TemplateId=TemplateId\n" +
                "T|XlrTemplateFile|FileId:D|TemplateFile|\n" +
                "T|XlrTemplateParameter|TemplateId:S,ParameterNo:D||\n" +
                "T|Dsod|TemplateId:S,DsodId:D||Sets>DsodSet*:TemplateId=TemplateId;DsodId=DsodId,StructureRequests>DsodStructureRequest*:TemplateId=TemplateId;DsodId=DsodId\n" +
                "T|DsodSet|TemplateId:S,DsodId:D,SetId:D||DisplayItems>DsodDisplayItem*:TemplateId=TemplateId;DsodId=DsodId;SetId=SetId,Criterias>DsodCriteria*:TemplateId=TemplateId;DsodId=DsodId;SetId=SetId,Groupings>DsodGrouping*:TemplateId=TemplateId;DsodId=DsodId;SetId=SetId,Sortings>DsodSorting*:TemplateId=TemplateId;DsodId=DsodId;SetId=SetId\n" +
                "T|DsodStructureRequest|TemplateId:S,DsodId:D,StructureRequestId:D||\n" +
                "T|DsodDisplayItem|TemplateId:S,DsodId:D,SetId:D,DisplayItemId:D||\n" +
                "T|DsodCriteria|TemplateId:S,DsodId:D,SetId:D,FunctionNo:D||\n" +
                "T|DsodGrouping|TemplateId:S,DsodId:D,SetId:D,GroupingNo:D||\n" +
                "T|DsodSorting|TemplateId:S,DsodId:D,SetId:D,SortingNo:D||\n" +
                "T|XlrReportStructure|PathId:D||\n" +
                "T|XlrReportResult|ReportResultId:D|CompressedReportData,ReportTemplate|\n" +
                "T|XlrStructRequest|StructureRequestId:D||Parents>XlrStructRequestParent*:StructureRequestId=StructureRequestId\n" +
                "T|XlrStructRequestParent|StructureRequestId:D,ParentNo:D||\n" +
                "T|XlrStructResponse|ResponseId:D||Nodes>XlrStructResponseNode*:ResponseId=ResponseId,Levels>XlrStructResponseLevel*:ResponseId=ResponseId\n" +
                "T|XlrStructResponseNode|ResponseId:D,NodeId:S||Leaves>XlrStructResponseLeaf*:ResponseId=ResponseId;NodeId=NodeId\n" +
                "T|XlrStructResponseLevel|ResponseId:D,LevelId:S||\n" +
                "T|XlrStructResponseLeaf|ResponseId:D,NodeId:S,LeafId:S||\n" +
                "T|XlrTemplateExportInsFile|Objkey:S|InsFile|\n" +
                "T|XlrLovProperty|Objkey:S||LovDisplayItems>XlrLovDisplayItem*:Objkey=ParentObjkey,LovSortItems>XlrLovSortItem*:Objkey=ParentObjkey,LovParentItems>XlrLovParentItem*:Objkey=ParentObjkey\n" +
                "T|XlrLovDisplayItem|Objkey:S||\n" +
                "T|XlrLovSortItem|Objkey:S||\n" +
                "T|XlrLovParentItem|Objkey:S||\n" +
                "T|XlrLovRequest|Objkey:S||\n" +
                "T|XlrTemplateParamInput|Objkey:S||ParamValue>XlrTemplateParamValue*:Objkey=ParentObjkey\n" +
                "T|XlrTemplateParamValue|Objkey:S||\n" +
                "T|XlrReportPublishRequest|Objkey:S||\n" +
                "S|Reference_XlrTemplateExportInsFile|XlrTemplateExportInsFile\n" +
                "S|Reference_XlrLovProperty|XlrLovProperty\n" +
                "S|Reference_XlrLovDisplayItem|XlrLovDisplayItem\n" +
                "S|Reference_XlrLovSortItem|XlrLovSortItem\n" +
                "S|Reference_XlrLovParentItem|XlrLovParentItem\n" +
                "S|Reference_XlrLovRequest|XlrLovRequest\n" +
                "S|Reference_XlrTemplateParamInput|XlrTemplateParamInput\n" +
                "S|Reference_XlrTemplateParamValue|XlrTemplateParamValue\n" +
                "S|Reference_XlrReportPublishRequest|XlrReportPublishRequest\n" +
                "S|Reference_XlrTemplateFile|XlrTemplateFile\n" +
                "S|Reference_XlrTemplateParameter|XlrTemplateParameter\n" +
                "S|Reference_Dsod|Dsod\n" +
                "S|Reference_DsodSet|DsodSet\n" +
                "S|Reference_DsodStructureRequest|DsodStructureRequest\n" +
                "S|Reference_DsodDisplayItem|DsodDisplayItem\n" +
                "S|Reference_DsodCriteria|DsodCriteria\n" +
                "S|Reference_DsodGrouping|DsodGrouping\n" +
                "S|Reference_DsodSorting|DsodSorting\n" +
                "S|Reference_XlrStructRequestParent|XlrStructRequestParent\n" +
                "S|Reference_XlrStructResponseNode|XlrStructResponseNode\n" +
                "S|Reference_XlrStructResponseLevel|XlrStructResponseLevel\n" +
                "S|Reference_XlrStructResponseLeaf|XlrStructResponseLeaf\n" +
                "S|XlrTemplateSet|XlrTemplate\n" +
                "S|XlrTemplateFileSet|XlrTemplateFile\n" +
                "S|XlrTemplateParameterSet|XlrTemplateParameter\n" +
                "S|DsodSet|Dsod\n" +
                "S|DsodSetSet|DsodSet\n" +
                "S|DsodStructureRequestSet|DsodStructureRequest\n" +
                "S|DsodDisplayItemSet|DsodDisplayItem\n" +
                "S|DsodCriteriaSet|DsodCriteria\n" +
                "S|DsodGroupingSet|DsodGrouping\n" +
                "S|DsodSortingSet|DsodSorting\n" +
                "S|XlrReportStructureSet|XlrReportStructure\n" +
                "S|XlrLovPropertySet|XlrLovProperty\n" +
                "S|XlrLovDisplayItemSet|XlrLovDisplayItem\n" +
                "S|XlrLovSortItemSet|XlrLovSortItem\n" +
                "S|XlrLovParentItemSet|XlrLovParentItem\n" +
                "S|XlrLovRequestSet|XlrLovRequest\n" +
                "S|XlrTemplateParamInputSet|XlrTemplateParamInput\n" +
                "S|XlrTemplateParamValueSet|XlrTemplateParamValue\n" +
                "S|XlrReportResultSet|XlrReportResult\n" +
                "S|XlrReportPublishRequestSet|XlrReportPublishRequest\n" +
                "S|XlrStructRequestSet|XlrStructRequest\n" +
                "S|XlrStructRequestParentSet|XlrStructRequestParent\n" +
                "S|XlrStructResponseSet|XlrStructResponse\n" +
                "S|XlrStructResponseNodeSet|XlrStructResponseNode\n" +
                "S|XlrStructResponseLevelSet|XlrStructResponseLevel\n" +
                "S|XlrStructResponseLeafSet|XlrStructResponseLeaf\n" +
                "S|XlrTemplateExportInsFileSet|XlrTemplateExportInsFile",
            ["BrClientUpgradeHandler"] = "T|XlrUpgReport|SourceTableName:S,SourceObjid:S|FileObject|\n" +
                "T|XlrUpgradedReport|Objkey:S||\n" +
                "S|Reference_XlrUpgReport|XlrUpgReport\n" +
                "S|Reference_XlrUpgradedReport|XlrUpgradedReport\n" +
                "S|XlrUpgReportSet|XlrUpgReport\n" +
                "S|XlrUpgradedReportSet|XlrUpgradedReport",
            ["BrClientWritebackHandler"] = "T|XlrWbCollection|CollectionId:D||Facts>XlrWbFact*:CollectionId=CollectionId,Contents>XlrWbContent*:CollectionId=CollectionId\n" +
                "T|XlrWbFact|CollectionId:D,MasterId:D||Sets>XlrWbSet*:CollectionId=CollectionId;MasterId=MasterId\n" +
                "T|XlrWbSet|CollectionId:D,MasterId:D,SetId:D||Rows>XlrWbRow*:CollectionId=CollectionId;MasterId=MasterId;SetId=SetId,Items>XlrWbItem*:CollectionId=CollectionId;MasterId=MasterId;SetId=SetId\n" +
                "T|XlrWbRow|CollectionId:D,MasterId:D,SetId:D,RowNo:D||\n" +
                "T|XlrWbItem|CollectionId:D,MasterId:D,SetId:D,ItemId:S||\n" +
                "T|XlrWbContent|CollectionId:D,PartNo:D||\n" +
                "S|Reference_XlrWbFact|XlrWbFact\n" +
                "S|Reference_XlrWbSet|XlrWbSet\n" +
                "S|Reference_XlrWbRow|XlrWbRow\n" +
                "S|Reference_XlrWbItem|XlrWbItem\n" +
                "S|Reference_XlrWbContent|XlrWbContent\n" +
                "S|XlrWbCollectionSet|XlrWbCollection\n" +
                "S|XlrWbFactSet|XlrWbFact\n" +
                "S|XlrWbSetSet|XlrWbSet\n" +
                "S|XlrWbRowSet|XlrWbRow\n" +
                "S|XlrWbItemSet|XlrWbItem\n" +
                "S|XlrWbContentSet|XlrWbContent",
            ["BrClientServerInfoHandler"] = "T|BrbaseProperty|Name:S||\nS|BrbasePropertySet|BrbaseProperty",
            ["BrClientOperationalReportAdministrationHandler"] = "",
            ["BrClientReportAdministrationHandler"] = "",
        };
    }
}
