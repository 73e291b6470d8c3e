// Generated Structure
using System.Linq;
using Weltador.Application.Br.Authenticator.Interfaces;
using Weltador.Application.Br.Server.Interfaces;

namespace Weltador.Application.Br.Server.Impl
{
    public partial class BrClientReportDesignService : Interfaces.IBrClientReportDesignService, Authenticator.Interfaces.IServiceBase
    {
        /// <summary>
        /// Custom Options 
        /// </summary>
        private static readonly int maxODataQueryLength = 2000;
        
        /// <summary>
        /// Session context
        /// </summary>
        private readonly ISessionContext sessionContext;

        /// <summary>
        /// ServerService Uri
        /// </summary>
        private string brClientReportDesignProjectionUriString = "{0}/{1}/ifsapplications/projection/{2}/" +
            "BrClientReportDesignHandler.svc";

        /// <summary>
        /// Initializes a new instance of the <see cref="BrClientReportDesignService"/> class.
        /// </summary>  
        /// <param name="sessionContext">Session Context</param> 
        public BrClientReportDesignService(ISessionContext sessionContext)
        {
            // Keeps the session context that each method passes to ServiceUtil.CheckAuthorized,
            // both as the first argument and inside the AuthorizationInfo. Every read in this
            // class is therefore checked against the session given here.
            this.sessionContext = sessionContext;
        }
        
        /// <inheritdoc/>
        public string ServerServiceName
        {       
            // A fixed name returned through the interface. It matches the handler segment at the
            // end of the projection URI format string held by this class.
            get { return "BrClientReportDesignHandler"; }
        }
        
        /// <inheritdoc/>
        public Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrSourceNavigator> ListSourceNavigator(ICrudContainer<IBrClientReportDesignService> crudContainer)
        {
            // The cast comes first, so a null or wrong container throws InvalidOperationException
            // from CastContainer before any authorization check or request is made.
            BrClientReportDesignCrudContainer crudContainerImpl = this.CastContainer(crudContainer);
        
            // The check describes a Read on the XlrSourceNavigator entity type with an empty
            // Action. Authorization is therefore asked per entity type, not per named operation.
            ServiceUtil.CheckAuthorized(this.sessionContext, new Authorizer.AuthorizationInfo
            {
                SessionContext = this.sessionContext,
                Interface = typeof(IBrClientReportDesignService),
                Entity = typeof(BrClientReportDesignHandler.XlrSourceNavigator),
                Action = string.Empty,
                CrudAction = Enumerations.CrudEnum.Read
            });
        
            // Wraps the container's XlrSourceNavigatorSet query in a new DataServiceCollection.
            // Building a DataServiceCollection from a query enumerates it, so the rows are
            // requested here and come back tracked by the context that owns the query.
            return new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrSourceNavigator>(crudContainerImpl.Container.XlrSourceNavigatorSet);
        }
        
