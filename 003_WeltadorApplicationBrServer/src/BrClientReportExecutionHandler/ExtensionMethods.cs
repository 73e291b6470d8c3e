namespace Weltador.Application.Br.Server.BrClientReportExecutionHandler
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    using Microsoft.OData.Client;
    
    
    /// <summary>
    /// Entity framework extension methods, for type safe navigation properties and functions.
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplate as XlrTemplateSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplate> _source, System.Collections.Generic.IDictionary<string, object> keys)
        {
            // The caller's dictionary reaches the serializer unchanged. It must hold every key
            // property of XlrTemplate under the exact name the service declares, and nothing here
            // checks for missing, extra or null entries. GetKeyString and GetKeyPath only compose
            // the URI, and the result runs against the same context as _source.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplate as XlrTemplateSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplate> _source, string templateId)
        {
            // The single entry is named TemplateId to match the service key property. With one
            // entry the serializer writes the value alone, so "T1" becomes ('T1') when the context
            // uses the parenthesis key delimiter.
            System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
            {
                { 
                    "TemplateId", templateId
                },
            };
            // The serializer turns string values into quoted OData literals, so templateId is
            // passed raw rather than pre-quoted: "A'B" is written as 'A''B'. A null templateId is
            // not rejected here.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateFile as XlrTemplateFileSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateFileSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateFile> _source, System.Collections.Generic.IDictionary<string, object> keys)
        {
            // XlrTemplateFile is addressed by FileId alone, without TemplateId, so the dictionary
            // must carry FileId rather than the template's key parts.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateFileSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateFile as XlrTemplateFileSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateFileSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateFile> _source, System.Nullable<decimal> fileId)
        {
            // FileId is nullable in the signature, but nothing here rejects null; the value goes
            // to the serializer as given.
            System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
            {
                { 
                    "FileId", fileId
                },
            };
            // The file row is reached by FileId only, so the same fileId always addresses the same
            // file regardless of which template the caller has in hand.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateFileSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParameter as XlrTemplateParameterSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParameterSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParameter> _source, System.Collections.Generic.IDictionary<string, object> keys)
        {
            // XlrTemplateParameter has a two-part key, TemplateId and ParameterNo, and the
            // dictionary needs both names spelled as the service declares them.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParameterSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParameter as XlrTemplateParameterSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParameterSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParameter> _source, string templateId, System.Nullable<decimal> parameterNo)
        {
            // With two entries the serializer writes comma-separated Name=value pairs, e.g.
            // (TemplateId='T1',ParameterNo=n), and the service matches the parts by name.
            System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
            {
                { 
                    "TemplateId", templateId
                },
                { 
                    "ParameterNo", parameterNo
                },
            };
            // The pair identifies one parameter. The same parameterNo under another templateId
            // addresses a different parameter.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParameterSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.Dsod as DsodSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.Dsod> _source, System.Collections.Generic.IDictionary<string, object> keys)
        {
            // Dsod is keyed by TemplateId and DsodId. DsodSet, DsodStructureRequest and the four
            // per-set types in this class repeat both parts as a prefix of their own keys.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.Dsod as DsodSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.Dsod> _source, string templateId, System.Nullable<decimal> dsodId)
        {
            // TemplateId comes first and DsodId second, the same prefix order every Dsod child
            // overload in this class uses for its parameters.
            System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
            {
                { 
                    "TemplateId", templateId
                },
                { 
                    "DsodId", dsodId
                },
            };
            // A dsodId alone does not identify a row, because the key also includes TemplateId.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSet as DsodSetSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSetSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSet> _source, System.Collections.Generic.IDictionary<string, object> keys)
        {
            // DsodSet extends the Dsod key with SetId, so the dictionary needs TemplateId, DsodId
            // and SetId.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSetSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSet as DsodSetSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSetSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSet> _source, string templateId, System.Nullable<decimal> dsodId, System.Nullable<decimal> setId)
        {
            // The key is written as (TemplateId='T1',DsodId=d,SetId=s), and all three values
            // together name one set inside one Dsod of one template.
            System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
            {
                { 
                    "TemplateId", templateId
                },
                { 
                    "DsodId", dsodId
                },
                { 
                    "SetId", setId
                },
            };
            // dsodId and setId are both decimal?, so passing them in swapped positions still
            // compiles and builds a well-formed URI for a different row.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSetSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodStructureRequest as DsodStructureRequestSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodStructureRequestSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodStructureRequest> _source, System.Collections.Generic.IDictionary<string, object> keys)
        {
            // DsodStructureRequest is keyed under a Dsod by TemplateId, DsodId and
            // StructureRequestId. XlrStructRequest uses StructureRequestId alone, so the two ByKey
            // overloads address different sets and are not interchangeable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodStructureRequestSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodStructureRequest as DsodStructureRequestSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodStructureRequestSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodStructureRequest> _source, string templateId, System.Nullable<decimal> dsodId, System.Nullable<decimal> structureRequestId)
        {
            // The third name is StructureRequestId, not SetId. A structure request sits directly
            // under the Dsod, not under one of its sets.
            System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
            {
                { 
                    "TemplateId", templateId
                },
                { 
                    "DsodId", dsodId
                },
                { 
                    "StructureRequestId", structureRequestId
                },
            };
            // The three values must match one existing row, because the service looks the key up
            // by all three names.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodStructureRequestSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodDisplayItem as DsodDisplayItemSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodDisplayItemSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodDisplayItem> _source, System.Collections.Generic.IDictionary<string, object> keys)
        {
            // DsodDisplayItem needs four parts: TemplateId, DsodId, SetId and DisplayItemId.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodDisplayItemSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodDisplayItem as DsodDisplayItemSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodDisplayItemSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodDisplayItem> _source, string templateId, System.Nullable<decimal> dsodId, System.Nullable<decimal> setId, System.Nullable<decimal> displayItemId)
        {
            // The first three parts are the DsodSet key, so a set's key plus displayItemId
            // addresses one display item inside that set.
            System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
            {
                { 
                    "TemplateId", templateId
                },
                { 
                    "DsodId", dsodId
                },
                { 
                    "SetId", setId
                },
                { 
                    "DisplayItemId", displayItemId
                },
            };
            // All three numeric parts are decimal?, so an argument-order slip compiles and quietly
            // points at a different display item.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodDisplayItemSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteria as DsodCriteriaSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteriaSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteria> _source, System.Collections.Generic.IDictionary<string, object> keys)
        {
            // DsodCriteria needs TemplateId, DsodId, SetId and FunctionNo.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteriaSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteria as DsodCriteriaSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteriaSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteria> _source, string templateId, System.Nullable<decimal> dsodId, System.Nullable<decimal> setId, System.Nullable<decimal> functionNo)
        {
            // The fourth part is named FunctionNo, not after the type. Dictionary names must
            // follow the service key property names, not the C# type name.
            System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
            {
                { 
                    "TemplateId", templateId
                },
                { 
                    "DsodId", dsodId
                },
                { 
                    "SetId", setId
                },
                { 
                    "FunctionNo", functionNo
                },
            };
            // The DsodSet prefix comes first, so criteria are addressed per set by FunctionNo.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteriaSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodGrouping as DsodGroupingSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodGroupingSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodGrouping> _source, System.Collections.Generic.IDictionary<string, object> keys)
        {
            // DsodGrouping needs TemplateId, DsodId, SetId and GroupingNo.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodGroupingSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodGrouping as DsodGroupingSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodGroupingSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodGrouping> _source, string templateId, System.Nullable<decimal> dsodId, System.Nullable<decimal> setId, System.Nullable<decimal> groupingNo)
        {
            // Grouping rows sit under the DsodSet prefix and are told apart by GroupingNo within
            // that set.
            System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
            {
                { 
                    "TemplateId", templateId
                },
                { 
                    "DsodId", dsodId
                },
                { 
                    "SetId", setId
                },
                { 
                    "GroupingNo", groupingNo
                },
            };
            // The argument shape matches the sorting overload, but the entity-set source decides
            // which type is addressed, so the same four values address different rows on the
            // grouping and sorting sets.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodGroupingSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSorting as DsodSortingSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSortingSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSorting> _source, System.Collections.Generic.IDictionary<string, object> keys)
        {
            // DsodSorting needs TemplateId, DsodId, SetId and SortingNo.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSortingSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSorting as DsodSortingSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSortingSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSorting> _source, string templateId, System.Nullable<decimal> dsodId, System.Nullable<decimal> setId, System.Nullable<decimal> sortingNo)
        {
            // This has the same shape as the grouping key, with SortingNo as the last part.
            // Swapping setId and sortingNo compiles and builds a valid URI for another row.
            System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
            {
                { 
                    "TemplateId", templateId
                },
                { 
                    "DsodId", dsodId
                },
                { 
                    "SetId", setId
                },
                { 
                    "SortingNo", sortingNo
                },
            };
            // Nothing here checks that the set or sorting exists; a missing row only shows up when
            // the query is executed.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSortingSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportStructure as XlrReportStructureSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportStructureSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportStructure> _source, System.Collections.Generic.IDictionary<string, object> keys)
        {
            // XlrReportStructure is keyed by PathId alone.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportStructureSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportStructure as XlrReportStructureSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportStructureSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportStructure> _source, System.Nullable<decimal> pathId)
        {
            // With a single entry the serializer writes just the value, with no property name, as
            // in (n).
            System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
            {
                { 
                    "PathId", pathId
                },
            };
            // pathId is decimal?, and a null value is passed through to the serializer unchanged.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportStructureSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportResult as XlrReportResultSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportResultSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportResult> _source, System.Collections.Generic.IDictionary<string, object> keys)
        {
            // XlrReportResult is keyed by ReportResultId alone; no template part belongs to the
            // key.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportResultSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportResult as XlrReportResultSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportResultSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportResult> _source, System.Nullable<decimal> reportResultId)
        {
            // ReportResultId on its own identifies a result, so results from different templates
            // share one key space.
            System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
            {
                { 
                    "ReportResultId", reportResultId
                },
            };
            // The result row is reached directly by its id, without going through any template or
            // structure path.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportResultSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequest as XlrStructRequestSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequest> _source, System.Collections.Generic.IDictionary<string, object> keys)
        {
            // XlrStructRequest is keyed by StructureRequestId alone.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequest as XlrStructRequestSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequest> _source, System.Nullable<decimal> structureRequestId)
        {
            // The name StructureRequestId also appears as the third part of the
            // DsodStructureRequest key, but this overload addresses XlrStructRequest, where it is
            // the whole key.
            System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
            {
                { 
                    "StructureRequestId", structureRequestId
                },
            };
            // Because the key has a single part, the URI carries only the value, without the
            // StructureRequestId name.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestParent as XlrStructRequestParentSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestParentSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestParent> _source, System.Collections.Generic.IDictionary<string, object> keys)
        {
            // XlrStructRequestParent needs StructureRequestId and ParentNo.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestParentSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestParent as XlrStructRequestParentSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestParentSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestParent> _source, System.Nullable<decimal> structureRequestId, System.Nullable<decimal> parentNo)
        {
            // Parent rows sit under a structure request, so the same parentNo under another
            // structureRequestId addresses a different row.
            System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
            {
                { 
                    "StructureRequestId", structureRequestId
                },
                { 
                    "ParentNo", parentNo
                },
            };
            // Both parts are decimal?, and their order in the signature is StructureRequestId
            // first, then ParentNo.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestParentSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponse as XlrStructResponseSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponse> _source, System.Collections.Generic.IDictionary<string, object> keys)
        {
            // XlrStructResponse is keyed by ResponseId alone.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponse as XlrStructResponseSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponse> _source, System.Nullable<decimal> responseId)
        {
            // A single-part key, so the URI segment holds only the response id value.
            System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
            {
                { 
                    "ResponseId", responseId
                },
            };
            // The node, level and leaf overloads below all start their keys with this ResponseId.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseNode as XlrStructResponseNodeSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseNodeSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseNode> _source, System.Collections.Generic.IDictionary<string, object> keys)
        {
            // XlrStructResponseNode needs ResponseId and NodeId; NodeId is a string.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseNodeSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseNode as XlrStructResponseNodeSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseNodeSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseNode> _source, System.Nullable<decimal> responseId, string nodeId)
        {
            // NodeId is a string, unlike the decimal ResponseId, so it is written as a quoted
            // literal: (ResponseId=r,NodeId='N1'). Quotes inside NodeId are doubled by the
            // serializer.
            System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
            {
                { 
                    "ResponseId", responseId
                },
                { 
                    "NodeId", nodeId
                },
            };
            // The node is found under its response, so a nodeId is only meaningful together with
            // the responseId that owns it.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseNodeSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLevel as XlrStructResponseLevelSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLevelSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLevel> _source, System.Collections.Generic.IDictionary<string, object> keys)
        {
            // XlrStructResponseLevel needs ResponseId and LevelId; LevelId is a string.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLevelSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLevel as XlrStructResponseLevelSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLevelSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLevel> _source, System.Nullable<decimal> responseId, string levelId)
        {
            // Levels and nodes share the ResponseId prefix but are separate entity sets, so a
            // LevelId is never looked up among node ids.
            System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
            {
                { 
                    "ResponseId", responseId
                },
                { 
                    "LevelId", levelId
                },
            };
            // levelId is passed raw and quoted by the serializer. A null levelId is not rejected
            // here.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLevelSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLeaf as XlrStructResponseLeafSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLeafSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLeaf> _source, System.Collections.Generic.IDictionary<string, object> keys)
        {
            // XlrStructResponseLeaf needs ResponseId, NodeId and LeafId.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLeafSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLeaf as XlrStructResponseLeafSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLeafSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLeaf> _source, System.Nullable<decimal> responseId, string nodeId, string leafId)
        {
            // A leaf is addressed inside its node, so nodeId must be the node that owns leafId
            // under the same responseId.
            System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
            {
                { 
                    "ResponseId", responseId
                },
                { 
                    "NodeId", nodeId
                },
                { 
                    "LeafId", leafId
                },
            };
            // nodeId and leafId are both strings, so swapping them compiles and addresses a
            // different leaf or none.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLeafSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateExportInsFile as XlrTemplateExportInsFileSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateExportInsFileSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateExportInsFile> _source, System.Collections.Generic.IDictionary<string, object> keys)
        {
            // XlrTemplateExportInsFile is keyed by a single string, Objkey.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateExportInsFileSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateExportInsFile as XlrTemplateExportInsFileSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateExportInsFileSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateExportInsFile> _source, string objkey)
        {
            // One string entry, so the key is written as a quoted value alone, with quotes inside
            // objkey doubled.
            System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
            {
                { 
                    "Objkey", objkey
                },
            };
            // The key name is Objkey, with only the first letter upper case, as the service
            // declares it.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateExportInsFileSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovProperty as XlrLovPropertySingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovPropertySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovProperty> _source, System.Collections.Generic.IDictionary<string, object> keys)
        {
            // XlrLovProperty is keyed by a single string, Objkey.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovPropertySingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovProperty as XlrLovPropertySingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovPropertySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovProperty> _source, string objkey)
        {
            // The key is the raw objkey; the serializer quotes and escapes it, so callers must not
            // add quotes.
            System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
            {
                { 
                    "Objkey", objkey
                },
            };
            // A null objkey is not rejected here and reaches the serializer as given.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovPropertySingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovDisplayItem as XlrLovDisplayItemSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovDisplayItemSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovDisplayItem> _source, System.Collections.Generic.IDictionary<string, object> keys)
        {
            // XlrLovDisplayItem is keyed by a single string, Objkey.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovDisplayItemSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovDisplayItem as XlrLovDisplayItemSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovDisplayItemSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovDisplayItem> _source, string objkey)
        {
            // Same single Objkey key as the other list-of-values types, but the entity-set source
            // decides which type the value is looked up in.
            System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
            {
                { 
                    "Objkey", objkey
                },
            };
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovDisplayItemSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovSortItem as XlrLovSortItemSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovSortItemSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovSortItem> _source, System.Collections.Generic.IDictionary<string, object> keys)
        {
            // XlrLovSortItem is keyed by a single string, Objkey.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovSortItemSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovSortItem as XlrLovSortItemSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovSortItemSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovSortItem> _source, string objkey)
        {
            // One entry, so the URI carries only the quoted objkey, without the property name.
            System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
            {
                { 
                    "Objkey", objkey
                },
            };
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovSortItemSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovParentItem as XlrLovParentItemSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovParentItemSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovParentItem> _source, System.Collections.Generic.IDictionary<string, object> keys)
        {
            // XlrLovParentItem is keyed by a single string, Objkey.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovParentItemSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovParentItem as XlrLovParentItemSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovParentItemSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovParentItem> _source, string objkey)
        {
            // The objkey must be the one for a parent item; an Objkey from another list-of-values
            // set addresses this set only if the same value exists in it.
            System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
            {
                { 
                    "Objkey", objkey
                },
            };
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovParentItemSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovRequest as XlrLovRequestSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovRequestSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovRequest> _source, System.Collections.Generic.IDictionary<string, object> keys)
        {
            // XlrLovRequest is keyed by a single string, Objkey.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovRequestSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovRequest as XlrLovRequestSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovRequestSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovRequest> _source, string objkey)
        {
            // One quoted string key; the value goes into the URI after escaping by the serializer.
            System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
            {
                { 
                    "Objkey", objkey
                },
            };
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovRequestSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParamInput as XlrTemplateParamInputSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParamInputSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParamInput> _source, System.Collections.Generic.IDictionary<string, object> keys)
        {
            // XlrTemplateParamInput is keyed by a single string, Objkey, not by TemplateId and
            // ParameterNo like XlrTemplateParameter.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParamInputSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParamInput as XlrTemplateParamInputSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParamInputSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParamInput> _source, string objkey)
        {
            // The objkey is passed through as given and written as a quoted literal.
            System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
            {
                { 
                    "Objkey", objkey
                },
            };
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParamInputSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParamValue as XlrTemplateParamValueSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParamValueSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParamValue> _source, System.Collections.Generic.IDictionary<string, object> keys)
        {
            // XlrTemplateParamValue is keyed by a single string, Objkey.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParamValueSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParamValue as XlrTemplateParamValueSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParamValueSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParamValue> _source, string objkey)
        {
            // Single string key entry, so the segment holds just the quoted value.
            System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
            {
                { 
                    "Objkey", objkey
                },
            };
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParamValueSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportPublishRequest as XlrReportPublishRequestSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportPublishRequestSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportPublishRequest> _source, System.Collections.Generic.IDictionary<string, object> keys)
        {
            // XlrReportPublishRequest is keyed by a single string, Objkey.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportPublishRequestSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportPublishRequest as XlrReportPublishRequestSingle specified by key from an entity set
        /// </summary>
        /// <param name="_source">Source entity set</param>
        /// <returns>Target entity with the specified key</returns>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportPublishRequestSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportPublishRequest> _source, string objkey)
        {
            // One entry named Objkey; the serializer writes the value alone, quoted.
            System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
            {
                { 
                    "Objkey", objkey
                },
            };
            // Composing the key only builds the URI; whether the row exists is learned when the
            // query is executed.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportPublishRequestSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplate
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateSingle XlrTemplate_DefaultCopy(this Microsoft.OData.Client.DataServiceQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplate> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateCopyValues CopyValues)
        {
            // This overload is bound to one entity, so _source is normally a key-addressed query
            // from ByKey, and the function name is appended after that entity's path.
            if ((_source.IsComposable == false))
            {
                // Thrown before anything is appended when _source already ends in a function built
                // with isComposable false, such as one made by the _Default or _DefaultCopy
                // methods here. No URI is built and no request is made.
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // CreateFunctionQuerySingle receives false, so the query it builds is marked
            // non-composable. Any extension in this class that later gets that query as its source
            // fails its IsComposable guard and throws NotSupportedException instead of appending
            // to the URI.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplate>("WeltadorApp.BrClientReportExecutionHandler.XlrTemplate_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplate
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateSingle XlrTemplate_DefaultCopy(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplate> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateCopyValues CopyValues)
        {
            // A set query taken directly from the context passes this check. A set query that ends
            // in a function built with isComposable false does not.
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This calls the same service function as the entity-bound overload, but appends it to
            // the entity-set URI, so the function is bound to the collection rather than to one
            // row. The qualifier WeltadorApp.BrClientReportExecutionHandler is the service schema
            // namespace and must match the service metadata exactly. It does not follow the C#
            // namespace, so renaming C# types leaves it unchanged.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplate>("WeltadorApp.BrClientReportExecutionHandler.XlrTemplate_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplate
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateSingle XlrTemplate_Default(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplate> _source)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This function takes no parameters, so only its qualified name is added to the set
            // URI. The result is marked non-composable, so nothing that checks IsComposable can be
            // chained after it.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplate>("WeltadorApp.BrClientReportExecutionHandler.XlrTemplate_Default", false));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateFile
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateFileSingle XlrTemplateFile_DefaultCopy(this Microsoft.OData.Client.DataServiceQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateFile> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateFileCopyValues CopyValues)
        {
            // Entity-bound form: the function name follows the file's FileId path, and CopyValues
            // is written into the request URI as a function parameter.
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The parameter name CopyValues is sent exactly as written and must equal the
            // function's parameter name in the service metadata. The function is invoked with GET,
            // so the whole CopyValues value travels in the URL.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateFileSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateFile>("WeltadorApp.BrClientReportExecutionHandler.XlrTemplateFile_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateFile
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateFileSingle XlrTemplateFile_DefaultCopy(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateFile> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateFileCopyValues CopyValues)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Set-bound form of XlrTemplateFile_DefaultCopy. It uses the same qualified name and
            // is likewise marked non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateFileSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateFile>("WeltadorApp.BrClientReportExecutionHandler.XlrTemplateFile_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateFile
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateFileSingle XlrTemplateFile_Default(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateFile> _source)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Set-bound with no parameters; the returned query cannot take further composable
            // calls.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateFileSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateFile>("WeltadorApp.BrClientReportExecutionHandler.XlrTemplateFile_Default", false));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParameter
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParameterSingle XlrTemplateParameter_DefaultCopy(this Microsoft.OData.Client.DataServiceQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParameter> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParameterCopyValues CopyValues)
        {
            // The entity-bound form expects _source to address one parameter through its
            // TemplateId and ParameterNo key.
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // CopyValues is carried as a URI operation parameter under the name CopyValues, and
            // the call is marked non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParameterSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParameter>("WeltadorApp.BrClientReportExecutionHandler.XlrTemplateParameter_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParameter
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParameterSingle XlrTemplateParameter_DefaultCopy(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParameter> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParameterCopyValues CopyValues)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Set-bound: the function follows the entity-set URI instead of a key segment.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParameterSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParameter>("WeltadorApp.BrClientReportExecutionHandler.XlrTemplateParameter_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParameter
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParameterSingle XlrTemplateParameter_Default(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParameter> _source)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // No parameters are passed. The result is non-composable, so it must be executed
            // before anything else is addressed from it.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParameterSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParameter>("WeltadorApp.BrClientReportExecutionHandler.XlrTemplateParameter_Default", false));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.Dsod
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSingle Dsod_DefaultCopy(this Microsoft.OData.Client.DataServiceQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.Dsod> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCopyValues CopyValues)
        {
            // The entity-bound form expects _source to address one Dsod through TemplateId and
            // DsodId.
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The qualified name and the CopyValues parameter name must both match the service
            // metadata; a mismatch only shows up when the query is executed.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.Dsod>("WeltadorApp.BrClientReportExecutionHandler.Dsod_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.Dsod
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSingle Dsod_DefaultCopy(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.Dsod> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCopyValues CopyValues)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Set-bound form; the service receives the function on the collection URI.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.Dsod>("WeltadorApp.BrClientReportExecutionHandler.Dsod_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.Dsod
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSingle Dsod_Default(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.Dsod> _source)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The returned query is marked non-composable, and the guards in this class reject it
            // as a source.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.Dsod>("WeltadorApp.BrClientReportExecutionHandler.Dsod_Default", false));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSet
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSetSingle DsodSet_DefaultCopy(this Microsoft.OData.Client.DataServiceQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSet> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSetCopyValues CopyValues)
        {
            // The entity-bound form expects _source to address one DsodSet through its three-part
            // key.
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // CopyValues goes into the URI, and the call is marked non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSetSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSet>("WeltadorApp.BrClientReportExecutionHandler.DsodSet_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSet
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSetSingle DsodSet_DefaultCopy(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSet> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSetCopyValues CopyValues)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Set-bound form of DsodSet_DefaultCopy with the same qualified name.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSetSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSet>("WeltadorApp.BrClientReportExecutionHandler.DsodSet_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSet
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSetSingle DsodSet_Default(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSet> _source)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Set-bound with no parameters, and non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSetSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSet>("WeltadorApp.BrClientReportExecutionHandler.DsodSet_Default", false));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodStructureRequest
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodStructureRequestSingle DsodStructureRequest_DefaultCopy(this Microsoft.OData.Client.DataServiceQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodStructureRequest> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodStructureRequestCopyValues CopyValues)
        {
            // The entity-bound form expects _source to address one DsodStructureRequest through
            // TemplateId, DsodId and StructureRequestId.
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The function name follows the addressed row's path. CopyValues is written into the
            // URI under that exact name.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodStructureRequestSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodStructureRequest>("WeltadorApp.BrClientReportExecutionHandler.DsodStructureRequest_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodStructureRequest
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodStructureRequestSingle DsodStructureRequest_DefaultCopy(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodStructureRequest> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodStructureRequestCopyValues CopyValues)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Set-bound form; it is appended to the collection URI rather than to a key segment.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodStructureRequestSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodStructureRequest>("WeltadorApp.BrClientReportExecutionHandler.DsodStructureRequest_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodStructureRequest
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodStructureRequestSingle DsodStructureRequest_Default(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodStructureRequest> _source)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // No parameters are passed, and the result is non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodStructureRequestSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodStructureRequest>("WeltadorApp.BrClientReportExecutionHandler.DsodStructureRequest_Default", false));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodDisplayItem
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodDisplayItemSingle DsodDisplayItem_DefaultCopy(this Microsoft.OData.Client.DataServiceQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodDisplayItem> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodDisplayItemCopyValues CopyValues)
        {
            // The entity-bound form expects _source to address one DsodDisplayItem through its
            // four-part key.
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // CopyValues travels in the URI, and the call is marked non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodDisplayItemSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodDisplayItem>("WeltadorApp.BrClientReportExecutionHandler.DsodDisplayItem_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodDisplayItem
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodDisplayItemSingle DsodDisplayItem_DefaultCopy(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodDisplayItem> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodDisplayItemCopyValues CopyValues)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Set-bound form with the same qualified function name.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodDisplayItemSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodDisplayItem>("WeltadorApp.BrClientReportExecutionHandler.DsodDisplayItem_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodDisplayItem
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodDisplayItemSingle DsodDisplayItem_Default(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodDisplayItem> _source)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Set-bound with no parameters, and non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodDisplayItemSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodDisplayItem>("WeltadorApp.BrClientReportExecutionHandler.DsodDisplayItem_Default", false));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteria
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteriaSingle DsodCriteria_DefaultCopy(this Microsoft.OData.Client.DataServiceQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteria> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteriaCopyValues CopyValues)
        {
            // The entity-bound form expects _source to address one DsodCriteria through
            // TemplateId, DsodId, SetId and FunctionNo.
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // CopyValues is written into the request URI, and the result cannot be composed
            // further.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteriaSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteria>("WeltadorApp.BrClientReportExecutionHandler.DsodCriteria_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteria
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteriaSingle DsodCriteria_DefaultCopy(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteria> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteriaCopyValues CopyValues)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Set-bound form of DsodCriteria_DefaultCopy.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteriaSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteria>("WeltadorApp.BrClientReportExecutionHandler.DsodCriteria_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteria
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteriaSingle DsodCriteria_Default(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteria> _source)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Set-bound with no parameters, and non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteriaSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteria>("WeltadorApp.BrClientReportExecutionHandler.DsodCriteria_Default", false));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodGrouping
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodGroupingSingle DsodGrouping_DefaultCopy(this Microsoft.OData.Client.DataServiceQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodGrouping> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodGroupingCopyValues CopyValues)
        {
            // The entity-bound form expects _source to address one DsodGrouping through its
            // four-part key.
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The qualified name must match the service metadata; the false argument marks the
            // call non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodGroupingSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodGrouping>("WeltadorApp.BrClientReportExecutionHandler.DsodGrouping_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodGrouping
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodGroupingSingle DsodGrouping_DefaultCopy(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodGrouping> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodGroupingCopyValues CopyValues)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Set-bound form; it follows the collection URI.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodGroupingSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodGrouping>("WeltadorApp.BrClientReportExecutionHandler.DsodGrouping_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodGrouping
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodGroupingSingle DsodGrouping_Default(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodGrouping> _source)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // No parameters are passed, and the result is non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodGroupingSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodGrouping>("WeltadorApp.BrClientReportExecutionHandler.DsodGrouping_Default", false));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSorting
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSortingSingle DsodSorting_DefaultCopy(this Microsoft.OData.Client.DataServiceQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSorting> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSortingCopyValues CopyValues)
        {
            // The entity-bound form expects _source to address one DsodSorting through its
            // four-part key.
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // CopyValues goes into the URI under that exact name.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSortingSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSorting>("WeltadorApp.BrClientReportExecutionHandler.DsodSorting_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSorting
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSortingSingle DsodSorting_DefaultCopy(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSorting> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSortingCopyValues CopyValues)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Set-bound form of DsodSorting_DefaultCopy.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSortingSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSorting>("WeltadorApp.BrClientReportExecutionHandler.DsodSorting_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSorting
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSortingSingle DsodSorting_Default(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSorting> _source)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Set-bound with no parameters, and non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSortingSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSorting>("WeltadorApp.BrClientReportExecutionHandler.DsodSorting_Default", false));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportStructure
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportStructureSingle XlrReportStructure_DefaultCopy(this Microsoft.OData.Client.DataServiceQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportStructure> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportStructureCopyValues CopyValues)
        {
            // The entity-bound form expects _source to address one XlrReportStructure by PathId.
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // CopyValues is a URI operation parameter, and the call is marked non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportStructureSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportStructure>("WeltadorApp.BrClientReportExecutionHandler.XlrReportStructure_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportStructure
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportStructureSingle XlrReportStructure_DefaultCopy(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportStructure> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportStructureCopyValues CopyValues)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Set-bound form with the same qualified name.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportStructureSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportStructure>("WeltadorApp.BrClientReportExecutionHandler.XlrReportStructure_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportStructure
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportStructureSingle XlrReportStructure_Default(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportStructure> _source)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // No parameters are passed, and the result is non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportStructureSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportStructure>("WeltadorApp.BrClientReportExecutionHandler.XlrReportStructure_Default", false));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportResult
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportResultSingle XlrReportResult_DefaultCopy(this Microsoft.OData.Client.DataServiceQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportResult> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportResultCopyValues CopyValues)
        {
            // The entity-bound form expects _source to address one XlrReportResult by
            // ReportResultId.
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The function follows that result's path, and CopyValues is written into the URI.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportResultSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportResult>("WeltadorApp.BrClientReportExecutionHandler.XlrReportResult_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportResult
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportResultSingle XlrReportResult_DefaultCopy(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportResult> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportResultCopyValues CopyValues)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Set-bound form; it is appended to the collection URI.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportResultSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportResult>("WeltadorApp.BrClientReportExecutionHandler.XlrReportResult_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportResult
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportResultSingle XlrReportResult_Default(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportResult> _source)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Set-bound with no parameters, and non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportResultSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportResult>("WeltadorApp.BrClientReportExecutionHandler.XlrReportResult_Default", false));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequest
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestSingle XlrStructRequest_DefaultCopy(this Microsoft.OData.Client.DataServiceQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequest> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestCopyValues CopyValues)
        {
            // The entity-bound form expects _source to address one XlrStructRequest by
            // StructureRequestId.
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // CopyValues travels in the URI, and the result cannot take further composable calls.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequest>("WeltadorApp.BrClientReportExecutionHandler.XlrStructRequest_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequest
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestSingle XlrStructRequest_DefaultCopy(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequest> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestCopyValues CopyValues)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Set-bound form of XlrStructRequest_DefaultCopy.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequest>("WeltadorApp.BrClientReportExecutionHandler.XlrStructRequest_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequest
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestSingle XlrStructRequest_Default(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequest> _source)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // No parameters are passed, and the result is non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequest>("WeltadorApp.BrClientReportExecutionHandler.XlrStructRequest_Default", false));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestParent
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestParentSingle XlrStructRequestParent_DefaultCopy(this Microsoft.OData.Client.DataServiceQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestParent> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestParentCopyValues CopyValues)
        {
            // The entity-bound form expects _source to address one XlrStructRequestParent by
            // StructureRequestId and ParentNo.
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The qualified name and the CopyValues name must match the service metadata.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestParentSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestParent>("WeltadorApp.BrClientReportExecutionHandler.XlrStructRequestParent_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestParent
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestParentSingle XlrStructRequestParent_DefaultCopy(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestParent> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestParentCopyValues CopyValues)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Set-bound form; it follows the collection URI.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestParentSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestParent>("WeltadorApp.BrClientReportExecutionHandler.XlrStructRequestParent_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestParent
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestParentSingle XlrStructRequestParent_Default(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestParent> _source)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Set-bound with no parameters, and non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestParentSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestParent>("WeltadorApp.BrClientReportExecutionHandler.XlrStructRequestParent_Default", false));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponse
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseSingle XlrStructResponse_DefaultCopy(this Microsoft.OData.Client.DataServiceQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponse> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseCopyValues CopyValues)
        {
            // The entity-bound form expects _source to address one XlrStructResponse by
            // ResponseId.
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // CopyValues goes into the URI, and the call is marked non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponse>("WeltadorApp.BrClientReportExecutionHandler.XlrStructResponse_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponse
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseSingle XlrStructResponse_DefaultCopy(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponse> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseCopyValues CopyValues)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Set-bound form with the same qualified name.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponse>("WeltadorApp.BrClientReportExecutionHandler.XlrStructResponse_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponse
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseSingle XlrStructResponse_Default(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponse> _source)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // No parameters are passed, and the result is non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponse>("WeltadorApp.BrClientReportExecutionHandler.XlrStructResponse_Default", false));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseNode
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseNodeSingle XlrStructResponseNode_DefaultCopy(this Microsoft.OData.Client.DataServiceQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseNode> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseNodeCopyValues CopyValues)
        {
            // The entity-bound form expects _source to address one node by ResponseId and the
            // string NodeId.
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The function name follows the node's path, and CopyValues is written into the URI.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseNodeSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseNode>("WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseNode_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseNode
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseNodeSingle XlrStructResponseNode_DefaultCopy(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseNode> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseNodeCopyValues CopyValues)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Set-bound form of XlrStructResponseNode_DefaultCopy.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseNodeSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseNode>("WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseNode_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseNode
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseNodeSingle XlrStructResponseNode_Default(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseNode> _source)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Set-bound with no parameters, and non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseNodeSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseNode>("WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseNode_Default", false));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLevel
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLevelSingle XlrStructResponseLevel_DefaultCopy(this Microsoft.OData.Client.DataServiceQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLevel> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLevelCopyValues CopyValues)
        {
            // The entity-bound form expects _source to address one level by ResponseId and the
            // string LevelId.
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // CopyValues travels in the URI under that exact name.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLevelSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLevel>("WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseLevel_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLevel
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLevelSingle XlrStructResponseLevel_DefaultCopy(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLevel> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLevelCopyValues CopyValues)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Set-bound form; it is appended to the collection URI.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLevelSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLevel>("WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseLevel_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLevel
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLevelSingle XlrStructResponseLevel_Default(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLevel> _source)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // No parameters are passed, and the result is non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLevelSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLevel>("WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseLevel_Default", false));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLeaf
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLeafSingle XlrStructResponseLeaf_DefaultCopy(this Microsoft.OData.Client.DataServiceQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLeaf> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLeafCopyValues CopyValues)
        {
            // The entity-bound form expects _source to address one leaf by ResponseId, NodeId and
            // LeafId.
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The qualified name must match the service metadata, and the call is marked
            // non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLeafSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLeaf>("WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseLeaf_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLeaf
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLeafSingle XlrStructResponseLeaf_DefaultCopy(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLeaf> _source, Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLeafCopyValues CopyValues)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Set-bound form of XlrStructResponseLeaf_DefaultCopy.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLeafSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLeaf>("WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseLeaf_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter(@"CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLeaf
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLeafSingle XlrStructResponseLeaf_Default(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLeaf> _source)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Set-bound with no parameters, and non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLeafSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructResponseLeaf>("WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseLeaf_Default", false));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateExportInsFile
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateExportInsFileSingle XlrTemplateExportInsFile_Default(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateExportInsFile> _source)
        {
            // The guard runs before the name is appended, so a non-composable source fails here
            // without building a URI.
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Bound to the XlrTemplateExportInsFile collection, with no parameters; the result is
            // non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateExportInsFileSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateExportInsFile>("WeltadorApp.BrClientReportExecutionHandler.XlrTemplateExportInsFile_Default", false));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovProperty
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovPropertySingle XlrLovProperty_Default(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovProperty> _source)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Bound to the XlrLovProperty collection, with no parameters; the result is
            // non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovPropertySingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovProperty>("WeltadorApp.BrClientReportExecutionHandler.XlrLovProperty_Default", false));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovDisplayItem
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovDisplayItemSingle XlrLovDisplayItem_Default(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovDisplayItem> _source)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Bound to the XlrLovDisplayItem collection, with no parameters; the qualified name
            // must match the service metadata.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovDisplayItemSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovDisplayItem>("WeltadorApp.BrClientReportExecutionHandler.XlrLovDisplayItem_Default", false));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovSortItem
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovSortItemSingle XlrLovSortItem_Default(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovSortItem> _source)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Bound to the XlrLovSortItem collection, with no parameters; the result is
            // non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovSortItemSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovSortItem>("WeltadorApp.BrClientReportExecutionHandler.XlrLovSortItem_Default", false));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovParentItem
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovParentItemSingle XlrLovParentItem_Default(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovParentItem> _source)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Bound to the XlrLovParentItem collection, with no parameters; the result is
            // non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovParentItemSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovParentItem>("WeltadorApp.BrClientReportExecutionHandler.XlrLovParentItem_Default", false));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovRequest
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovRequestSingle XlrLovRequest_Default(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovRequest> _source)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Bound to the XlrLovRequest collection, with no parameters; the result cannot take
            // further composable calls.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovRequestSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovRequest>("WeltadorApp.BrClientReportExecutionHandler.XlrLovRequest_Default", false));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParamInput
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParamInputSingle XlrTemplateParamInput_Default(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParamInput> _source)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Bound to the XlrTemplateParamInput collection, with no parameters; the result is
            // non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParamInputSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParamInput>("WeltadorApp.BrClientReportExecutionHandler.XlrTemplateParamInput_Default", false));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParamValue
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParamValueSingle XlrTemplateParamValue_Default(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParamValue> _source)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Bound to the XlrTemplateParamValue collection, with no parameters; the result is
            // non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParamValueSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParamValue>("WeltadorApp.BrClientReportExecutionHandler.XlrTemplateParamValue_Default", false));
        }
        
        /// <summary>
        /// Retrieves an entity that represents an instance of Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportPublishRequest
        /// </summary>
        public static Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportPublishRequestSingle XlrReportPublishRequest_Default(this Microsoft.OData.Client.DataServiceQuery<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportPublishRequest> _source)
        {
            if ((_source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Bound to the XlrReportPublishRequest collection, with no parameters; the result is
            // non-composable.
            return new Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportPublishRequestSingle(_source.CreateFunctionQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrReportPublishRequest>("WeltadorApp.BrClientReportExecutionHandler.XlrReportPublishRequest_Default", false));
        }
        
        /// <summary>
        /// Publish action for a template
        /// </summary>
        public static Microsoft.OData.Client.DataServiceActionQuery XlrTemplate_Publish(this Microsoft.OData.Client.DataServiceQuerySingle<Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplate> _source)
        {
            // Publish is bound to a single template, so _source must address one entity, normally
            // one built with ByKey. A source produced by a non-composable function call is
            // rejected here.
            if ((_source.IsComposable == false))
            {
                // Thrown without building the action URI, so no request is made when the source
                // query cannot be composed.
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // AppendRequestUri adds the qualified action name after the template's own path,
            // giving a URI of the form
            // <set>('T1')/WeltadorApp.BrClientReportExecutionHandler.XlrTemplate_Publish. The
            // action query shares _source.Context and sends nothing until it is executed. As an
            // OData action it is invoked with POST, and the non-generic DataServiceActionQuery
            // carries no result type.
            return new Microsoft.OData.Client.DataServiceActionQuery(_source.Context, _source.AppendRequestUri("WeltadorApp.BrClientReportExecutionHandler.XlrTemplate_Publish"));
        }
    }
}
