/*
 * Converts report-design objects to and from the server-side report objects used by the Excel
 * reporter. The outbound path starts at FromDesignDsodTemplate, which creates a template and then
 * walks down through each DSOD, its sets and structure requests, and each set's groupings,
 * criteria and display items. Every new server object is handed to the service's Add method with
 * the caller's CRUD container before its fields are filled, and each child carries its parent's
 * template, DSOD and set ids as field values. The inbound path needs no service and fills in
 * defaults where server values are null. The Create helpers rebuild result-set and
 * structure-response objects field by field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.DataStructures;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Dsod;
using Weltador.Application.Br.Core.DesignModel.StructureRepeaters;
using Weltador.Application.Br.Server.BrClientReportExecutionHandler;
using Weltador.Application.Br.Server.Interfaces;
using Weltador.Application.ExcelReporter.ReportDesigner;
namespace Weltador.Application.ExcelReporter.ServerAccess
{
    #region Server and Core object transform class
    /// <summary>
    /// / Server and Core object transform class.
    /// </summary>
    public class ServerAndCoreObjectTransformUtil
    {
        #region From ServerAndCoreObject

        /// <summary>
        /// Builds a design LOV property from the server one, turning each server parent item into a
        /// design LovParentItem in the same order; an empty server list gives a property with no
        /// parent items.
        /// </summary>
        internal static LovProperty FromXlrLovProperty(XlrLovProperty serverProperty)
        {
            var designLovProperty = new LovProperty();

            for (int i = 0; i < serverProperty.LovParentItems.Count; i++)
            {
                var parentCriteriaDimensionId = serverProperty.LovParentItems[i].ParentCriteriaDimensionItemId;
                var trueCriteriaDimensionId = serverProperty.LovParentItems[i].TrueCriteriaDimensionItemId;
                // A missing hierarchical order becomes -1, so a null order and an explicit -1 look
                // the same to the design side.
                var serverLovParentItem = new LovParentItem(parentCriteriaDimensionId, trueCriteriaDimensionId, (int)(serverProperty.LovParentItems[i].HierarchicalOrder ?? -1));
                designLovProperty.LovParentItems.Add(serverLovParentItem);
            }

            return designLovProperty;
        }
        #endregion

        /// <summary>
        /// Obtains the server-side parameter input from the service through a container opened here
        /// for the value and input types, then creates one server value per design value under the
        /// caller's container.
        /// </summary>
        internal static XlrTemplateParamInput FromTemplateParamInput(TemplateParamInput templateParamInput, IBrClientReportExecutionService service, ICrudContainer<IBrClientReportExecutionService> crudContainer)
        {
            XlrTemplateParamInput serverTemplateParamInput = new XlrTemplateParamInput();

            ICrudContainer<IBrClientReportExecutionService> container = service.StartCrudOperation(typeof(XlrTemplateParamValue), typeof(XlrTemplateParamInput));
            // The object returned by the service replaces the locally constructed one, so the
            // Objkey used as the parent key below comes from the service.
            serverTemplateParamInput = service.GetNewXlrTemplateParamInputVirtualFromServer(container);

            // Each value is linked to the input only through ParentObjkey; the value objects
            // returned here are not collected, so the returned input does not list them itself.
            foreach (TemplateParamValue templateParamValue in templateParamInput.ParamValues)
            {
                FromTemplateParamValue(templateParamValue, serverTemplateParamInput.Objkey, service, crudContainer);
            }

            return serverTemplateParamInput;
        }

        /// <summary>
        /// Registers a new server parameter value in the caller's container and then copies the
        /// name and value onto it, with the given key as its parent.
        /// </summary>
        internal static XlrTemplateParamValue FromTemplateParamValue(TemplateParamValue templateParamValue, string parentObjKey, IBrClientReportExecutionService service, ICrudContainer<IBrClientReportExecutionService> crudContainer)
        {
            XlrTemplateParamValue serverTemplateParamValue = new XlrTemplateParamValue();

            service.AddXlrTemplateParamValue(crudContainer, serverTemplateParamValue);

            serverTemplateParamValue.ParentObjkey = parentObjKey;
            serverTemplateParamValue.ParameterName = templateParamValue.ParameterName;
            serverTemplateParamValue.ParameterValue = templateParamValue.ParameterValue;

            return serverTemplateParamValue;
        }

        /// <summary>
        /// Creates the server template and, through FromDesignDsod, every DSOD beneath it, all
        /// under the caller's container, then applies template parameters once the whole tree has
        /// been created.
        /// </summary>
        internal static XlrTemplate FromDesignDsodTemplate(DesignDsodTemplate designDsodTemplate, string newTemplateId, IBrClientReportExecutionService service, ICrudContainer<IBrClientReportExecutionService> crudContainer)
        {
            var serverTemplate = new XlrTemplate();

            // The template is added to the container before any field is set; each nested creator
            // below follows the same add-then-fill order.
            service.AddXlrTemplate(crudContainer, serverTemplate);

            serverTemplate.Description = designDsodTemplate.Description;
            serverTemplate.SystemDefined = designDsodTemplate.SystemDefined;
            serverTemplate.PossibleToOrder = designDsodTemplate.PossibleToOrder;
            serverTemplate.VisibleInClient = designDsodTemplate.VisibleInClient;
            serverTemplate.ParentTemplateId = designDsodTemplate.ParentTemplateId;
            // These settings are fixed for every template created here, whatever the design
            // template says.
            serverTemplate.DocumentCategory = XlrDocumentCategory.INTERACTIVE;
            serverTemplate.BaPublishedOnly = false;
            serverTemplate.CompressResult = true;
            serverTemplate.Published = false;
            serverTemplate.ReportVersionId = "1";
            serverTemplate.Scheduled = false;
            // A null or empty new id means the design template keeps its own id; otherwise the
            // template is stored under the new id, for example when the same design is saved as
            // another template.
            if (string.IsNullOrEmpty(newTemplateId))
            {
                newTemplateId = designDsodTemplate.TemplateId;
            }
            // The resolved id is passed to every nested creator, so all DSODs, sets, criteria,
            // groupings, display items and structure requests get the same TemplateId as the
            // template.
            serverTemplate.TemplateId = newTemplateId;
            // This replaces the default of true assigned above, so the stored value always comes
            // from the design template.
            serverTemplate.CompressResult = designDsodTemplate.CompressResult;
            serverTemplate.ShowWithPdf = designDsodTemplate.ShowWithPdf;

            // The DSOD objects returned here are not kept; they reach the server only through the
            // container passed along.
            foreach (var dsod in designDsodTemplate.Dsods)
            {
                FromDesignDsod(dsod, newTemplateId, service, crudContainer);
            }

            // Runs after all DSODs have been created, so it sees the template with its full tree
            // already registered.
            ReportParameterUtil.SetTemplateParameters(serverTemplate, service, crudContainer);

            return serverTemplate;
        }


        /// <summary>
        /// Builds a design structure request from the server one, casting the request id to int and
        /// adding one parent item per server parent in list order.
        /// </summary>
        internal static StructureRequest StructureRequestFromXlr( XlrStructRequest xlrStructureRequest)
        {
            StructureRequest structureRequest = new StructureRequest((int)xlrStructureRequest.StructureRequestId, xlrStructureRequest.StructureItemId, xlrStructureRequest.StructureItemValue);

            foreach(XlrStructRequestParent xlrParent in xlrStructureRequest.Parents)
            {
                // A missing parent number becomes 0 and a missing ValueIsParameter flag becomes
                // false.
                structureRequest.AddParentItem((int)xlrParent.ParentNo.GetValueOrDefault(decimal.Zero), xlrParent.ParentDimItemId, xlrParent.ParentValue, xlrParent.ValueIsParameter.GetValueOrDefault(false));
            }

            return structureRequest;
        }

        /// <summary>
        /// Creates one server DSOD for the design DSOD, then its sets and its structure requests,
        /// each stamped with the resolved template id.
        /// </summary>
        private static Dsod FromDesignDsod(DesignDsod designDsod, string newTemplateId, IBrClientReportExecutionService service, ICrudContainer<IBrClientReportExecutionService> crudContainer)
        {
            var serverDsod = new Dsod();

            service.AddDsod(crudContainer, serverDsod);

            serverDsod.DsodId = (decimal)designDsod.DsodId;
            if (!string.IsNullOrEmpty(designDsod.SourceType))
            {
                // Enum.Parse is case-sensitive here and needs the design string to name an
                // XlrSourceType member; an unknown name throws. A null or empty string leaves
                // SourceType at its default.
                serverDsod.SourceType = (XlrSourceType)Enum.Parse(typeof(XlrSourceType), designDsod.SourceType);
            }
            serverDsod.TemplateId = newTemplateId;

            // Sets are created before structure requests; both loops use the same container, so
            // all objects go to the same CRUD operation.
            foreach (DesignDsodSet designDsodSet in designDsod.Sets)
            {
                FromDesignDsodSet(designDsodSet, newTemplateId, service, crudContainer);
            }

            foreach (DesignDsodStructureRequest structReq in designDsod.StructureRequests)
            {
                DsodStructureRequest(structReq, newTemplateId, service, crudContainer);
            }
            return serverDsod;
        }

        /// <summary>
        /// Creates a server structure-request link for a DSOD, copying the DSOD and request ids and
        /// using the resolved template id rather than the design one.
        /// </summary>
        private static DsodStructureRequest DsodStructureRequest(DesignDsodStructureRequest structureRequest, string newTemplateId, IBrClientReportExecutionService service, ICrudContainer<IBrClientReportExecutionService> crudContainer)
        {
            var dsodStructureRequest = new DsodStructureRequest();
            service.AddDsodStructureRequest(crudContainer, dsodStructureRequest);


            dsodStructureRequest.DsodId = structureRequest.DsodId;
            dsodStructureRequest.TemplateId = newTemplateId;
            dsodStructureRequest.StructureRequestId = structureRequest.StructureRequestId;

            return dsodStructureRequest;
        }

        /// <summary>
        /// Creates one server set and then its groupings, criteria and display items in that order,
        /// each carrying the set's DSOD and set ids from the design objects and the resolved
        /// template id.
        /// </summary>
        private static DsodSet FromDesignDsodSet(DesignDsodSet designDsodSet, string newTemplateId, IBrClientReportExecutionService service, ICrudContainer<IBrClientReportExecutionService> crudContainer)
        {
            var serverDsodSet = new DsodSet();
            service.AddDsodSet(crudContainer, serverDsodSet);

            serverDsodSet.DsodId = designDsodSet.DsodId;
            serverDsodSet.SetId = designDsodSet.SetId;
            serverDsodSet.TemplateId = newTemplateId;
            // As with SourceType, the category string must name an XlrDsodSetCategory member or
            // parsing throws; null or empty leaves the default category.
            if (!string.IsNullOrEmpty(designDsodSet.DsodSetCategory))
            {
                serverDsodSet.DsodSetCategory = (XlrDsodSetCategory)Enum.Parse(typeof(XlrDsodSetCategory), designDsodSet.DsodSetCategory);
            }
            serverDsodSet.ExecuteSql = designDsodSet.ExecuteSql;
            if (!string.IsNullOrEmpty(designDsodSet.SourceType))
            {
                serverDsodSet.SourceType = (XlrSourceType)Enum.Parse(typeof(XlrSourceType), designDsodSet.SourceType);
            }

            foreach (var grouping in designDsodSet.Groupings)
            {
                FromDesignDsodGrouping(grouping, newTemplateId, service, crudContainer);
            }
            foreach (var criteria in designDsodSet.Criterias)
            {
                FromDesignDsodCriteria(criteria, newTemplateId, service, crudContainer);
            }
            foreach (var displayItem in designDsodSet.DisplayItems)
            {
                FromDesignDsodDisplayItem(displayItem, newTemplateId, service, crudContainer);
            }
            return serverDsodSet;
        }
        /// <summary>
        /// Creates server criteria for every criterion in the design set under the given template
        /// id; no set, grouping or display item objects are created by this call.
        /// </summary>
        internal static void FromDesignDsodSetToDsodSet(DesignDsodSet designDsodSet, DsodSet dsodSet, string newTemplateID, IBrClientReportExecutionService service, ICrudContainer<IBrClientReportExecutionService> crudContainer)
        {
            foreach (var criteria in designDsodSet.Criterias)
            {
                FromDesignDsodCriteria(criteria, newTemplateID, service, crudContainer);
            }
        }
        /// <summary>
        /// Reverse of the set conversion: builds a design set and its children from a server set
        /// without touching the service.
        /// </summary>
        internal static DesignDsodSet FromDsodSet(DsodSet dsodSet)
        {
            // Null DSOD and set ids become 0 and a null ExecuteSql becomes true; enum values are
            // stored as their member names, the form the outbound methods pass to Enum.Parse.
            var designDsodSet = new DesignDsodSet()
            {
                DsodId = (int)(dsodSet.DsodId ?? 0),
                SetId = (int)(dsodSet.SetId ?? 0),
                TemplateId = dsodSet.TemplateId,
                DsodSetCategory = dsodSet.DsodSetCategory.ToString(),
                ExecuteSql = dsodSet.ExecuteSql ?? true,
                SourceType = dsodSet.SourceType.ToString()
            };

            // Children are converted in list order, so grouping, criteria and display-item order
            // matches the server set.
            foreach (var grouping in dsodSet.Groupings)
            {
                var designDsodGrouping = FromDsodGrouping(grouping);
                designDsodSet.Groupings.Add(designDsodGrouping);
            }
            foreach (var criteria in dsodSet.Criterias)
            {
                var designDsodCriteria = FromDsodCriteria(criteria);
                designDsodSet.Criterias.Add(designDsodCriteria);
            }
            foreach (var displayItem in dsodSet.DisplayItems)
            {
                var designDsodDisplayItem = FromDsodDisplayItem(displayItem);
                designDsodSet.DisplayItems.Add(designDsodDisplayItem);
            }

            return designDsodSet;
        }

        /// <summary>
        /// Creates a server display item under the caller's container, copying the item, fact,
        /// dimension, DSOD and set ids and the null-value flag from the design item.
        /// </summary>
        private static DsodDisplayItem FromDesignDsodDisplayItem(DesignDsodDisplayItem designDsodDisplayItem, string newTemplateId, IBrClientReportExecutionService service, ICrudContainer<IBrClientReportExecutionService> crudContainer)
        {
            var serverDsodDisplayItem = new DsodDisplayItem();
            service.AddDsodDisplayItem(crudContainer, serverDsodDisplayItem);

            serverDsodDisplayItem.FactItemId = designDsodDisplayItem.FactItemId;
            serverDsodDisplayItem.DimensionItemId = designDsodDisplayItem.DimensionItemId;
            serverDsodDisplayItem.DisplayItemId = designDsodDisplayItem.DisplayItemId;
            serverDsodDisplayItem.DsodId = designDsodDisplayItem.DsodId;
            serverDsodDisplayItem.SetId = designDsodDisplayItem.SetId;
            serverDsodDisplayItem.TemplateId = newTemplateId;
            serverDsodDisplayItem.SetNullValue = designDsodDisplayItem.SetNullValue;
            return serverDsodDisplayItem;
        }
        /// <summary>
        /// Converts a server display item to its design form; null ids become 0 and a null
        /// SetNullValue becomes true.
        /// </summary>
        private static DesignDsodDisplayItem FromDsodDisplayItem(DsodDisplayItem dsodDisplayItem)
        {
            var designDsodDisplayItem = new DesignDsodDisplayItem()
            {
                FactItemId = dsodDisplayItem.FactItemId,
                DimensionItemId = dsodDisplayItem.DimensionItemId,
                DisplayItemId = (int)(dsodDisplayItem.DisplayItemId ?? 0),
                DsodId = (int)(dsodDisplayItem.DsodId ?? 0),
                SetId = (int)(dsodDisplayItem.SetId ?? 0),
                TemplateId = dsodDisplayItem.TemplateId,
                SetNullValue = dsodDisplayItem.SetNullValue ?? true
            };
            return designDsodDisplayItem;
        }

        /// <summary>
        /// Creates a server criterion under the caller's container and copies function, operator,
        /// ids and bind value from the design criterion.
        /// </summary>
        private static DsodCriteria FromDesignDsodCriteria(DesignDsodCriteria designDsodCriteria, string newTemplateId, IBrClientReportExecutionService service, ICrudContainer<IBrClientReportExecutionService> crudContainer)
        {
            var serverDsodCriteria = new DsodCriteria();
            service.AddDsodCriteria(crudContainer, serverDsodCriteria);

            // The function and operator strings must name members of their enums or parsing
            // throws; a null or empty string leaves the enum property at its default.
            if (!string.IsNullOrEmpty(designDsodCriteria.CriteriaFunction))
            {
                serverDsodCriteria.CriteriaFunction = (XlrCriteriaFunction)Enum.Parse(typeof(XlrCriteriaFunction), designDsodCriteria.CriteriaFunction);
            }
            if (!string.IsNullOrEmpty(designDsodCriteria.Operator))
            {
                serverDsodCriteria.Operator = (XlrOperator)Enum.Parse(typeof(XlrOperator), designDsodCriteria.Operator ?? XlrOperator.EqualTo.ToString());
            }
            serverDsodCriteria.FunctionNo = designDsodCriteria.FunctionNo;
            serverDsodCriteria.DsodId = designDsodCriteria.DsodId;
            serverDsodCriteria.SetId = designDsodCriteria.SetId;
            serverDsodCriteria.TemplateId = newTemplateId;
            serverDsodCriteria.FactItemId = designDsodCriteria.FactItemId;
            serverDsodCriteria.DimensionItemId = designDsodCriteria.DimensionItemId;
            serverDsodCriteria.BindValue = designDsodCriteria.BindValue;

            return serverDsodCriteria;
        }
        /// <summary>
        /// Converts a server criterion to its design form, storing function and operator as enum
        /// member names and turning null ids into 0.
        /// </summary>
        private static DesignDsodCriteria FromDsodCriteria(DsodCriteria dsodCriteria)
        {
            var designDsodCriteria = new DesignDsodCriteria()
            {
                CriteriaFunction = dsodCriteria.CriteriaFunction.ToString(),
                Operator = dsodCriteria.Operator.ToString(),
                FunctionNo = (int)(dsodCriteria.FunctionNo ?? 0),
                DsodId = (int)(dsodCriteria.DsodId ?? 0),
                SetId = (int)(dsodCriteria.SetId ?? 0),
                TemplateId = dsodCriteria.TemplateId,
                FactItemId = dsodCriteria.FactItemId,
                DimensionItemId = dsodCriteria.DimensionItemId,
                BindValue = dsodCriteria.BindValue
            };
            return designDsodCriteria;
        }

        /// <summary>
        /// Creates a server grouping under the caller's container, copying fact, dimension and
        /// grouping number plus the DSOD and set ids.
        /// </summary>
        private static DsodGrouping FromDesignDsodGrouping(DesignDsodGrouping designDsodGrouping, string newTemplateId, IBrClientReportExecutionService service, ICrudContainer<IBrClientReportExecutionService> crudContainer)
        {
            var serverDsodGrouping = new DsodGrouping();

            service.AddDsodGrouping(crudContainer, serverDsodGrouping);

            serverDsodGrouping.FactItemId = designDsodGrouping.FactItemId;
            serverDsodGrouping.DimensionItemId = designDsodGrouping.DimensionItemId;
            serverDsodGrouping.GroupingNo = designDsodGrouping.GroupingNo;
            serverDsodGrouping.DsodId = designDsodGrouping.DsodId;
            serverDsodGrouping.SetId = designDsodGrouping.SetId;
            serverDsodGrouping.TemplateId = newTemplateId;

            return serverDsodGrouping;
        }
        /// <summary>
        /// Converts a server grouping to its design form; a null grouping number or id becomes 0.
        /// </summary>
        private static DesignDsodGrouping FromDsodGrouping (DsodGrouping dsodGrouping)
        {
            var designDsodGrouping = new DesignDsodGrouping()
            {
                FactItemId = dsodGrouping.FactItemId,
                DimensionItemId = dsodGrouping.DimensionItemId,
                GroupingNo = (int)(dsodGrouping.GroupingNo ?? 0),
                DsodId = (int)(dsodGrouping.DsodId ?? 0),
                SetId = (int)(dsodGrouping.SetId ?? 0),
                TemplateId = dsodGrouping.TemplateId
            };
            return designDsodGrouping;
        }

        /// <summary>
        /// Builds a new result set with the same header fields as the given one and rebuilds its
        /// item and row lists with new objects, so the returned set does not share item, row or
        /// value objects with the input.
        /// </summary>
        private static DsrdResultSet CreateDsrdResultSet(DsrdResultSet resultSet)
        {
            var dsrdResultSet = new DsrdResultSet
            {
                ResultSetId = resultSet.ResultSetId,
                TemplateId = resultSet.TemplateId,
                DsodId = resultSet.DsodId,
                SetId = resultSet.SetId,
                MinMaxUsed = resultSet.MinMaxUsed,
                ResultCategory = resultSet.ResultCategory,
                UsedSourceType = resultSet.UsedSourceType,
                TooManyRows = resultSet.TooManyRows,
                NumberOfRows = resultSet.NumberOfRows,
                ExecutionTime = resultSet.ExecutionTime,
                ExeTimePrecise = resultSet.ExeTimePrecise
            };
            // Items and rows keep their original order, which lets a value's ItemNo still line up
            // with the item of the same number.
            foreach (DsrdResultItem item in resultSet.ResultItems)
            {
                dsrdResultSet.ResultItems.Add(CreateDsrdResultItem(item));
            }
            foreach (DsrdResultRow row in resultSet.ResultRows)
            {
                dsrdResultSet.ResultRows.Add(CreateDsrdResultRow(row));
            }
            return dsrdResultSet;
        }

        /// <summary>
        /// Copies one result item's number, dimension and fact ids and min/max flag into a new
        /// item.
        /// </summary>
        private static DsrdResultItem CreateDsrdResultItem(DsrdResultItem item)
        {
            var dsrdResultItem = new DsrdResultItem
            {
                ItemNo = item.ItemNo,
                DimensionItemId = item.DimensionItemId,
                FactItemId = item.FactItemId,
                MinMaxUsed = item.MinMaxUsed
            };
            return dsrdResultItem;
        }

        /// <summary>
        /// Creates a new row with the same RowId and rebuilds its value list one value at a time in
        /// the original order.
        /// </summary>
        private static DsrdResultRow CreateDsrdResultRow(DsrdResultRow row)
        {
            var dsrdResultRow = new DsrdResultRow
            {
                RowId = row.RowId
            };
            foreach (DsrdResultValue value in row.ResultValues)
            {
                dsrdResultRow.ResultValues.Add(CreateDsrdResultValue(value));
            }
            return dsrdResultRow;
        }

        /// <summary>
        /// Copies one cell's item number and value into a new value object.
        /// </summary>
        private static DsrdResultValue CreateDsrdResultValue(DsrdResultValue value)
        {
            var dsrdResultValue = new DsrdResultValue
            {
                ItemNo = value.ItemNo,
                Value = value.Value,
            };
            return dsrdResultValue;
        }
        /// <summary>
        /// Copies a parameter name and value pair into a new object.
        /// </summary>
        private static DsrdParameterValue CreateDsrdParameterValue(DsrdParameterValue parameter)
        {
            var dsrdParameterValue = new DsrdParameterValue()
            {
                ParameterName = parameter.ParameterName,
                ParameterValue = parameter.ParameterValue
            };
            return dsrdParameterValue;
        }

        /// <summary>
        /// Copies a CSV name and value pair into a new object.
        /// </summary>
        private static DsrdCsvValue CreateDsrdCsvValue(DsrdCsvValue parameter)
        {
            var dsrdCsvValue = new DsrdCsvValue()
            {
                CsvName = parameter.CsvName,
                CsvValue = parameter.CsvValue
            };
            return dsrdCsvValue;
        }
        /// <summary>
        /// Copies a name and value pair into a new object of the same type.
        /// </summary>
        private static DsrdGpValue CreateDsrdGpValue(DsrdGpValue parameter)
        {
            var dsrdGpValue = new DsrdGpValue()
            {
                GpName = parameter.GpName,
                GpValue = parameter.GpValue
            };
            return dsrdGpValue;
        }
        /// <summary>
        /// Converts a server structure response, casting both the response and request ids to long.
        /// </summary>
        private static DsrdStructResponse CreateDsrdXlrStructResponse(XlrStructResponse response)
        {
            var dsrdStructResponse = new DsrdStructResponse()
            {
                ResponseId = (long)response.ResponseId,
                RequestId = (long)response.RequestId,
                StructureItemId = response.StructureItemId,
                StructureItemValue = response.StructureItemValue,
                StructureIdDescription = response.StructureIdDescription
            };
            return dsrdStructResponse;
        }

        /// <summary>
        /// Converts one level of a server structure response; ParentLevelId is copied as is, so the
        /// level hierarchy is kept.
        /// </summary>
        private static DsrdStructResponseLevel CreateDsrdXlrStructResponseLevel(XlrStructResponseLevel level)
        {
            var dsrdStructResponseLevel = new DsrdStructResponseLevel()
            {
                ResponseId = (long)level.ResponseId,
                LevelId = level.LevelId,
                LevelIdDescription = level.LevelIdDescription,
                ParentLevelId = level.ParentLevelId
            };
            return dsrdStructResponseLevel;
        }
        /// <summary>
        /// Converts one node of a server structure response, keeping its parent node and its level
        /// so the tree can be rebuilt from the flat objects.
        /// </summary>
        private static DsrdStructResponseNode CreateDsrdXlrStructResponseNode(XlrStructResponseNode node)
        {
            var dsrdStructResponseNode = new DsrdStructResponseNode()
            {
                ResponseId = (long)node.ResponseId,
                NodeId = node.NodeId,
                NodeIdDescription = node.NodeIdDescription,
                ParentNodeId = node.ParentNodeId,
                LevelId = node.LevelId
            };
            return dsrdStructResponseNode;
        }
        /// <summary>
        /// Converts one leaf of a server structure response, keeping the node it hangs under.
        /// </summary>
        private static DsrdStructResponseLeaf CreateDsrdXlrStructResponseLeaf(XlrStructResponseLeaf leaf)
        {
            var dsrdStructResponseLeaf = new DsrdStructResponseLeaf()
            {
                ResponseId = (long)leaf.ResponseId,
                NodeId = leaf.NodeId,
                LeafId = leaf.LeafId
            };
            return dsrdStructResponseLeaf;
        }
    }
    #endregion
}