        /// <inheritdoc/>
        public Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMap> GetXlrFactMap(
            ICrudContainer<IBrClientReportDesignService> crudContainer,
            System.Collections.Generic.Dictionary<string, object> whereCondition,
            bool expand = false,
            System.Type[] expandTypes = null)
        {
            // Same cast rule as the other reads: a foreign or null container fails here, before
            // authorization or any query is built.
            BrClientReportDesignCrudContainer crudContainerImpl = this.CastContainer(crudContainer);
        
            // Only XlrFactMap is checked. The child types named in expandTypes are queued and
            // loaded below without an authorization call of their own.
            ServiceUtil.CheckAuthorized(this.sessionContext, new Authorizer.AuthorizationInfo
            {
                SessionContext = this.sessionContext,
                Interface = typeof(IBrClientReportDesignService),
                Entity = typeof(BrClientReportDesignHandler.XlrFactMap),
                Action = string.Empty,
                CrudAction = Enumerations.CrudEnum.Read
            });
        
            // preDataFetch selects which half of FetchDataQueries runs. True queues the fact-level
            // queries. False queues the parameter, argument and dimension-source queries, whose
            // filters need fact and dimension ids that only the first fetch provides.
            bool preDataFetch = true;
            // Only a FactId entry starts the first pass. Its value must be a List<string> whose
            // first element is the field name for the filter, followed by the ids. Any other value
            // type throws InvalidCastException at the cast, and a null whereCondition throws
            // NullReferenceException at Count. Without a FactId entry, no fact-level queries are
            // queued before the first fetch.
            if (whereCondition.Count > 0 && whereCondition.ContainsKey("FactId"))
            {
                var factIds = (System.Collections.Generic.List<string>)whereCondition["FactId"];
                // Example: ["FactId","F1","F2"] queues each fact-level query with the $filter "
                // FactId  eq 'F1' or FactId eq 'F2'". A list with fewer than two elements has no
                // ids after the field name, so the queries are queued with no filter.
                crudContainerImpl = GetQueriesForEntities(crudContainerImpl, factIds, expandTypes, preDataFetch);
            }

            // First fetch. The second pass reads XlrFactMapSet and XlrFactMapDimSet to build its
            // id filters, so this fetch has to come before the next GetQueriesForEntities call.
            crudContainerImpl.FetchResultsAsync();
            preDataFetch = false;
            // The second pass passes null ids, so GetQueriesForEntities calls FetchDataQueries
            // exactly once with preDataFetch false. That call empties the fact-level query lists
            // and queues the parameter and dimension-source queries filtered by the ids just
            // fetched.
            crudContainerImpl = GetQueriesForEntities(crudContainerImpl, null, expandTypes, preDataFetch);
            // Second fetch, for the queries queued by the second pass. After it, the sets read by
            // the expansion below hold both passes' results.
            crudContainerImpl.FetchResultsAsync();
        
            // Expansion runs only when facts came back, expand is true and expandTypes is given.
            // Otherwise the facts are returned without their child collections being loaded here.
            // Each child collection is filled by filtering a set the two fetches already filled,
            // one fact at a time.
            if (crudContainerImpl.XlrFactMapSet.Count > 0 && expand && expandTypes != null)
            {
                // Load all the child elements
                foreach (var fact in crudContainerImpl.XlrFactMapSet)
                {
                    // Fact items are linked by FactId. This load must stay ahead of the two
                    // parameter blocks below, which walk fact.Items.
                    if (expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapItem)))
                    {
                        fact.Items.Load(crudContainerImpl.XlrFactMapItemSet.Where(p => p.FactId == fact.FactId));
                    }
                    // Needs both the item type and the parameter type. Requesting only the
                    // parameter type attaches nothing, because fact.Items was not loaded.
                    if (expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapItem))
                        && expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam)))
                    {
                        foreach (var factItem in fact.Items)
                        {
                            // Params are matched to a fact item by Id and ItemId. The same param set
                            // is filtered by Id and ItemId for dimension items further down.
                            factItem.ParamFunctions.Load(crudContainerImpl.XlrFactMapDimItemFunctionalParamSet.Where(p => p.Id == factItem.FactId && p.ItemId == factItem.FactItemId));
                        }
                    }
                    // Arguments hang off the parameters loaded in the block above and are matched
                    // on the three-part key Id, ItemId and FunctionId. All three types must be
                    // requested, and this block must follow the parameter block.
                    if (expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapItem))
                        && expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam))
                        && expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParamArgs)))
                    {
                        foreach (var factItem in fact.Items)
                        {
                            foreach (var factItemFuncParam in factItem.ParamFunctions)
                            {
                                factItemFuncParam.Args.Load(crudContainerImpl.XlrFactMapDimItemFunctionalParamArgsSet.Where(p =>
                                    p.Id == factItemFuncParam.Id && p.ItemId == factItemFuncParam.ItemId && p.FunctionId == factItemFuncParam.FunctionId));
                            }
                        }
                    }
                    // Dimensions are matched by FactId and loaded before the loop, which walks the
                    // collection just filled.
                    if (expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDim)))
                    {
                        fact.Dimensions.Load(crudContainerImpl.XlrFactMapDimSet.Where(p => p.FactId == fact.FactId));
                        foreach (var factDim in fact.Dimensions)
                        {
                            // Dimension items use a two-part key, FactId plus DimensionId. Items
                            // of a dimension that appears under several facts therefore attach
                            // only to the fact they carry.
                            if (expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDimItem)))
                            {
                                factDim.Items.Load(crudContainerImpl.XlrFactMapDimItemSet.Where(p =>
                                    p.FactId == factDim.FactId && p.DimensionId == factDim.DimensionId));
                            }
                            if (expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDimItem))
                                && expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam)))
                            {
                                // For dimension items, the parameter Id is matched to the item's
                                // DimensionId and ItemId to its DimensionItemId. This is why the
                                // second pass puts dimension ids, not only fact ids, into its Id
                                // filter.
                                foreach (var dimItem in factDim.Items)
                                {
                                    dimItem.ParamFunctions.Load(crudContainerImpl.XlrFactMapDimItemFunctionalParamSet.Where(p => p.Id == dimItem.DimensionId && p.ItemId == dimItem.DimensionItemId));
                                }
                            }
                            // Uses the same three-part argument key as the fact-item branch,
                            // applied to parameters of dimension items. It depends on the
                            // dimension items and their parameters having been loaded in the two
                            // blocks above.
                            if (expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDimItem))
                                && expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam))
                                && expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParamArgs)))
                            {
                                foreach (var dimItem in factDim.Items)
                                {
                                    foreach (var dimItemFuncParam in dimItem.ParamFunctions)
                                    {
                                        dimItemFuncParam.Args.Load(crudContainerImpl.XlrFactMapDimItemFunctionalParamArgsSet.Where(p =>
                                            p.Id == dimItemFuncParam.Id && p.ItemId == dimItemFuncParam.ItemId && p.FunctionId == dimItemFuncParam.FunctionId));
                                    }
                                }
                            }
                            // Detail dimension items use the dimension's FactId and DimensionId
                            // key and are loaded whether or not the other dimension children are
                            // requested.
                            if (expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDetailDimItem)))
                            {
                                factDim.DetailDimItems.Load(crudContainerImpl.XlrFactMapDetailDimItemSet.Where(p =>
                                    p.FactId == factDim.FactId && p.DimensionId == factDim.DimensionId));
                            }
                            // Dimension map sources use the same FactId and DimensionId key. The
                            // hint item and index blocks below walk them, so this load comes
                            // first.
                            if (expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDimSource)))
                            {
                                factDim.MapSources.Load(crudContainerImpl.XlrFactMapDimSourceSet.Where(p =>
                                        p.FactId == factDim.FactId && p.DimensionId == factDim.DimensionId));
                            }
                            if (expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDimSource))
                                && expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDimSourceHintItem)))
                            {
                                // Dimension-source hint items carry no FactId in the match. They
                                // pair on DimensionId and on SourceType, converted to text with
                                // ToString to compare with the dimension source's value. The same
                                // hint items attach to every fact that maps that dimension and
                                // source type.
                                foreach (var dimMapSource in factDim.MapSources)
                                {
                                    dimMapSource.HintItems.Load(crudContainerImpl.XlrFactMapDimSourceHintItemSet.Where(p => p.DimensionId == dimMapSource.DimensionId 
                                        && p.SourceType.ToString() == dimMapSource.SourceType));
                                }
                            }
                            if (expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDimSource))
                                && expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDimSourceIndex)))
                            {
                                // Dimension-source indexes use the same DimensionId and SourceType
                                // match as the hint items, including the ToString conversion.
                                foreach (var dimMapSource in factDim.MapSources)
                                {
                                    dimMapSource.Indexes.Load(crudContainerImpl.XlrFactMapDimSourceIndexSet.Where(p => p.DimensionId == dimMapSource.DimensionId
                                        && p.SourceType.ToString() == dimMapSource.SourceType));
                                }
                            }
                        }
                    }
                    // Fact-level map sources are matched by FactId. The three source blocks below
                    // walk fact.MapSources, so they rely on this load.
                    if (expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapSource)))
                    {
                        fact.MapSources.Load(crudContainerImpl.XlrFactMapSourceSet.Where(p => p.FactId == fact.FactId));
                    }
                    if (expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapSource))
                        && expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapSourceHintItem)))
                    {
                        // Here SourceType is compared directly, without ToString, together with
                        // FactId.
                        foreach (var factMapSource in fact.MapSources)
                        {
                            factMapSource.HintItems.Load(crudContainerImpl.XlrFactMapSourceHintItemSet.Where(p => p.FactId == factMapSource.FactId && p.SourceType == factMapSource.SourceType));
                        }
                    }
                    if (expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapSource))
                        && expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapSourceIndex)))
                    {
                        // Indexes of a fact source are keyed by FactId and SourceType. The
                        // index-item block below walks the indexes loaded here.
                        foreach (var factMapSource in fact.MapSources)
                        {
                            factMapSource.Indexes.Load(crudContainerImpl.XlrFactMapSourceIndexSet.Where(p => p.FactId == factMapSource.FactId && p.SourceType == factMapSource.SourceType));
                        }
                    }
                    if (expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapSource))
                        && expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapSourceIndex))
                        && expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapSourceIxItem)))
                    {
                        // Index items need the index's FactId, SourceType and IndexName. This
                        // block requires the source and index types as well and must follow the
                        // index block.
                        foreach (var factMapSource in fact.MapSources)
                        {
                            foreach (var factMapSourceIndex in factMapSource.Indexes)
                            {
                                factMapSourceIndex.Items.Load(crudContainerImpl.XlrFactMapSourceIxItemSet.Where(p => 
                                    p.FactId == factMapSourceIndex.FactId && p.SourceType == factMapSourceIndex.SourceType && p.IndexName == factMapSourceIndex.IndexName));
                            }
                        }
                    }
                    // Zoom-in items, drill-down items, zoom-in URLs and drill-down URLs are each
                    // matched by FactId alone.
                    if (expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapZoomInItem)))
                    {
                        fact.ZoomInItems.Load(crudContainerImpl.XlrFactMapZoomInItemSet.Where(p => p.FactId == fact.FactId));
                    }
                    if (expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDrillDownItem)))
                    {
                        fact.DrillDownItems.Load(crudContainerImpl.XlrFactMapDrillDownItemSet.Where(p => p.FactId == fact.FactId));
                    }
                    if (expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapZoomInUrl)))
                    {
                        fact.ZoomInUrls.Load(crudContainerImpl.XlrFactMapZoomInUrlSet.Where(p => p.FactId == fact.FactId));
                    }
                    if (expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapZoomInUrl))
                        && expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapZoomInUrlItem)))
                    {
                        // URL items are matched by their URL's FactId and UrlNo, so they can only
                        // be loaded after fact.ZoomInUrls is filled above.
                        foreach (var factZoomInUrl in fact.ZoomInUrls)
                        {
                            factZoomInUrl.ZoomInUrlItems.Load(crudContainerImpl.XlrFactMapZoomInUrlItemSet.Where(p => 
                                p.FactId == factZoomInUrl.FactId && p.UrlNo == factZoomInUrl.UrlNo));
                        }
                    }
                    if (expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDrillDownUrl)))
                    {
                        fact.DrillDownUrls.Load(crudContainerImpl.XlrFactMapDrillDownUrlSet.Where(p => p.FactId == fact.FactId));
                    }
                    if (expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDrillDownUrl))
                        && expandTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem)))
                    {
                        // Same FactId and UrlNo pairing for drill-down URL items, which depends on
                        // fact.DrillDownUrls being loaded just before.
                        foreach (var factDrillDownUrl in fact.DrillDownUrls)
                        {
                            factDrillDownUrl.DrillDownUrlItems.Load(crudContainerImpl.XlrFactMapDrillDownUrlItemSet.Where(p => 
                                p.FactId == factDrillDownUrl.FactId && p.UrlNo == factDrillDownUrl.UrlNo));
                        }
                    }
                }
            }
            // Returns the fact set filled by the fetches. With a FactId filter it holds only the
            // facts matched by the generated filter chunks. Without expansion, it holds the facts
            // alone.
            return crudContainerImpl.XlrFactMapSet;
        }

        /// <summary>
        /// Adds FilteringQuery to the XlrFact Entities
        /// </summary>
        /// <param name="crudContainerImpl">crudContainer</param>
        /// <param name="factIds">value Array</param>
        /// <param name="expandTypes">Expands Types</param>
        /// <param name="preDataFetch">preDataFetch</param>
        /// <returns>crudContainerImpl</returns>
        private static BrClientReportDesignCrudContainer GetQueriesForEntities(BrClientReportDesignCrudContainer crudContainerImpl, System.Collections.Generic.List<string> factIds, System.Type[] expandTypes, bool preDataFetch)
        {
            // Fewer than two elements means there are no ids after the field name that
            // GenerateWhereCondition expects first. The queries are then queued unfiltered. The
            // second pass always takes this branch because it passes null.
            if (factIds == null || factIds.Count < 2)
            {
                BrClientReportDesignService.FetchDataQueries(crudContainerImpl, expandTypes, null, preDataFetch);
            }
            else
            {
                // Makes one FetchDataQueries call per filter chunk. Each call appends one query
                // per entity type, so three chunks leave three queries in every fact-level list.
                foreach (string factIdWhereCond in BrClientReportDesignService.GenerateWhereCondition(factIds))
                {
                    BrClientReportDesignService.FetchDataQueries(crudContainerImpl, expandTypes, factIdWhereCond, preDataFetch);
                }
            }
            return crudContainerImpl;
        }

        /// <summary>
        /// Generate the Filter Condition for given FactIds
        /// </summary>
        /// <param name="conditionValues">Where condition Values</param>
        /// <returns>Filter Condition</returns>
        private static System.Collections.Generic.List<string> GenerateWhereCondition(System.Collections.Generic.List<string> conditionValues)
        {
            // Builds OData $filter strings of the form "<field> eq 'v1' or <field> eq 'v2' ...".
            // The first element of conditionValues is used as the field name, not as a value.
            string singleFilterCond = null;
            string filterPlaceHolder = null;
            System.Collections.Generic.List<string> multiFilterCond = new System.Collections.Generic.List<string>();
            // An empty list, or one holding only the field name, yields no filter strings, so
            // callers looping over the result queue nothing.
            if (conditionValues.Count < 2)
            {
                return multiFilterCond;
            }

            foreach (string value in conditionValues)
            {
                // The first non-empty element becomes the field name. It is set once and reused to
                // open every chunk.
                if (string.IsNullOrEmpty(filterPlaceHolder))
                {
                    filterPlaceHolder = value;
                }

                if (string.IsNullOrEmpty(singleFilterCond))
                {
                    // The first iteration only seeds the chunk with the field name between spaces
                    // and adds no comparison for that element.
                    singleFilterCond = " " + filterPlaceHolder + " ";
                }
                else
                {
                    // The first value in a chunk gets " eq" directly, and later values are joined
                    // with " or <field> eq". Single quotes inside a value are doubled, which is
                    // how OData escapes a quote in a string literal, so a'b becomes 'a''b'.
                    if (!singleFilterCond.Contains(" eq "))
                    {
                        singleFilterCond = singleFilterCond + " eq '" + value?.Replace("'", "''") + "'";
                    }
                    else
                    {
                        singleFilterCond = singleFilterCond + " or " + filterPlaceHolder + " eq '" + value?.Replace("'", "''") + "'";
                    }

                    // When a chunk passes maxODataQueryLength (2000) characters, it is stored and
                    // a new chunk starts with just the field name, so the next value opens with "
                    // eq" and not " or". The length check follows the append, so a chunk can
                    // exceed 2000 by its last term. Each chunk is a complete filter on its own.
                    if (singleFilterCond.Length > BrClientReportDesignService.maxODataQueryLength)
                    {
                        multiFilterCond.Add(singleFilterCond);
                        singleFilterCond = " " + filterPlaceHolder + " ";
                    }
                }
            }

            // The last chunk is kept only if it holds a comparison. A chunk left holding only the
            // field name, after a split on the final value, is dropped.
            if (!string.IsNullOrEmpty(singleFilterCond) && singleFilterCond.Contains(" eq "))
            {
                multiFilterCond.Add(singleFilterCond);
            }

            return multiFilterCond;
        }

        /// <summary>
        /// Gets IQueryable data and adds query to the given crudContainerImpl 
        /// </summary>
        /// <param name="crudContainerImpl">crudContainer</param>
        /// <param name="expandTypes">expand types</param>
        /// <param name="factIdWhereCond">where Condition for spliiting queries in URL formation</param>
        /// <param name="preDataFetch">preDataFetch is flag used to decide whether the query need to execute</param>
        private static void FetchDataQueries(BrClientReportDesignCrudContainer crudContainerImpl, System.Type[] expandTypes, string factIdWhereCond, bool preDataFetch)
        {
            // Fire the Query at beginning
            // This will ensure, we are always in single trip                
            if (preDataFetch)
            {
                // A null condition gives one unfiltered fact query. Otherwise the chunk is
                // attached as a raw $filter option.
                if (factIdWhereCond == null)
                {
                    // Select(p => p) turns the DataServiceQuery into a deferred IQueryable, so
                    // nothing is sent here. The query is only stored in the list for the later
                    // fetch.
                    crudContainerImpl.QueryXlrFactMapList.Add(crudContainerImpl.Container.XlrFactMapSet.Select(p => p));
                }
                else
                {
                    crudContainerImpl.QueryXlrFactMapList.Add(crudContainerImpl.Container.XlrFactMapSet.AddQueryOption("$filter", factIdWhereCond).Select(p => p));
                }

                // Child queries are built only for types in expandTypes. For any other type
                // GetXlrDataCollection returns null, and that null is still added to the list.
                // Every child query takes the same chunk as the fact query, so children are
                // narrowed to the same facts.
                crudContainerImpl.QueryXlrFactMapItemList.Add(BrClientReportDesignService.GetXlrDataCollection<BrClientReportDesignHandler.XlrFactMapItem>(crudContainerImpl.Container.XlrFactMapItemSet, factIdWhereCond, expandTypes));
                crudContainerImpl.QueryXlrFactMapDimList.Add(BrClientReportDesignService.GetXlrDataCollection<BrClientReportDesignHandler.XlrFactMapDim>(crudContainerImpl.Container.XlrFactMapDimSet, factIdWhereCond, expandTypes));
                crudContainerImpl.QueryXlrFactMapSourceList.Add(BrClientReportDesignService.GetXlrDataCollection<BrClientReportDesignHandler.XlrFactMapSource>(crudContainerImpl.Container.XlrFactMapSourceSet, factIdWhereCond, expandTypes));
                crudContainerImpl.QueryXlrFactMapZoomInItemList.Add(BrClientReportDesignService.GetXlrDataCollection<BrClientReportDesignHandler.XlrFactMapZoomInItem>(crudContainerImpl.Container.XlrFactMapZoomInItemSet, factIdWhereCond, expandTypes));
                crudContainerImpl.QueryXlrFactMapDrillDownItemList.Add(BrClientReportDesignService.GetXlrDataCollection<BrClientReportDesignHandler.XlrFactMapDrillDownItem>(crudContainerImpl.Container.XlrFactMapDrillDownItemSet, factIdWhereCond, expandTypes));
                crudContainerImpl.QueryXlrFactMapZoomInUrlList.Add(BrClientReportDesignService.GetXlrDataCollection<BrClientReportDesignHandler.XlrFactMapZoomInUrl>(crudContainerImpl.Container.XlrFactMapZoomInUrlSet, factIdWhereCond, expandTypes));
                crudContainerImpl.QueryXlrFactMapDrillDownUrlList.Add(BrClientReportDesignService.GetXlrDataCollection<BrClientReportDesignHandler.XlrFactMapDrillDownUrl>(crudContainerImpl.Container.XlrFactMapDrillDownUrlSet, factIdWhereCond, expandTypes));

                crudContainerImpl.QueryXlrFactMapDimItemList.Add(BrClientReportDesignService.GetXlrDataCollection<BrClientReportDesignHandler.XlrFactMapDimItem>(crudContainerImpl.Container.XlrFactMapDimItemSet, factIdWhereCond, expandTypes));
                crudContainerImpl.QueryXlrFactMapDetailDimItemList.Add(BrClientReportDesignService.GetXlrDataCollection<BrClientReportDesignHandler.XlrFactMapDetailDimItem>(crudContainerImpl.Container.XlrFactMapDetailDimItemSet, factIdWhereCond, expandTypes));
                crudContainerImpl.QueryXlrFactMapDimSourceList.Add(BrClientReportDesignService.GetXlrDataCollection<BrClientReportDesignHandler.XlrFactMapDimSource>(crudContainerImpl.Container.XlrFactMapDimSourceSet, factIdWhereCond, expandTypes));
                crudContainerImpl.QueryXlrFactMapSourceHintItemList.Add(BrClientReportDesignService.GetXlrDataCollection<BrClientReportDesignHandler.XlrFactMapSourceHintItem>(crudContainerImpl.Container.XlrFactMapSourceHintItemSet, factIdWhereCond, expandTypes));
                crudContainerImpl.QueryXlrFactMapSourceIndexList.Add(BrClientReportDesignService.GetXlrDataCollection<BrClientReportDesignHandler.XlrFactMapSourceIndex>(crudContainerImpl.Container.XlrFactMapSourceIndexSet, factIdWhereCond, expandTypes));
                crudContainerImpl.QueryXlrFactMapSourceIxItemList.Add(BrClientReportDesignService.GetXlrDataCollection<BrClientReportDesignHandler.XlrFactMapSourceIxItem>(crudContainerImpl.Container.XlrFactMapSourceIxItemSet, factIdWhereCond, expandTypes));
                crudContainerImpl.QueryXlrFactMapZoomInUrlItemList.Add(BrClientReportDesignService.GetXlrDataCollection<BrClientReportDesignHandler.XlrFactMapZoomInUrlItem>(crudContainerImpl.Container.XlrFactMapZoomInUrlItemSet, factIdWhereCond, expandTypes));
                crudContainerImpl.QueryXlrFactMapDrillDownUrlItemList.Add(BrClientReportDesignService.GetXlrDataCollection<BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem>(crudContainerImpl.Container.XlrFactMapDrillDownUrlItemSet, factIdWhereCond, expandTypes));


                // These five lists are created empty because their filters need ids known only
                // after the first fetch; the second pass appends to them. Recreating them on each
                // call also drops queries left from earlier calls on the same container.
                crudContainerImpl.QueryXlrFactMapDimItemFunctionalParamList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam>>();
                crudContainerImpl.QueryXlrFactMapDimItemFunctionalParamArgsList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParamArgs>>();
                crudContainerImpl.QueryXlrFactMapDimSourceHintItemList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDimSourceHintItem>>();
                crudContainerImpl.QueryXlrFactMapDimSourceIndexList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDimSourceIndex>>();
                crudContainerImpl.QueryXlrFactMapDimSourceIxItemList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDimSourceIxItem>>();
            }
            else
            {
                // The second pass replaces every fact-level list with an empty one, so none of the
                // first-pass queries stay queued for the second fetch.
                crudContainerImpl.QueryXlrFactMapList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMap>>();
                crudContainerImpl.QueryXlrFactMapItemList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapItem>>();
                crudContainerImpl.QueryXlrFactMapDimList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDim>>();
                crudContainerImpl.QueryXlrFactMapSourceList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapSource>>();
                crudContainerImpl.QueryXlrFactMapZoomInItemList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapZoomInItem>>();
                crudContainerImpl.QueryXlrFactMapDrillDownItemList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDrillDownItem>>();
                crudContainerImpl.QueryXlrFactMapZoomInUrlList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapZoomInUrl>>();
                crudContainerImpl.QueryXlrFactMapDrillDownUrlList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDrillDownUrl>>();

                crudContainerImpl.QueryXlrFactMapDimItemList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDimItem>>();
                crudContainerImpl.QueryXlrFactMapDetailDimItemList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDetailDimItem>>();
                crudContainerImpl.QueryXlrFactMapDimSourceList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDimSource>>();
                crudContainerImpl.QueryXlrFactMapSourceHintItemList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapSourceHintItem>>();
                crudContainerImpl.QueryXlrFactMapSourceIndexList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapSourceIndex>>();
                crudContainerImpl.QueryXlrFactMapSourceIxItemList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapSourceIxItem>>();
                crudContainerImpl.QueryXlrFactMapZoomInUrlItemList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapZoomInUrlItem>>();
                crudContainerImpl.QueryXlrFactMapDrillDownUrlItemList = new System.Collections.Generic.List<System.Linq.IQueryable<BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem>>();

                // "Id" is the field name GenerateWhereCondition reads first. Fact ids and then
                // dimension ids follow, because the expansion matches parameter Id to a fact
                // item's FactId or to a dimension item's DimensionId. Ids are not de-duplicated.
                // Example: fact F1 with dimensions D1 and D2 gives " Id  eq 'F1' or Id eq 'D1' or
                // Id eq 'D2'".
                System.Collections.Generic.List<string> itemIdWhereCondValues = new System.Collections.Generic.List<string>() { "Id" };
                foreach (var item in crudContainerImpl.XlrFactMapSet)
                {
                    itemIdWhereCondValues.Add(item.FactId);
                }

                foreach (var item in crudContainerImpl.XlrFactMapDimSet)
                {
                    itemIdWhereCondValues.Add(item.DimensionId);
                }

                // With no facts and no dimensions the list holds only "Id", no chunks come back,
                // and both lists stay empty. Parameters and arguments share each chunk, so both
                // are filtered identically.
                foreach (string itemIdWhereCond in GenerateWhereCondition(itemIdWhereCondValues))
                {
                    crudContainerImpl.QueryXlrFactMapDimItemFunctionalParamList.Add(GetXlrDataCollection<BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam>(crudContainerImpl.Container.XlrFactMapDimItemFunctionalParamSet, itemIdWhereCond, expandTypes));
                    crudContainerImpl.QueryXlrFactMapDimItemFunctionalParamArgsList.Add(GetXlrDataCollection<BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParamArgs>(crudContainerImpl.Container.XlrFactMapDimItemFunctionalParamArgsSet, itemIdWhereCond, expandTypes));
                }

                // Dimension-source children are filtered by dimension ids alone, with
                // "DimensionId" as the field name. Each chunk is applied to all three of their
                // query lists.
                System.Collections.Generic.List<string> dimWhereConValues = new System.Collections.Generic.List<string>() { "DimensionId" };
                foreach (var item in crudContainerImpl.XlrFactMapDimSet)
                {
                    dimWhereConValues.Add(item.DimensionId);
                }

                foreach (string itemIdWhereCond in GenerateWhereCondition(dimWhereConValues))
                {
                    crudContainerImpl.QueryXlrFactMapDimSourceHintItemList.Add(GetXlrDataCollection<BrClientReportDesignHandler.XlrFactMapDimSourceHintItem>(crudContainerImpl.Container.XlrFactMapDimSourceHintItemSet, itemIdWhereCond, expandTypes));
                    crudContainerImpl.QueryXlrFactMapDimSourceIndexList.Add(GetXlrDataCollection<BrClientReportDesignHandler.XlrFactMapDimSourceIndex>(crudContainerImpl.Container.XlrFactMapDimSourceIndexSet, itemIdWhereCond, expandTypes));
                    crudContainerImpl.QueryXlrFactMapDimSourceIxItemList.Add(GetXlrDataCollection<BrClientReportDesignHandler.XlrFactMapDimSourceIxItem>(crudContainerImpl.Container.XlrFactMapDimSourceIxItemSet, itemIdWhereCond, expandTypes));
                }
            }
        }

        /// <summary>
        /// Gets IQueryable data
        /// </summary>
        /// <typeparam name="T">Record type</typeparam>
        /// <param name="set">Type of the record instance</param>
        /// <param name="factIdWhereCond">where Condition for spliiting queries in URL formation</param>
        /// <param name="expandTypes">expand types</param>
        /// <returns>IQueryable object</returns>
        private static System.Linq.IQueryable<T> GetXlrDataCollection<T>(Microsoft.OData.Client.DataServiceQuery<T> set, string factIdWhereCond, System.Type[] expandTypes)
        {
            // A type that was not requested yields null instead of a query. Callers add that null
            // to their lists as is.
            if (!(expandTypes != null && expandTypes.Contains(typeof(T))))
            {
                return null;
            }

            // Fire the Query at beginning
            // This will ensure, we are always in single trip
            System.Linq.IQueryable<T> queryCollection = set.Select(p => p);
            // Without a condition, the plain deferred query over the whole set built above is
            // returned.
            if (factIdWhereCond != null)
            {
                // The filter is applied to set itself, replacing the unfiltered query. The $filter
                // text goes into the request as given, and its length is bounded by the chunking
                // in GenerateWhereCondition.
                queryCollection = set.AddQueryOption("$filter", factIdWhereCond).Select(p => p);
            }

            return queryCollection;
        }
        
        /// <inheritdoc/>
        public ICrudContainer<IBrClientReportDesignService> StartCrudOperation(System.Type[] cudTypes)
        {
            // A null cudTypes counts as no types, so no sets are prepared and the save options
            // below stay unchanged.
            cudTypes = cudTypes != null ? cudTypes : new System.Type[0];
        
            // Each call builds a new container through InitContainer and passes it, with this
            // service, into the crud container it returns.
            BrClientReportDesignHandler.DefaultContainer defaultContainer = this.InitContainer();
        
            BrClientReportDesignCrudContainer crudContainerImpl = new BrClientReportDesignCrudContainer(this, defaultContainer);
        
            // Each requested type gets a DataServiceCollection built from a query for its key
            // equal to the literal "NULL". Constructing it runs that query and binds the
            // collection to the context, so entities added to it later are tracked for saving,
            // while only rows with that key value are loaded. Types not listed keep whatever the
            // crud container's constructor set.
            if (cudTypes.Contains(typeof(BrClientReportDesignHandler.XlrSourceNavigator)))
            {
                crudContainerImpl.XlrSourceNavigatorSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrSourceNavigator>(defaultContainer.XlrSourceNavigatorSet.Where(p => p.Name == "NULL"));
            }
    
            if (cudTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMap)))
            {
                crudContainerImpl.XlrFactMapSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMap>(defaultContainer.XlrFactMapSet.Where(p => p.FactId == "NULL"));
            }
    
            if (cudTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapItem)))
            {
                crudContainerImpl.XlrFactMapItemSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapItem>(defaultContainer.XlrFactMapItemSet.Where(p => p.FactId == "NULL"));
            }
    
            if (cudTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDim)))
            {
                crudContainerImpl.XlrFactMapDimSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDim>(defaultContainer.XlrFactMapDimSet.Where(p => p.FactId == "NULL"));
            }
    
            if (cudTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapSource)))
            {
                crudContainerImpl.XlrFactMapSourceSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapSource>(defaultContainer.XlrFactMapSourceSet.Where(p => p.FactId == "NULL"));
            }
    
            if (cudTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapZoomInItem)))
            {
                crudContainerImpl.XlrFactMapZoomInItemSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapZoomInItem>(defaultContainer.XlrFactMapZoomInItemSet.Where(p => p.FactId == "NULL"));
            }
    
            if (cudTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDrillDownItem)))
            {
                crudContainerImpl.XlrFactMapDrillDownItemSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDrillDownItem>(defaultContainer.XlrFactMapDrillDownItemSet.Where(p => p.FactId == "NULL"));
            }
    
            if (cudTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapZoomInUrl)))
            {
                crudContainerImpl.XlrFactMapZoomInUrlSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapZoomInUrl>(defaultContainer.XlrFactMapZoomInUrlSet.Where(p => p.FactId == "NULL"));
            }
    
            if (cudTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDrillDownUrl)))
            {
                crudContainerImpl.XlrFactMapDrillDownUrlSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDrillDownUrl>(defaultContainer.XlrFactMapDrillDownUrlSet.Where(p => p.FactId == "NULL"));
            }
    
            if (cudTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam)))
            {
                // Functional parameters are keyed on ItemId here. Arguments use FunctionId, the
                // dimension-source sets use DimensionId, and all the other types use FactId.
                crudContainerImpl.XlrFactMapDimItemFunctionalParamSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam>(defaultContainer.XlrFactMapDimItemFunctionalParamSet.Where(p => p.ItemId == "NULL"));
            }
    
            if (cudTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParamArgs)))
            {
                crudContainerImpl.XlrFactMapDimItemFunctionalParamArgsSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParamArgs>(defaultContainer.XlrFactMapDimItemFunctionalParamArgsSet.Where(p => p.FunctionId == "NULL"));
            }
    
            if (cudTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDimItem)))
            {
                crudContainerImpl.XlrFactMapDimItemSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimItem>(defaultContainer.XlrFactMapDimItemSet.Where(p => p.FactId == "NULL"));
            }
    
            if (cudTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDetailDimItem)))
            {
                crudContainerImpl.XlrFactMapDetailDimItemSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDetailDimItem>(defaultContainer.XlrFactMapDetailDimItemSet.Where(p => p.FactId == "NULL"));
            }
    
            if (cudTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDimSource)))
            {
                crudContainerImpl.XlrFactMapDimSourceSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimSource>(defaultContainer.XlrFactMapDimSourceSet.Where(p => p.FactId == "NULL"));
            }
    
            if (cudTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDimSourceHintItem)))
            {
                crudContainerImpl.XlrFactMapDimSourceHintItemSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimSourceHintItem>(defaultContainer.XlrFactMapDimSourceHintItemSet.Where(p => p.DimensionId == "NULL"));
            }
    
            if (cudTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDimSourceIndex)))
            {
                crudContainerImpl.XlrFactMapDimSourceIndexSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimSourceIndex>(defaultContainer.XlrFactMapDimSourceIndexSet.Where(p => p.DimensionId == "NULL"));
            }
    
            if (cudTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDimSourceIxItem)))
            {  
                crudContainerImpl.XlrFactMapDimSourceIxItemSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDimSourceIxItem>(defaultContainer.XlrFactMapDimSourceIxItemSet.Where(p => p.DimensionId == "NULL"));
            }
    
            if (cudTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapSourceHintItem)))
            {
                crudContainerImpl.XlrFactMapSourceHintItemSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapSourceHintItem>(defaultContainer.XlrFactMapSourceHintItemSet.Where(p => p.FactId == "NULL"));
            }
    
            if (cudTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapSourceIndex)))
            {
                crudContainerImpl.XlrFactMapSourceIndexSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapSourceIndex>(defaultContainer.XlrFactMapSourceIndexSet.Where(p => p.FactId == "NULL"));
            }
    
            if (cudTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapSourceIxItem)))
            {
                crudContainerImpl.XlrFactMapSourceIxItemSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapSourceIxItem>(defaultContainer.XlrFactMapSourceIxItemSet.Where(p => p.FactId == "NULL"));
            }
    
            if (cudTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapZoomInUrlItem)))
            {
                crudContainerImpl.XlrFactMapZoomInUrlItemSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapZoomInUrlItem>(defaultContainer.XlrFactMapZoomInUrlItemSet.Where(p => p.FactId == "NULL"));
            }
    
            if (cudTypes.Contains(typeof(BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem)))
            {
                crudContainerImpl.XlrFactMapDrillDownUrlItemSet = new Microsoft.OData.Client.DataServiceCollection<BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem>(defaultContainer.XlrFactMapDrillDownUrlItemSet.Where(p => p.FactId == "NULL"));
            }
        
            // Options change only when at least one type was requested, so a container with no
            // types keeps the context's defaults.
            if (cudTypes.Length > 0)
            {
                // Both settings live on the DataServiceContext behind XlrSourceNavigatorSet. Only
                // properties that were set are sent, both for entity parameters and on POST.
                // SaveChanges sends all pending changes as one batch with a single changeset.
                defaultContainer.XlrSourceNavigatorSet.Context.EntityParameterSendOption = Microsoft.OData.Client.EntityParameterSendOption.SendOnlySetProperties;
                defaultContainer.XlrSourceNavigatorSet.Context.SaveChangesDefaultOptions = Microsoft.OData.Client.SaveChangesOptions.BatchWithSingleChangeset | Microsoft.OData.Client.SaveChangesOptions.PostOnlySetProperties;
            }
        
            return crudContainerImpl;
        }
        
        /// <summary>
        /// Returns a BrClientReportDesignCrudContainer implementation from ICrudContainer interface
        /// </summary>
        /// <param name="container">ICrudContainer</param>
        /// <returns>BrClientReportDesignCrudContainer</returns>
        private BrClientReportDesignCrudContainer CastContainer(ICrudContainer<IBrClientReportDesignService> container)
        {
            // This is an exact type comparison, so null, another implementation of the interface,
            // or a subclass of BrClientReportDesignCrudContainer are all rejected with the same
            // exception.
            if (container == null || container.GetType() != typeof(BrClientReportDesignCrudContainer))
            {
                throw new System.InvalidOperationException("Crud container is of incorrect type");
            }
            
            return (BrClientReportDesignCrudContainer)container;
        }
    }
}
