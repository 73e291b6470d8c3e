/*
 * Gives server-side access to an OData writeback handler service. Callers get a CRUD container
 * from StartCrudOperation and pass it to the query, add, save and writeback methods, and
 * CastContainer rejects any container that is not exactly a BrClientWritebackCrudContainer. Query
 * and save run the same authorization against all six entity types, while PerformWriteback and
 * GetNewXlrWbCollectionId each authorize one named custom action. PerformWriteback finds a tracked
 * collection, invokes its writeback action and reloads it through GetWbCollection, which builds a
 * separate container and walks facts, sets, items and rows by key. ApplyWhereCondition turns a
 * name-value dictionary into chained equality filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Weltador.Application.Br.Authenticator.Interfaces;
using Weltador.Application.Br.Authorizer;
using Weltador.Application.Br.Server.BrClientWritebackHandler;
using Weltador.Application.Br.Server.Enumerations;
using Weltador.Application.Br.Server.Interfaces;
using Microsoft.OData.Client;

namespace Weltador.Application.Br.Server.Impl
{
    /// <summary>
    /// BrClientWriteBack Service implementation
    /// </summary>
    public partial class BrClientWritebackService : IBrClientWritebackService
    {
        /// <summary>
        /// Held for the service's lifetime and passed to every ServiceUtil.CheckAuthorized call
        /// this class makes.
        /// </summary>
        private readonly ISessionContext sessionContext;
        private readonly string brClientWritebackProjectionUriString = "{0}/{1}/ifsapplications/projection/{2}/BrClientWritebackHandler.svc";

        /// <summary>
        /// Constructs a BrClientWriteBack service instance
        /// </summary>
        /// <param name="sessionContext"></param>
        public BrClientWritebackService(ISessionContext sessionContext)
        {
            this.sessionContext = sessionContext;
            // InitContainer is also called by StartCrudOperation and GetWbCollection, each of
            // which builds its own container from it.
            InitContainer();
        }

        /// <summary>
        /// Gets the service name
        /// </summary>
        public string ServerServiceName => "BrClientWritebackHandler";

        /// <summary>
        /// <see cref="IBrClientWritebackService.QueryXlrWbCollection"/>
        /// </summary>
        /// <param name="container"></param>
        /// <param name="whereCondition"></param>
        /// <returns></returns>
        public DataServiceCollection<XlrWbCollection> QueryXlrWbCollection(ICrudContainer<IBrClientWritebackService> container, Dictionary<string, object> whereCondition)
        {
            // operation generation: Query
            var brClientWritebackCrudContainer = CastContainer(container);
            // Query is checked on all six entity types, not only XlrWbCollection, before any
            // filter is built.
            CheckCrudAuthorizedForAllEntities(CrudEnum.Query);

            // The where-conditions are applied to the container's collection query, and wrapping
            // the result in a DataServiceCollection executes that query and tracks the returned
            // entities.
            return new DataServiceCollection<XlrWbCollection>(ApplyWhereCondition(brClientWritebackCrudContainer.Container.XlrWbCollectionSet, whereCondition));
        }

        /// <summary>
        /// <see cref="IBrClientWritebackService.SaveContexts"/>
        /// <param name="container"></param>
        /// </summary>
        public void SaveContexts(ICrudContainer<IBrClientWritebackService> container)
        {
            // operation generation: Create, Update, Delete, Custom
            var brClientWritebackCrudContainer = CastContainer(container);
            // Save is checked for every entity type because one SaveChanges call submits all
            // pending changes in the context, whichever entity set they were added through.
            CheckCrudAuthorizedForAllEntities(CrudEnum.Save);

            // One SaveChanges covers both entity sets, since both were built from the same
            // container and share its context. When StartCrudOperation was given types, its
            // defaults send everything as one batch changeset with only the set properties.
            brClientWritebackCrudContainer.Container.XlrWbCollectionSet.Context.SaveChanges();
        }

        /// <summary>
        /// <see cref="IBrClientWritebackService.PerformWriteback"/>
        /// </summary>
        /// <param name="container"></param>
        /// <param name="collectionId"></param>
        /// <returns></returns>
        public XlrWbCollection PerformWriteback(ICrudContainer<IBrClientWritebackService> container, int collectionId)
        {
            // operation generation: Custom
            var brClientWritebackCrudContainer = CastContainer(container);

            // Authorizes this single custom action on XlrWbCollection; unlike query and save, the
            // other entity types are not checked here.
            ServiceUtil.CheckAuthorized(this.sessionContext, new AuthorizationInfo()
            {
                SessionContext = this.sessionContext,
                Interface = typeof(IBrClientWritebackService),
                Entity = typeof(BrClientWritebackHandler.XlrWbCollection),
                Action = nameof(IBrClientWritebackService.PerformWriteback),
                CrudAction = CrudEnum.Custom
            });
            
            // Looks only at the entities this container already tracks, such as those loaded or
            // added after StartCrudOperation, rather than querying the service.
            XlrWbCollection xlrWbCollection = brClientWritebackCrudContainer.XlrWbCollectionSet.FirstOrDefault(p => p.CollectionId == collectionId);
            if(xlrWbCollection == null) {
                // With no tracked match the writeback action is not invoked. The collection is
                // just fetched fresh, or null comes back if the service has none.
                return GetWbCollection(container, collectionId);
            }

            // Invokes the bound writeback action with an empty string argument. GetValue runs it
            // synchronously, and only a non-null result leads to the reload below.
            if (xlrWbCollection.XlrWbCollection_PerformWriteback("").GetValue().HasValue)
            {
                // Reloads from the service so the returned object reflects the writeback. The type
                // list selects which child levels are loaded; XlrWbContent and XlrWbItem are
                // absent, so Contents and set Items are not loaded.
                return GetWbCollection(container, collectionId, true, new[]
                {
                    typeof(XlrWbCollection),
                    typeof(XlrWbFact),
                    typeof(XlrWbSet),
                    typeof(XlrWbRow),
                });
            }

            // A null action result gives null here, unlike the untracked case above, which still
            // returns the collection.
            return null;

        }

        /// <summary>
        /// <see cref="IBrClientWritebackService.StartCrudOperation"/>
        /// </summary>
        /// <param name="cudTypes"></param>
        /// <returns></returns>
        public ICrudContainer<IBrClientWritebackService> StartCrudOperation(Type[] cudTypes)
        {
            // Null is treated like an empty array, so no entity sets are prepared and the save
            // options keep their defaults.
            cudTypes = cudTypes ?? new Type[] { };
            var container = InitContainer();
            var brClientWritebackCrudContainer = new BrClientWritebackCrudContainer(this, container);
            // All BrClientWritebackService entities except function call and ServiceExtensionOperations
            if (cudTypes.Contains(typeof(XlrWbCollection)) || cudTypes.Contains(typeof(XlrWbContent)))
            {
                // Filter for alternate keys
                if (cudTypes.Contains(typeof(XlrWbCollection)))
                {
                    // Each set is seeded from a query filtered on CollectionId -1, which gives the
                    // container a tracked DataServiceCollection for the Add methods to append to.
                    brClientWritebackCrudContainer.XlrWbCollectionSet = new DataServiceCollection<XlrWbCollection>(container.XlrWbCollectionSet.Where(p => p.CollectionId == -1));
                }
                // Filter for alternate keys
                if (cudTypes.Contains(typeof(XlrWbContent)))
                {
                    brClientWritebackCrudContainer.XlrWbContentSet = new DataServiceCollection<XlrWbContent>(container.XlrWbContentSet.Where(p => p.CollectionId == -1));
                }                
            }
            else if (cudTypes.Length > 0)
            {
                // Reached only when no requested type is XlrWbCollection or XlrWbContent. A mix
                // such as [XlrWbCollection, XlrWbFact] passes the check, and the XlrWbFact entry
                // is ignored.
                throw new NotSupportedException();
            }

            // For crud operations, only save the changed entities
            if (cudTypes.Length > 0)
            {
                // With any requested type, updates carry only the properties that were assigned,
                // and SaveChanges sends all changes as one batch changeset.
                container.XlrWbCollectionSet.Context.EntityParameterSendOption = EntityParameterSendOption.SendOnlySetProperties;
                container.XlrWbCollectionSet.Context.SaveChangesDefaultOptions = SaveChangesOptions.BatchWithSingleChangeset | SaveChangesOptions.PostOnlySetProperties;
            }

            return brClientWritebackCrudContainer;
        }

        /// <summary>
        /// <see cref="IBrClientWritebackService.AddXlrWbCollection"/>
        /// </summary>
        /// <param name="container"></param>
        /// <param name="xlrWbCollection"></param>
        public void AddXlrWbCollection(ICrudContainer<IBrClientWritebackService> container, XlrWbCollection xlrWbCollection)
        {
            // Null and already-contained entities are skipped, so adding the same object twice
            // adds it once. The set appended to is the one StartCrudOperation prepared for
            // XlrWbCollection.
            var brClientWritebackCrudContainer = CastContainer(container);
            if (xlrWbCollection!=null && !brClientWritebackCrudContainer.XlrWbCollectionSet.Contains(xlrWbCollection))
            {
                brClientWritebackCrudContainer.XlrWbCollectionSet.Add(xlrWbCollection);
            }
        }

        /// <summary>
        /// <see cref="IBrClientWritebackService.AddXlrWbContent"/>
        /// </summary>
        /// <param name="container"></param>
        /// <param name="xlrWbContent"></param>
        public void AddXlrWbContent(ICrudContainer<IBrClientWritebackService> container, XlrWbContent xlrWbContent)
        {
            // Same rule as AddXlrWbCollection, applied to the content set prepared when
            // XlrWbContent was requested.
            var brClientWritebackCrudContainer = CastContainer(container);
            if (xlrWbContent!=null && !brClientWritebackCrudContainer.XlrWbContentSet.Contains(xlrWbContent))
            {
                brClientWritebackCrudContainer.XlrWbContentSet.Add(xlrWbContent);
            }
        }

        /// <summary>
        /// <see cref="IBrClientWritebackService.GetWbCollection"/>
        /// </summary>
        /// <param name="container"></param>
        /// <param name="collectionId"></param>
        /// <param name="expand"></param>
        /// <param name="expandTypes"></param>
        /// <returns></returns>
        public XlrWbCollection GetWbCollection(ICrudContainer<IBrClientWritebackService> container, int collectionId, bool expand = false, Type[] expandTypes = null)
        {
            // Builds its own container from InitContainer and queries through it, so lookups here
            // do not use the entities tracked in the caller's container.
            var brClientWritebackCrudContainer = new BrClientWritebackCrudContainer(this, InitContainer());
            // Null means no child types, so only the collection itself is queried.
            expandTypes = expandTypes ?? new Type[] { };

            brClientWritebackCrudContainer.QueryXlrWbCollection = brClientWritebackCrudContainer.Container.XlrWbCollectionSet.Where(p => p.CollectionId == collectionId);
            // Each child query is assigned only when its type is requested; the others stay null.
            brClientWritebackCrudContainer.QueryXlrWbContent = expandTypes.Contains(typeof(XlrWbContent)) ? brClientWritebackCrudContainer.Container.XlrWbContentSet.Where(p => p.CollectionId == collectionId) : null;
            brClientWritebackCrudContainer.QueryXlrWbFact = expandTypes.Contains(typeof(XlrWbFact)) ? brClientWritebackCrudContainer.Container.XlrWbFactSet.Where(p => p.CollectionId == collectionId) : null;
            brClientWritebackCrudContainer.QueryXlrWbItem = expandTypes.Contains(typeof(XlrWbItem)) ? brClientWritebackCrudContainer.Container.XlrWbItemSet.Where(p => p.CollectionId == collectionId) : null;
            brClientWritebackCrudContainer.QueryXlrWbRow = expandTypes.Contains(typeof(XlrWbRow)) ? brClientWritebackCrudContainer.Container.XlrWbRowSet.Where(p => p.CollectionId == collectionId) : null;
            brClientWritebackCrudContainer.QueryXlrWbSet = expandTypes.Contains(typeof(XlrWbSet)) ? brClientWritebackCrudContainer.Container.XlrWbSetSet.Where(p => p.CollectionId == collectionId) : null;
            // The sets read below are the ones FetchResultsAsync fills from the queries assigned
            // above.
            brClientWritebackCrudContainer.FetchResultsAsync();

            // Gives null when no collection with this id came back, and the expand block is then
            // skipped.
            var brClientWritebackCollection = brClientWritebackCrudContainer.XlrWbCollectionSet.FirstOrDefault(db => db.CollectionId == collectionId);

            // Without expand, child queries may still run, but nothing is attached to the
            // collection's navigation properties.
            if (expand && brClientWritebackCollection != null)
            {
                if (expandTypes.Contains(typeof(XlrWbContent)))
                {
                    brClientWritebackCollection.Contents.Load(brClientWritebackCrudContainer.XlrWbContentSet.Where(dc => dc.CollectionId == collectionId));
                }
                if (expandTypes.Contains(typeof(XlrWbFact)))
                {
                    // Facts are matched by collection id alone; the loops below narrow each lower
                    // level by its parent's keys.
                    brClientWritebackCollection.Facts.Load(brClientWritebackCrudContainer.XlrWbFactSet.Where(dd => dd.CollectionId == collectionId));
                    foreach (var fact in brClientWritebackCollection.Facts)
                    {
                        if (expandTypes.Contains(typeof(XlrWbSet)))
                        {
                            // A set belongs to a fact through CollectionId plus MasterId. For
                            // example, fact MasterId 7 in collection 12 loads only sets with
                            // CollectionId 12 and MasterId 7.
                            fact.Sets.Load(brClientWritebackCrudContainer.XlrWbSetSet.Where(p => p.CollectionId == collectionId && p.MasterId == fact.MasterId));
                        }
                        // This loop runs even when XlrWbSet was not requested, over whatever Sets
                        // the fact already holds.
                        foreach (var factSet in fact.Sets)
                        {
                            if (expandTypes.Contains(typeof(XlrWbItem)))
                            {
                                // Items and rows are keyed by CollectionId, MasterId and SetId, so
                                // each set receives only its own children.
                                factSet.Items.Load(brClientWritebackCrudContainer.XlrWbItemSet.Where(p => p.CollectionId == collectionId && p.MasterId == fact.MasterId && p.SetId == factSet.SetId));
                            }
                            if (expandTypes.Contains(typeof(XlrWbRow)))
                            {
                                // fact.CollectionId equals collectionId here because the facts
                                // were loaded with that filter.
                                factSet.Rows.Load(brClientWritebackCrudContainer.XlrWbRowSet.Where(p => p.CollectionId == fact.CollectionId && p.MasterId == fact.MasterId && p.SetId == factSet.SetId));
                            }
                        }
                    }
                }
                
            }
                        
            return brClientWritebackCollection;
        }

/// <summary>
/// Authorizes the container-level GetNewCollectionId function with no entity type, then runs it and
/// returns its value synchronously. The result is nullable.
/// </summary>
public decimal? GetNewXlrWbCollectionId(ICrudContainer<IBrClientWritebackService> container)
{
    var brClientWritebackCrudContainer = CastContainer(container);
    ServiceUtil.CheckAuthorized(this.sessionContext, new AuthorizationInfo()
    {
        SessionContext = this.sessionContext,
        Interface = typeof(IBrClientWritebackService),
        Entity = null,
        Action = nameof(BrClientWritebackHandler.DefaultContainer.GetNewCollectionId),
        CrudAction = CrudEnum.Custom
    });

    return brClientWritebackCrudContainer.Container.GetNewCollectionId().GetValue();
}

        /// <summary>
        /// Runs one authorization per entity type in the order collection, set, item, content,
        /// fact, row, all with the same CRUD action and an empty action name. Both query and save
        /// go through it.
        /// </summary>
        private void CheckCrudAuthorizedForAllEntities(CrudEnum crudEnum)
        {
            ServiceUtil.CheckAuthorized(this.sessionContext, new AuthorizationInfo()
            {
                SessionContext = this.sessionContext,
                Interface = typeof(IBrClientWritebackService),
                Entity = typeof(XlrWbCollection),
                Action = string.Empty,
                CrudAction = crudEnum
            });

            ServiceUtil.CheckAuthorized(this.sessionContext, new AuthorizationInfo()
            {
                SessionContext = this.sessionContext,
                Interface = typeof(IBrClientWritebackService),
                Entity = typeof(XlrWbSet),
                Action = string.Empty,
                CrudAction = crudEnum
            });

            ServiceUtil.CheckAuthorized(this.sessionContext, new AuthorizationInfo()
            {
                SessionContext = this.sessionContext,
                Interface = typeof(IBrClientWritebackService),
                Entity = typeof(XlrWbItem),
                Action = string.Empty,
                CrudAction = crudEnum
            });

            ServiceUtil.CheckAuthorized(this.sessionContext, new AuthorizationInfo()
            {
                SessionContext = this.sessionContext,
                Interface = typeof(IBrClientWritebackService),
                Entity = typeof(XlrWbContent),
                Action = string.Empty,
                CrudAction = crudEnum
            });

            ServiceUtil.CheckAuthorized(this.sessionContext, new AuthorizationInfo()
            {
                SessionContext = this.sessionContext,
                Interface = typeof(IBrClientWritebackService),
                Entity = typeof(XlrWbFact),
                Action = string.Empty,
                CrudAction = crudEnum
            });

            ServiceUtil.CheckAuthorized(this.sessionContext, new AuthorizationInfo()
            {
                SessionContext = this.sessionContext,
                Interface = typeof(IBrClientWritebackService),
                Entity = typeof(XlrWbRow),
                Action = string.Empty,
                CrudAction = crudEnum
            });

        }

        /// <summary>
        /// Each dictionary entry adds one equality filter, and the chained Where calls combine them
        /// with AND. For example, {"CollectionId": "12"} on an int property converts "12" to 12 and
        /// yields p =&gt; p.CollectionId == 12. A null dictionary returns the query unchanged, and
        /// so does an empty one.
        /// </summary>
        private static IQueryable<T> ApplyWhereCondition<T>(IQueryable<T> query, Dictionary<string, object> whereCondition)
        {
            if (whereCondition == null)
            {
                return query;
            }
            foreach (var condition in whereCondition)
            {
                var parameter = Expression.Parameter(typeof(T), "p");
                // A key that is not a property of T makes Expression.Property throw
                // ArgumentException.
                var property = Expression.Property(parameter, condition.Key);
                // For nullable properties the value is converted to the underlying type, such as
                // decimal for decimal?. The constant is then typed back to the property type so
                // Expression.Equal gets matching operand types.
                var targetType = Nullable.GetUnderlyingType(property.Type) ?? property.Type;
                // A value that cannot be converted makes Convert.ChangeType throw. A null value
                // stays null, which Expression.Constant accepts only when the property type is a
                // reference or nullable type.
                var value = condition.Value == null ? null : Convert.ChangeType(condition.Value, targetType);
                var body = Expression.Equal(property, Expression.Constant(value, property.Type));
                query = query.Where(Expression.Lambda<Func<T, bool>>(body, parameter));
            }
            return query;
        }

        /// <summary>
        /// Requires the exact runtime type, so both a null container and a subclass of
        /// BrClientWritebackCrudContainer are rejected with InvalidOperationException.
        /// </summary>
        private BrClientWritebackCrudContainer CastContainer(ICrudContainer<IBrClientWritebackService> container)
        {
            if (container == null || container.GetType() != typeof(BrClientWritebackCrudContainer))
            {
                throw new InvalidOperationException("Crud container is of incorrect type");
            }
            return (BrClientWritebackCrudContainer)container;
        }

        
        
    }
}
