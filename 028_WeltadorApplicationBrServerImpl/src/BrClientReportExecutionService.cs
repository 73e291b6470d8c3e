/*
 * Serves report templates, their data-source definitions, parameter inputs, structure requests and
 * report results through an OData client. Many calls first pass an authorization check built from
 * the session context. Callers first get a crud container from StartCrudOperation, which builds a
 * fresh DefaultContainer and binds tracked collections for the entity types requested. Later calls
 * cast that container back, add entities to its collections, queue queries on it or call server
 * functions through it. Read paths queue one query per entity set, fetch them together, then
 * attach child rows to parents in memory. Writes collect in the container's context and are sent
 * by SaveContexts, which the Request…Result methods call before running a report and streaming its
 * result.
 */
using Weltador.Application.Br.Authenticator.Interfaces;
using Weltador.Application.Br.Authorizer;
using Weltador.Application.Br.Server.BrClientReportExecutionHandler;
using Weltador.Application.Br.Server.Enumerations;
using Weltador.Application.Br.Server.Interfaces;
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using Microsoft.OData.Client;

namespace Weltador.Application.Br.Server.Impl
{
   public partial class BrClientReportExecutionService : IBrClientReportExecutionService
   {

      /// <summary>
      /// Session used for the authorization checks and for authenticating media-stream downloads
      /// through ServiceUtil.GetHttpStream.
      /// </summary>
      private readonly ISessionContext sessionContext;
      /// <summary>
      /// Composite format template for the handler's projection endpoint; its last path segment
      /// names the same service that ServerServiceName returns.
      /// </summary>
      private string brClientReportExecutionProjectionUriString =  "{0}/{1}/ifsapplications/projection/{2}/BrClientReportExecutionHandler.svc";
      /// <summary>
      /// Character limit for one accumulated TemplateId filter in GetQueriesForEntities. The length
      /// is checked after each clause is appended, so a chunk can pass the limit by one clause
      /// before it is flushed as its own query.
      /// </summary>
      private static readonly int maxODataQueryLength = 2000;

      public BrClientReportExecutionService(ISessionContext sessionContext)
      {
         // The service holds no per-operation state of its own; that state lives in the crud
         // container passed to each method.
         this.sessionContext = sessionContext;

      }

      /// <summary>
      /// Constant name of the server-side handler; it matches the service file segment in the
      /// projection URI template.
      /// </summary>
      public string ServerServiceName
      {
         get
         {
            return "BrClientReportExecutionHandler";
         }
      }

      /// <summary>
      /// Asks the server to generate an export INS file for a template into the given folder and
      /// returns the function's string result. The check is on the named action, not on an entity
      /// read, and GetValue runs the call synchronously.
      /// </summary>
      public string GenerateExportInsFile(ICrudContainer<IBrClientReportExecutionService> crudContainer, string templateId, string folderPath)
      {
         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(crudContainer);
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(IBrClientReportExecutionService),
            Entity = null,
            Action = "GenerateExportInsFile",
            CrudAction = CrudEnum.GetModifier
         });
         return crudContainerImpl.Container.GenerateExportInsFile(templateId,folderPath).GetValue();
      }

      /// <summary>
      /// Downloads the media content of an exported INS file from the InsFile property's edit link,
      /// together with the entity's keyref. The entity must therefore already have been read from
      /// the server, for example through QueryXlrTemplateExportInsFile.
      /// </summary>
      public Stream GetTemplateExportedInsFile(XlrTemplateExportInsFile xlrTemplateInsFile)
      {
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(IBrClientReportExecutionService),
            Entity = typeof(XlrTemplateExportInsFile),
            Action = String.Empty,
            CrudAction = CrudEnum.ReadModifier
         });
         return ServiceUtil.GetHttpStream(sessionContext, xlrTemplateInsFile.InsFile.EditLink,xlrTemplateInsFile.keyref);
      }

      /// <summary>
      /// Returns export INS file rows, either all of them or those matching one Objkey.
      /// whereCondition must not be null; only an empty dictionary or one holding exactly the key
      /// "Objkey" is accepted.
      /// </summary>
      public DataServiceCollection<XlrTemplateExportInsFile> QueryXlrTemplateExportInsFile(ICrudContainer<IBrClientReportExecutionService> crudContainer, Dictionary<string, object> whereCondition)
      {
         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(crudContainer);
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(IBrClientReportExecutionService),
            Entity = typeof(XlrTemplateExportInsFile),
            Action = String.Empty,
            CrudAction = CrudEnum.ReadModifier
         });

         // Single-key lookup: the value is turned into a string and compared on the server. This
         // result is returned directly and is not stored on the container.
         if (whereCondition.Count == 1 && whereCondition.ContainsKey("Objkey"))
         {
            return new DataServiceCollection<XlrTemplateExportInsFile>(crudContainerImpl.Container.XlrTemplateExportInsFileSet.Where(p => p.Objkey == whereCondition["Objkey"].ToString()));
         }
         else if (whereCondition.Count > 0)
         {
            // Any other condition is rejected, including Objkey together with other keys.
            throw new NotSupportedException("Programmer error!.");
         }
         // Unfiltered case: the tracked collection is stored on the container as well as returned,
         // so later changes made through the container's context can be saved.
         crudContainerImpl.XlrTemplateExportInsFileSet = new DataServiceCollection<XlrTemplateExportInsFile>(crudContainerImpl.Container.XlrTemplateExportInsFileSet);
         return crudContainerImpl.XlrTemplateExportInsFileSet;
      }

      /// <summary>
      /// Loads non-system-defined templates and, when expand is true, the child rows named in
      /// expandTypes, then attaches those children to each template in memory. whereCondition must
      /// not be null, and a TemplateId entry must hold a List&lt;string&gt;, or the cast throws.
      /// </summary>
      public DataServiceCollection<XlrTemplate> QueryXlrTemplate(ICrudContainer<IBrClientReportExecutionService> container, Dictionary<string, object> whereCondition, bool expand = false, Type[] expandTypes = null)
      {

         // Without expandTypes only the template set is queried, because GetDataCollectionQuery
         // skips every type not in this array.
         if (expandTypes == null)
         {
            expandTypes = new Type[] { typeof(XlrTemplate) };
         }
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(IBrClientReportExecutionService),
            Entity = typeof(XlrTemplate),
            Action = String.Empty,
            CrudAction = CrudEnum.ReadModifier
         });

         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(container);
         // With a TemplateId list the filter is split into length-limited chunks; otherwise every
         // non-system-defined template is queried. An empty list queues no query at all.
         if (whereCondition.Count > 0 && whereCondition.ContainsKey("TemplateId"))
         {
            List<string> templateIds = (List<string>)whereCondition["TemplateId"];
            crudContainerImpl = GetQueriesForEntities(crudContainerImpl, templateIds, expandTypes);
         }
         else
         {
            crudContainerImpl = GetQueriesForEntities(crudContainerImpl, null, expandTypes);
         }

         // Runs the queued queries; the loops below filter the container's sets in memory with
         // LINQ to Objects instead of sending one request per template.
         crudContainerImpl.FetchResultsAsync();
         // Expansion needs at least one template, expand set to true and non-null types. Example:
         // with expandTypes {XlrTemplate, Dsod, DsodSet}, each template gets its Dsods and each
         // Dsod its Sets, while display items, criteria, groupings and sortings stay unloaded.
         if (crudContainerImpl.XlrTemplateSet.Count > 0 & expand && expandTypes != null)
         {
            foreach (XlrTemplate template in crudContainerImpl.XlrTemplateSet)
            {
               if (expandTypes.Contains(typeof(XlrTemplateFile)))
               {
                  // A template file is matched by FileId; every other child set is matched by
                  // TemplateId.
                  template.TemplateFile.Load(crudContainerImpl.XlrTemplateFileSet.Where(p => p.FileId == template.FileId));
               }

               if (expandTypes.Contains(typeof(XlrTemplateParameter)))
               {
                  template.Parameters.Load(crudContainerImpl.XlrTemplateParameterSet.Where(p => p.TemplateId == template.TemplateId));
               }

               if (expandTypes.Contains(typeof(Dsod)))
               {
                  template.Dsods.Load(crudContainerImpl.DsodSet.Where(p => p.TemplateId == template.TemplateId));
               }

               // Iterates whatever Dsods the template holds, so set-level expansion only reaches
               // Dsods already loaded on it, such as those loaded just above when Dsod is
               // requested.
               foreach (Dsod dsod in template.Dsods)
               {
                  if (expandTypes.Contains(typeof(DsodSet)))
                  {
                     // Sets and structure requests belong to a Dsod, so both the template id and
                     // the Dsod id must match.
                     dsod.Sets.Load(crudContainerImpl.DsodSetSet.Where(p => p.TemplateId == template.TemplateId && p.DsodId == dsod.DsodId));
                  }

                  if (expandTypes.Contains(typeof(DsodStructureRequest)))
                  {
                     dsod.StructureRequests.Load(crudContainerImpl.DsodStructureRequestSet.Where(p => p.TemplateId == template.TemplateId && p.DsodId == dsod.DsodId));
                  }

                  foreach (DsodSet set in dsod.Sets)
                  {
                     if (expandTypes.Contains(typeof(DsodDisplayItem)))
                     {
                        // Set-level children are matched on template, Dsod and set ids together,
                        // so a row is attached only to the one set in the one Dsod it names, even
                        // when another Dsod uses the same set id.
                        set.DisplayItems.Load(crudContainerImpl.DsodDisplayItemSet.Where(p => p.TemplateId == template.TemplateId && p.DsodId == set.DsodId && p.SetId == set.SetId));
                     }

                     if (expandTypes.Contains(typeof(DsodCriteria)))
                     {
                        set.Criterias.Load(crudContainerImpl.DsodCriteriaSet.Where(p => p.TemplateId == template.TemplateId && p.DsodId == set.DsodId && p.SetId == set.SetId));
                     }

                     if (expandTypes.Contains(typeof(DsodGrouping)))
                     {
                        set.Groupings.Load(crudContainerImpl.DsodGroupingSet.Where(p => p.TemplateId == template.TemplateId && p.DsodId == set.DsodId && p.SetId == set.SetId));
                     }

                     if (expandTypes.Contains(typeof(DsodSorting)))
                     {
                        set.Sortings.Load(crudContainerImpl.DsodSortingSet.Where(p => p.TemplateId == template.TemplateId && p.DsodId == set.DsodId && p.SetId == set.SetId));
                     }
                  }
               }
            }
         }
         // Returns the container's template set, the same collection that later adds and
         // SaveContexts work on.
         return crudContainerImpl.XlrTemplateSet;
      }

      /// <summary>
      /// Queues one batch of entity queries per filter chunk onto the container and returns that
      /// same container. A null list queues one unfiltered batch; an empty list queues nothing.
      /// </summary>
      private static BrClientReportExecutionCrudContainer GetQueriesForEntities(BrClientReportExecutionCrudContainer crudContainerImpl, List<string> templateIds, Type[] expandTypes)
      {
         string whereCondition = null;
         if (templateIds == null)
         {
            FetchQueries(crudContainerImpl, expandTypes, whereCondition);
         }
         else
         {
            foreach (string templateId in templateIds)
            {
               if (String.IsNullOrEmpty(whereCondition))
               {
                  // The first clause has no leading "or". Single quotes inside ids are doubled by
                  // EscapeODataString, so an id cannot close the literal early.
                  whereCondition = " TemplateId  eq '" + EscapeODataString(templateId) + "'";
               }
               else
               {
                  whereCondition += " or TemplateId eq '" + EscapeODataString(templateId) + "'";
               }
               // Flushes once the filter passes the limit. Example: with 10-character ids the
               // first clause is 28 characters and each further one 30, so after the 67th id the
               // length is 2008 and those 67 ids go out as one batch; the next id starts a fresh
               // filter.
               if (whereCondition.Length > maxODataQueryLength)
               {
                  FetchQueries(crudContainerImpl, expandTypes, whereCondition);
                  whereCondition = null;
               }
            }
            // Sends what is left after the last flush. It is skipped when the last id itself
            // triggered a flush.
            if (!String.IsNullOrEmpty(whereCondition))
            {
               FetchQueries(crudContainerImpl, expandTypes, whereCondition);
            }
         }

         return crudContainerImpl;
      }

      /// <summary>
      /// Doubles single quotes as OData string literals require, for example a'b becomes a''b; null
      /// stays null.
      /// </summary>
      private static string EscapeODataString(string value)
      {
         return value == null ? null : value.Replace("'", "''");
      }

      /// <summary>
      /// Adds one query for each of the ten template-related entity sets, all with the same filter.
      /// System-defined rows are always excluded, and the wrapping adds 33 characters to a chunk,
      /// so a 2008-character id filter becomes 2041 characters.
      /// </summary>
      private static void FetchQueries(BrClientReportExecutionCrudContainer crudContainerImpl, Type[] expandTypes, string templateIdWhereCond)
      {
         string whereCond = templateIdWhereCond == null ? "SystemDefined eq false" : "((SystemDefined eq false) and (" + templateIdWhereCond + "))";

         // Each list gains one entry per call, and that entry is null for types not in
         // expandTypes, so a chunked fetch adds the same number of entries to every list.
         crudContainerImpl.QueryXlrTemplateList.Add(GetDataCollectionQuery(crudContainerImpl.Container.XlrTemplateSet, whereCond, expandTypes));
         crudContainerImpl.QueryDsodList.Add(GetDataCollectionQuery(crudContainerImpl.Container.DsodSet, whereCond, expandTypes));
         crudContainerImpl.QueryXlrTemplateFileList.Add(GetDataCollectionQuery(crudContainerImpl.Container.XlrTemplateFileSet, whereCond, expandTypes));
         crudContainerImpl.QueryXlrTemplateParameterList.Add(GetDataCollectionQuery(crudContainerImpl.Container.XlrTemplateParameterSet, whereCond, expandTypes));
         crudContainerImpl.QueryDsodSetList.Add(GetDataCollectionQuery(crudContainerImpl.Container.DsodSetSet, whereCond, expandTypes));
         crudContainerImpl.QueryDsodStructureRequestList.Add(GetDataCollectionQuery(crudContainerImpl.Container.DsodStructureRequestSet, whereCond, expandTypes));
         crudContainerImpl.QueryDsodDisplayItemList.Add(GetDataCollectionQuery(crudContainerImpl.Container.DsodDisplayItemSet, whereCond, expandTypes));
         crudContainerImpl.QueryDsodCriteriaList.Add(GetDataCollectionQuery(crudContainerImpl.Container.DsodCriteriaSet, whereCond, expandTypes));
         crudContainerImpl.QueryDsodGroupingList.Add(GetDataCollectionQuery(crudContainerImpl.Container.DsodGroupingSet, whereCond, expandTypes));
         crudContainerImpl.QueryDsodSortingList.Add(GetDataCollectionQuery(crudContainerImpl.Container.DsodSortingSet, whereCond, expandTypes));
      }

      private static IQueryable<T> GetDataCollectionQuery<T>(DataServiceQuery<T> set, string whereCondition, Type[] expandTypes)
      {
         // Types the caller did not ask for yield null instead of a query.
         if (!expandTypes.Contains(typeof(T)))
         {
            return null;
         }
         // Select(p => p) turns the DataServiceQuery into a plain IQueryable. When a filter
         // exists, this is replaced by the same projection over a query that carries a raw $filter
         // option.
         IQueryable<T> unFilteredQuery = set.Select(p => p);
         if (whereCondition != null)
         {
            unFilteredQuery = set.AddQueryOption("$filter", whereCondition).Select(p => p);
         }

         return unFilteredQuery;
      }

      /// <summary>
      /// Sends every pending change in the container's context with one SaveChanges. The
      /// container's sets all come from one DefaultContainer, so adds made through any Add method
      /// are saved together.
      /// </summary>
      public void SaveContexts(ICrudContainer<IBrClientReportExecutionService> container)
      {

         BrClientReportExecutionCrudContainer containerImpl = CastContainer(container);

         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(IBrClientReportExecutionService),
            Entity = typeof(XlrTemplate),
            Action = String.Empty,
            CrudAction = CrudEnum.UpdateModifier
         });

         // When exactly one template is tracked and it has an id, children added without a
         // TemplateId take that id before saving. Example: a new template T1 with a Dsod whose
         // TemplateId is empty is saved with the Dsod's TemplateId set to T1; with two templates
         // nothing is filled.
         XlrTemplate template = containerImpl.XlrTemplateSet.FirstOrDefault();
         if (containerImpl.XlrTemplateSet.Count == 1 && template != null && !string.IsNullOrEmpty(template.TemplateId))
         {
            FixEmptyTemplateIds(containerImpl, template);
         }
         // With the options set in StartCrudOperation, this sends only the properties that were
         // set, as one batch with a single changeset.
         containerImpl.Container.XlrTemplateSet.Context.SaveChanges();
      }

      /// <summary>
      /// Walks the nine child sets and fills blank TemplateId values from the given template.
      /// Non-empty ids are left as they are, and the same container is returned.
      /// </summary>
      private BrClientReportExecutionCrudContainer FixEmptyTemplateIds(BrClientReportExecutionCrudContainer containerImpl, XlrTemplate template)
      {
         foreach (Dsod dsod in containerImpl.DsodSet)
         {
            if (string.IsNullOrEmpty(dsod.TemplateId))
            {
               dsod.TemplateId = template.TemplateId;
            }
         }

         foreach (XlrTemplateFile file in containerImpl.XlrTemplateFileSet)
         {
            if (string.IsNullOrEmpty(file.TemplateId))
            {
               file.TemplateId = template.TemplateId;
            }
         }

         foreach (XlrTemplateParameter parameter in containerImpl.XlrTemplateParameterSet)
         {
            if (string.IsNullOrEmpty(parameter.TemplateId))
            {
               parameter.TemplateId = template.TemplateId;
            }
         }

         foreach (DsodSet dsod in containerImpl.DsodSetSet)
         {
            if (string.IsNullOrEmpty(dsod.TemplateId))
            {
               dsod.TemplateId = template.TemplateId;
            }
         }

         foreach (DsodStructureRequest dsodSructureRequest in containerImpl.DsodStructureRequestSet)
         {
            if (string.IsNullOrEmpty(dsodSructureRequest.TemplateId))
            {
               dsodSructureRequest.TemplateId = template.TemplateId;
            }
         }

         foreach (DsodDisplayItem dsodDisplayItem in containerImpl.DsodDisplayItemSet)
         {
            if (string.IsNullOrEmpty(dsodDisplayItem.TemplateId))
            {
               dsodDisplayItem.TemplateId = template.TemplateId;
            }
         }

         foreach (DsodCriteria dsodCriteria in containerImpl.DsodCriteriaSet)
         {
            if (string.IsNullOrEmpty(dsodCriteria.TemplateId))
            {
               dsodCriteria.TemplateId = template.TemplateId;
            }
         }

         foreach (DsodGrouping dsodGrouping in containerImpl.DsodGroupingSet)
         {
            if (string.IsNullOrEmpty(dsodGrouping.TemplateId))
            {
               dsodGrouping.TemplateId = template.TemplateId;
            }
         }

         foreach (DsodSorting dsodSorting in containerImpl.DsodSortingSet)
         {
            if (string.IsNullOrEmpty(dsodSorting.TemplateId))
            {
               dsodSorting.TemplateId = template.TemplateId;
            }
         }
         return containerImpl;
      }

      /// <summary>
      /// Adding to a tracked collection registers the entity with the context as new. Null and
      /// entities already in the set are ignored, so adding the same object twice posts it once.
      /// The set is created by StartCrudOperation when XlrTemplate is among its types.
      /// </summary>
      public void AddXlrTemplate(ICrudContainer<IBrClientReportExecutionService> container, XlrTemplate xlrTemplate)
      {
         BrClientReportExecutionCrudContainer containerImpl = CastContainer(container);
         if (xlrTemplate != null && !containerImpl.XlrTemplateSet.Contains(xlrTemplate))
         {
            containerImpl.XlrTemplateSet.Add(xlrTemplate);
         }
      }

      /// <summary>
      /// A parameter added without a TemplateId gets the template's id in SaveContexts when exactly
      /// one template is tracked; the same holds for the Dsod-related adds below.
      /// </summary>
      public void AddXlrTemplateParameter(ICrudContainer<IBrClientReportExecutionService> container, XlrTemplateParameter xlrTemplateParameter)
      {
         BrClientReportExecutionCrudContainer containerImpl = CastContainer(container);
         if (xlrTemplateParameter != null && !containerImpl.XlrTemplateParameterSet.Contains(xlrTemplateParameter))
         {
            containerImpl.XlrTemplateParameterSet.Add(xlrTemplateParameter);
         }
      }

      public void AddDsod(ICrudContainer<IBrClientReportExecutionService> container, Dsod dsod)
      {
         BrClientReportExecutionCrudContainer containerImpl = CastContainer(container);
         if (dsod != null && !containerImpl.DsodSet.Contains(dsod))
         {
            containerImpl.DsodSet.Add(dsod);
         }
      }

      public void AddDsodCriteria(ICrudContainer<IBrClientReportExecutionService> container, DsodCriteria dsodCriteria)
      {
         BrClientReportExecutionCrudContainer containerImpl = CastContainer(container);
         if (dsodCriteria != null && !containerImpl.DsodCriteriaSet.Contains(dsodCriteria))
         {
            containerImpl.DsodCriteriaSet.Add(dsodCriteria);
         }
      }

      public void AddDsodDisplayItem(ICrudContainer<IBrClientReportExecutionService> crudContainer, DsodDisplayItem dsodDisplayItem)
      {
         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(crudContainer);
         if (dsodDisplayItem != null && !crudContainerImpl.DsodDisplayItemSet.Contains(dsodDisplayItem))
         {
            crudContainerImpl.DsodDisplayItemSet.Add(dsodDisplayItem);
         }
      }

      public void AddDsodGrouping(ICrudContainer<IBrClientReportExecutionService> crudContainer, DsodGrouping dsodGrouping)
      {
         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(crudContainer);
         if (dsodGrouping != null && !crudContainerImpl.DsodGroupingSet.Contains(dsodGrouping))
         {
            crudContainerImpl.DsodGroupingSet.Add(dsodGrouping);
         }
      }

      /// <summary>
      /// Adding a set here does not put it into any Dsod's Sets collection; that link comes only
      /// from a later QueryXlrTemplate expansion.
      /// </summary>
      public void AddDsodSet(ICrudContainer<IBrClientReportExecutionService> crudContainer, DsodSet dsodSet)
      {
         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(crudContainer);
         if (dsodSet != null && !crudContainerImpl.DsodSetSet.Contains(dsodSet))
         {
            crudContainerImpl.DsodSetSet.Add(dsodSet);
         }
      }

      public void AddDsodSorting(ICrudContainer<IBrClientReportExecutionService> crudContainer, DsodSorting dsodSorting)
      {
         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(crudContainer);
         if (dsodSorting != null && !crudContainerImpl.DsodSortingSet.Contains(dsodSorting))
         {
            crudContainerImpl.DsodSortingSet.Add(dsodSorting);
         }
      }

      public void AddDsodStructureRequest(ICrudContainer<IBrClientReportExecutionService> crudContainer, DsodStructureRequest dsodStructureRequest)
      {
         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(crudContainer);
         if (dsodStructureRequest != null && !crudContainerImpl.DsodStructureRequestSet.Contains(dsodStructureRequest))
         {
            crudContainerImpl.DsodStructureRequestSet.Add(dsodStructureRequest);
         }
      }

      /// <summary>
      /// Streams the template file's binary content from its TemplateFile edit link after a read
      /// check on XlrTemplateFile.
      /// </summary>
      public Stream GetTemplateFile(XlrTemplateFile xlrTemplateFile)
      {
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(IBrClientReportExecutionService),
            Entity = typeof(XlrTemplateFile),
            Action = String.Empty,
            CrudAction = CrudEnum.ReadModifier
         });
         return ServiceUtil.GetHttpStream(sessionContext, xlrTemplateFile.TemplateFile.EditLink, xlrTemplateFile.keyref);
      }

      /// <summary>
      /// Streams the compressed report data of a result row; in the Request…Result methods that row
      /// comes from QueryXlrReportResult.
      /// </summary>
      public Stream GetReportResult(XlrReportResult xlrReportResultFile)
      {
         return ServiceUtil.GetHttpStream(sessionContext, xlrReportResultFile.CompressedReportData.EditLink,xlrReportResultFile.keyref);
      }

      /// <summary>
      /// Returns up to displayCount client-visible, generated, non-system templates, newest
      /// LastModifiedDate first; for example, displayCount 5 gives the five most recently modified.
      /// The query runs when the collection is built, and the collection is not stored on the
      /// container.
      /// </summary>
      public DataServiceCollection<XlrTemplate> ListRecentTemplates(ICrudContainer<IBrClientReportExecutionService> container, int displayCount)
      {
         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(container);
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(IBrClientReportExecutionService),
            Entity = typeof(XlrTemplate),
            Action = String.Empty,
            CrudAction = CrudEnum.ReadModifier
         });
         return new DataServiceCollection<XlrTemplate>(crudContainerImpl.Container.XlrTemplateSet.Where(p => p.SystemDefined==false && p.VisibleInClient==true && p.DocumentCategory == XlrDocumentCategory.GeneratedTemplate).OrderByDescending(p => p.LastModifiedDate).Take(displayCount));
      }

      /// <summary>
      /// Gets a fresh template id from the server function. The check's action name is
      /// GetNewTemplateId, which matches the server function and not this method's name.
      /// </summary>
      public string GetNewXlrTemplateId(ICrudContainer<IBrClientReportExecutionService> container)
      {
         BrClientReportExecutionCrudContainer containerImpl = CastContainer(container);
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(IBrClientReportExecutionService),
            Entity = null,
            Action = "GetNewTemplateId",
            CrudAction = CrudEnum.GetModifier
         });
         return containerImpl.Container.GetNewTemplateId().GetValue();
      }

      /// <summary>
      /// Server function that creates a virtual parameter-input record; its string result is
      /// returned as it comes. The check names an action but sets no CrudAction.
      /// </summary>
      public string CreateXlrTemplateParamInputVirtual(ICrudContainer<IBrClientReportExecutionService> crudContainer)
      {
         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(crudContainer);
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(IBrClientReportExecutionService),
            Entity = null,
            Action = "CreateXlrTemplateParamInputVirtual"
         });

         return crudContainerImpl.Container.CreateXlrTemplateParamInputVirtual().GetValue();
      }

      /// <summary>
      /// Runs the template with the parameter input named by paramObjKey and returns the server's
      /// numeric result id, which QueryXlrReportResult then uses to find the result row.
      /// </summary>
      public decimal? Execute(ICrudContainer<IBrClientReportExecutionService> crudContainer, string templateId, string paramObjKey)
      {
         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(crudContainer);
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(IBrClientReportExecutionService),
            Entity = null,
            Action = "Execute"
         });
         return  crudContainerImpl.Container.Execute(templateId, paramObjKey).GetValue();
      }

      /// <summary>
      /// DeleteTemplate returns no value, so the operation is run with Execute instead of GetValue.
      /// </summary>
      public void DeleteTemplate(ICrudContainer<IBrClientReportExecutionService> crudContainer, string templateId)
      {
         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(crudContainer);
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(IBrClientReportExecutionService),
            Entity = null,
            Action = "DeleteTemplate"
         });
         crudContainerImpl.Container.DeleteTemplate(templateId).Execute();
      }

      /// <summary>
      /// List-of-values variant of Execute; lovItemId is passed to the server unchanged, and the
      /// returned id is used the same way.
      /// </summary>
      public decimal? ExecuteLov(ICrudContainer<IBrClientReportExecutionService> crudContainer, string templateId, string paramObjKey, string lovItemId)
      {
         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(crudContainer);
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(IBrClientReportExecutionService),
            Entity = null,
            Action = "ExecuteLov"
         });
         return crudContainerImpl.Container.ExecuteLov(templateId, paramObjKey, lovItemId).GetValue();
      }

      public decimal? ExecuteZoomIn(ICrudContainer<IBrClientReportExecutionService> crudContainer, string templateId, string paramObjKey)
      {
         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(crudContainer);
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(IBrClientReportExecutionService),
            Entity = null,
            Action = "ExecuteZoomIn"
         });
         return crudContainerImpl.Container.ExecuteZoomIn(templateId, paramObjKey).GetValue();
      }

      /// <summary>
      /// fromFactId is passed to the server unchanged; the returned result id is used like
      /// Execute's.
      /// </summary>
      public decimal? ExecuteDrillDown(ICrudContainer<IBrClientReportExecutionService> crudContainer, string templateId, string paramObjKey, string fromFactId)
      {
         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(crudContainer);
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(IBrClientReportExecutionService),
            Entity = null,
            Action = "ExecuteDrillDown"
         });
         return crudContainerImpl.Container.ExecuteDrillDown(templateId, paramObjKey, fromFactId).GetValue();
      }

      /// <summary>
      /// Creates an empty parameter input, posts it with SaveContexts and returns the same object.
      /// The caller's container must track XlrTemplateParamInput, SaveContexts also runs its update
      /// check on XlrTemplate, and any other pending changes in the container are saved with it.
      /// </summary>
      public XlrTemplateParamInput GetNewXlrTemplateParamInputVirtualFromServer(ICrudContainer<IBrClientReportExecutionService> crudContainer)
      {
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(IBrClientReportExecutionService),
            Entity = typeof(XlrTemplateParamInput),
            Action = String.Empty,
            CrudAction = CrudEnum.CreateModifier
         });
         XlrTemplateParamInput item = new XlrTemplateParamInput();
         AddXlrTemplateParamInputVirtual(crudContainer, item);
         SaveContexts(crudContainer);
         return item;
      }

      private void AddXlrTemplateParamInputVirtual(ICrudContainer<IBrClientReportExecutionService> crudContainer, XlrTemplateParamInput xlrTemplateParamInputVirtual)
      {
         BrClientReportExecutionCrudContainer containerImpl = CastContainer(crudContainer);
         if (xlrTemplateParamInputVirtual != null && !containerImpl.XlrTemplateParamInputSet.Contains(xlrTemplateParamInputVirtual))
         {
            containerImpl.XlrTemplateParamInputSet.Add(xlrTemplateParamInputVirtual);
         }
      }

      /// <summary>
      /// Returns every report structure row, unfiltered and not stored on the container.
      /// </summary>
      public DataServiceCollection<XlrReportStructure> QueryXlrReportStructure(ICrudContainer<IBrClientReportExecutionService> crudContainer)
      {
         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(crudContainer);
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(IBrClientReportExecutionService),
            Entity = typeof(XlrReportStructure),
            Action = String.Empty,
            CrudAction = CrudEnum.ReadModifier
         });
         return new DataServiceCollection<XlrReportStructure>(crudContainerImpl.Container.XlrReportStructureSet);
      }

      /// <summary>
      /// Finds result rows whose ReportResultId equals the id returned by an Execute call; callers
      /// take the first one.
      /// </summary>
      private DataServiceCollection<XlrReportResult> QueryXlrReportResult(ICrudContainer<IBrClientReportExecutionService> crudContainer, decimal? reportResultId)
      {
         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(crudContainer);
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(IBrClientReportExecutionService),
            Entity = typeof(XlrReportResult),
            Action = String.Empty,
            CrudAction = CrudEnum.ReadModifier
         });
         return new DataServiceCollection<XlrReportResult>(crudContainerImpl.Container.XlrReportResultSet.Where(p=>p.ReportResultId == reportResultId));
      }

      /// <summary>
      /// Creates a fresh DefaultContainer through InitContainer and wraps it. For each requested
      /// type a tracked collection is bound to a query filtered on the key value "NULL", so later
      /// adds are registered with this container's context. A null array is treated as empty.
      /// </summary>
      public ICrudContainer<IBrClientReportExecutionService> StartCrudOperation(Type[] cudTypes)
      {

         cudTypes = cudTypes ?? new Type[]{};
         DefaultContainer container = InitContainer();
         BrClientReportExecutionCrudContainer crudContainer = new BrClientReportExecutionCrudContainer(this, container);

         if (cudTypes.Contains(typeof(XlrTemplate)))
         {
            crudContainer.XlrTemplateSet = new DataServiceCollection<XlrTemplate>(container.XlrTemplateSet.Where(p => p.TemplateId == "NULL"));
         }

         if (cudTypes.Contains(typeof(XlrTemplateFile)))
         {
            crudContainer.XlrTemplateFileSet = new DataServiceCollection<XlrTemplateFile>(container.XlrTemplateFileSet.Where(p => p.TemplateId == "NULL"));
         }

         if (cudTypes.Contains(typeof(XlrTemplateParameter)))
         {
            crudContainer.XlrTemplateParameterSet = new DataServiceCollection<XlrTemplateParameter>(container.XlrTemplateParameterSet.Where(p => p.TemplateId == "NULL"));
         }

         if (cudTypes.Contains(typeof(Dsod)))
         {
            crudContainer.DsodSet = new DataServiceCollection<Dsod>(container.DsodSet.Where(p => p.TemplateId == "NULL"));
         }

         if (cudTypes.Contains(typeof(DsodSet)))
         {
            crudContainer.DsodSetSet = new DataServiceCollection<DsodSet>(container.DsodSetSet.Where(p => p.TemplateId == "NULL"));
         }

         if (cudTypes.Contains(typeof(DsodStructureRequest)))
         {
            crudContainer.DsodStructureRequestSet = new DataServiceCollection<DsodStructureRequest>(container.DsodStructureRequestSet.Where(p => p.TemplateId == "NULL"));
         }

         if (cudTypes.Contains(typeof(DsodDisplayItem)))
         {
            crudContainer.DsodDisplayItemSet = new DataServiceCollection<DsodDisplayItem>(container.DsodDisplayItemSet.Where(p => p.TemplateId == "NULL"));
         }

         if (cudTypes.Contains(typeof(DsodCriteria)))
         {
            crudContainer.DsodCriteriaSet = new DataServiceCollection<DsodCriteria>(container.DsodCriteriaSet.Where(p => p.TemplateId == "NULL"));
         }

         if (cudTypes.Contains(typeof(DsodGrouping)))
         {
            crudContainer.DsodGroupingSet = new DataServiceCollection<DsodGrouping>(container.DsodGroupingSet.Where(p => p.TemplateId == "NULL"));
         }

         if (cudTypes.Contains(typeof(DsodSorting)))
         {
            crudContainer.DsodSortingSet = new DataServiceCollection<DsodSorting>(container.DsodSortingSet.Where(p => p.TemplateId == "NULL"));
         }

         if (cudTypes.Contains(typeof(XlrTemplateParamInput)))
         {
            // Parameter inputs, parameter values and publish requests are keyed by Objkey, so
            // their queries filter on Objkey instead of TemplateId.
            crudContainer.XlrTemplateParamInputSet = new DataServiceCollection<XlrTemplateParamInput>(container.XlrTemplateParamInputSet.Where(p => p.Objkey == "NULL"));
         }

         if (cudTypes.Contains(typeof(XlrTemplateParamValue)))
         {
            crudContainer.XlrTemplateParamValueSet = new DataServiceCollection<XlrTemplateParamValue>(container.XlrTemplateParamValueSet.Where(p => p.Objkey == "NULL"));
         }

         if (cudTypes.Contains(typeof(XlrReportStructure)))
         {
            // Report structure and struct request and response sets have numeric keys, so -1 takes
            // the place of "NULL" in their filters.
            crudContainer.XlrReportStructureSet = new DataServiceCollection<XlrReportStructure>(container.XlrReportStructureSet.Where(p => p.PathId == -1));
         }

         if (cudTypes.Contains(typeof(XlrReportPublishRequest)))
         {
            crudContainer.XlrReportPublishRequestSet = new DataServiceCollection<XlrReportPublishRequest>(container.XlrReportPublishRequestSet.Where(p=> p.Objkey == "NULL"));
         }

         if (cudTypes.Contains(typeof(XlrStructRequest)))
         {
            crudContainer.XlrStructRequestSet = new DataServiceCollection<XlrStructRequest>(container.XlrStructRequestSet.Where(p => p.StructureRequestId == -1));
         }

         if (cudTypes.Contains(typeof(XlrStructRequestParent)))
         {
            crudContainer.XlrStructRequestParentSet = new DataServiceCollection<XlrStructRequestParent>(container.XlrStructRequestParentSet.Where(p => p.StructureRequestId == -1));
         }

         if (cudTypes.Contains(typeof(XlrStructResponse)))
         {
            crudContainer.XlrStructResponseSet = new DataServiceCollection<XlrStructResponse>(container.XlrStructResponseSet.Where(p => p.ResponseId == -1));
         }

         if (cudTypes.Contains(typeof(XlrStructResponseNode)))
         {
            crudContainer.XlrStructResponseNodeSet = new DataServiceCollection<XlrStructResponseNode>(container.XlrStructResponseNodeSet.Where(p => p.ResponseId == -1));
         }

         if (cudTypes.Contains(typeof(XlrStructResponseLevel)))
         {
            crudContainer.XlrStructResponseLevelSet = new DataServiceCollection<XlrStructResponseLevel>(container.XlrStructResponseLevelSet.Where(p => p.ResponseId == -1));
         }

         if (cudTypes.Contains(typeof(XlrStructResponseLeaf)))
         {
            crudContainer.XlrStructResponseLeafSet = new DataServiceCollection<XlrStructResponseLeaf>(container.XlrStructResponseLeafSet.Where(p => p.ResponseId == -1));
         }

         // Only when at least one type was requested, saves send only the properties that were set
         // and group all changes into one batch changeset; an empty request keeps the context's
         // default options.
         if (cudTypes.Length != 0)
         {
            container.XlrTemplateSet.Context.EntityParameterSendOption = EntityParameterSendOption.SendOnlySetProperties;
            container.XlrTemplateSet.Context.SaveChangesDefaultOptions = SaveChangesOptions.BatchWithSingleChangeset | SaveChangesOptions.PostOnlySetProperties;
         }

         return crudContainer;
      }
      /// <summary>
      /// Accepts only the exact BrClientReportExecutionCrudContainer type, so null, other
      /// implementations and subclasses all raise InvalidOperationException.
      /// </summary>
      private BrClientReportExecutionCrudContainer CastContainer(ICrudContainer<IBrClientReportExecutionService> container)
      {
         if (container == null || container.GetType() != typeof(BrClientReportExecutionCrudContainer))
         {
            throw new InvalidOperationException("Crud container is of incorrect type");
         }
         return (BrClientReportExecutionCrudContainer)container;
      }

      /// <summary>
      /// Posts a new LOV request, built from the given request's DimensionItemId and FactItemId, on
      /// its own fresh container. It then loads display, sort and parent items whose ParentObjkey
      /// equals the request's ReturnObjkeyValue, which is read after SaveChanges and so must be
      /// filled on the posted object by the save.
      /// </summary>
      public XlrLovProperty GetXlrLovProperty(XlrLovRequest xlrLovRequest)
      {

         XlrLovProperty item = new XlrLovProperty();
         DefaultContainer containerImpl = InitContainer();

         var defaultQuery = new DataServiceCollection<XlrLovRequest>(containerImpl.XlrLovRequestSet.Where(p => p.Objkey == "NULL"));

         XlrLovRequest xlrLovRequestNew = new XlrLovRequest()
         {
            DimensionItemId = xlrLovRequest.DimensionItemId,
            FactItemId = xlrLovRequest.FactItemId
         };
         defaultQuery.Add(xlrLovRequestNew);
         containerImpl.XlrLovRequestSet.Context.SaveChanges();

         // These are server queries. The lambdas capture the request object, and each query is
         // sent when Load enumerates it below.
         var displayItemQuery = containerImpl.XlrLovDisplayItemSet.Where(x => x.ParentObjkey == xlrLovRequestNew.ReturnObjkeyValue);
         var sortItemQuery = containerImpl.XlrLovSortItemSet.Where(x => x.ParentObjkey == xlrLovRequestNew.ReturnObjkeyValue);
         var parentItemQuery = containerImpl.XlrLovParentItemSet.Where(x => x.ParentObjkey == xlrLovRequestNew.ReturnObjkeyValue);

         item.Objkey = xlrLovRequestNew.ReturnObjkeyValue;
         item.LovDisplayItems.Load(displayItemQuery);
         item.LovSortItems.Load(sortItemQuery);
         item.LovParentItems.Load(parentItemQuery);

         return item;
      }

      public void AddXlrReportStructure(ICrudContainer<IBrClientReportExecutionService> container, XlrReportStructure xlrReportStructure)
      {
         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(container);
         if (xlrReportStructure != null && !crudContainerImpl.XlrReportStructureSet.Contains(xlrReportStructure))
         {

            crudContainerImpl.XlrReportStructureSet.Add(xlrReportStructure);
         }
      }

      public void AddXlrTemplateParamInput(ICrudContainer<IBrClientReportExecutionService> crudContainer, XlrTemplateParamInput xlrTemplateParamInput)
      {
         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(crudContainer);
         if (xlrTemplateParamInput != null && !crudContainerImpl.XlrTemplateParamInputSet.Contains(xlrTemplateParamInput))
         {
            crudContainerImpl.XlrTemplateParamInputSet.Add(xlrTemplateParamInput);
         }
      }

      /// <summary>
      /// Unlike the other adds, an InvalidOperationException from the add is swallowed here, so the
      /// value is left out of the set and the caller gets no error.
      /// </summary>
      public void AddXlrTemplateParamValue(ICrudContainer<IBrClientReportExecutionService> crudContainer, XlrTemplateParamValue xlrTemplateParamValue)
      {
         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(crudContainer);
         if (xlrTemplateParamValue != null && !crudContainerImpl.XlrTemplateParamValueSet.Contains(xlrTemplateParamValue))
         {
            try
            {
               crudContainerImpl.XlrTemplateParamValueSet.Add(xlrTemplateParamValue);
            }
            catch (InvalidOperationException)
            {
               //ignore exception
            }
         }
      }

      public void AddXlrReportPublishRequest(ICrudContainer<IBrClientReportExecutionService> crudContainer, XlrReportPublishRequest xlrReportPublishRequest)
      {
         // The authorization is checked against the operational report administration interface,
         // with no entity or CRUD action, before the request is added.
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(IBrClientOperationalReportAdministrationService)
         });

         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(crudContainer);
         if (xlrReportPublishRequest != null && !crudContainerImpl.XlrReportPublishRequestSet.Contains(xlrReportPublishRequest))
         {

            crudContainerImpl.XlrReportPublishRequestSet.Add(xlrReportPublishRequest);
         }
      }

      public void AddXlrTemplateFile(ICrudContainer<IBrClientReportExecutionService> crudContainer, XlrTemplateFile xlrTemplateFile)
      {
         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(crudContainer);
         if (xlrTemplateFile != null && !crudContainerImpl.XlrTemplateFileSet.Contains(xlrTemplateFile))
         {
            crudContainerImpl.XlrTemplateFileSet.Add(xlrTemplateFile);
         }
      }

      public void AddXlrStructRequest(ICrudContainer<IBrClientReportExecutionService> crudContainer, XlrStructRequest xlrStructRequest)
      {
         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(crudContainer);
         if(xlrStructRequest!= null && !crudContainerImpl.XlrStructRequestSet.Contains(xlrStructRequest))
         {
            crudContainerImpl.XlrStructRequestSet.Add(xlrStructRequest);
         }
      }

      public void AddXlrStructRequestParent(ICrudContainer<IBrClientReportExecutionService> crudContainer, XlrStructRequestParent xlrStructRequestParent)
      {
         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(crudContainer);
         if (xlrStructRequestParent != null && !crudContainerImpl.XlrStructRequestParentSet.Contains(xlrStructRequestParent))
         {
            crudContainerImpl.XlrStructRequestParentSet.Add(xlrStructRequestParent);
         }
      }

      public void AddXlrStructResponse(ICrudContainer<IBrClientReportExecutionService> crudContainer, XlrStructResponse xlrStructResponse)
      {
         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(crudContainer);
         if (xlrStructResponse != null && !crudContainerImpl.XlrStructResponseSet.Contains(xlrStructResponse))
         {
            crudContainerImpl.XlrStructResponseSet.Add(xlrStructResponse);
         }
      }

      /// <summary>
      /// Order matters: pending container changes are saved first, then the template is run, the
      /// result row is looked up by the returned id, and its compressed data is streamed.
      /// </summary>
      public Stream RequestTemplateResultAsXmlInBinaryAsync(ICrudContainer<IBrClientReportExecutionService> crudContainer, string templateId, string parentObjKey)
      {
         SaveContexts(crudContainer);
         decimal? ret = Execute(crudContainer, templateId, parentObjKey);
         XlrReportResult reportResult = QueryXlrReportResult(crudContainer, ret).FirstOrDefault();
         return GetReportResult(reportResult);
      }

      /// <summary>
      /// Same save, run, look-up and stream sequence, using ExecuteLov.
      /// </summary>
      public Stream RequestLovResultAsXmlInBinaryAsync(ICrudContainer<IBrClientReportExecutionService> crudContainer, string templateId, string parentObjKey, string lovItemId)
      {
         SaveContexts(crudContainer);
         decimal? ret = ExecuteLov(crudContainer, templateId, parentObjKey, lovItemId);
         XlrReportResult reportResult = QueryXlrReportResult(crudContainer, ret).FirstOrDefault();
         return GetReportResult(reportResult);
      }

      /// <summary>
      /// Same sequence, using ExecuteZoomIn.
      /// </summary>
      public Stream RequestZoomResultAsXmlInBinaryAsync(ICrudContainer<IBrClientReportExecutionService> crudContainer, string templateId, string parentObjKey)
      {
         SaveContexts(crudContainer);
         decimal? ret = ExecuteZoomIn(crudContainer, templateId, parentObjKey);
         XlrReportResult reportResult = QueryXlrReportResult(crudContainer, ret).FirstOrDefault();
         return GetReportResult(reportResult);
      }

      /// <summary>
      /// Same sequence, using ExecuteDrillDown with fromFactId.
      /// </summary>
      public Stream RequestDrillDownResultAsXmlInBinaryAsync(ICrudContainer<IBrClientReportExecutionService> crudContainer, string templateId, string parentObjKey, string fromFactId)
      {
         SaveContexts(crudContainer);
         decimal? ret = ExecuteDrillDown(crudContainer, templateId, parentObjKey, fromFactId);
         XlrReportResult reportResult = QueryXlrReportResult(crudContainer, ret).FirstOrDefault();
         return GetReportResult(reportResult);
      }

      /// <summary>
      /// Fetches structure requests by id together with their parent rows in one fetch, and
      /// attaches the parents in memory when requested. Ids are joined without quotes: [3, 7] gives
      /// " StructureRequestId  eq 3 or StructureRequestId eq 7". Unlike template ids, this filter
      /// is not split by length.
      /// </summary>
      public DataServiceCollection<XlrStructRequest> QueryXlrStructRequest(ICrudContainer<IBrClientReportExecutionService> crudContainer, List<decimal> requestIds, Type[] expandTypes)
      {
         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(crudContainer);
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(IBrClientReportExecutionService),
            Entity = typeof(XlrStructRequest),
            Action = String.Empty,
            CrudAction = CrudEnum.ReadModifier
         });

         string whereCond =  null;

         foreach (var requestId in requestIds)
         {
            if (String.IsNullOrEmpty(whereCond))
            {
               whereCond = " StructureRequestId  eq " + requestId;
            }
            else
            {
               whereCond += " or StructureRequestId eq " + requestId;
            }
         }

         // The same filter serves both sets, because parent rows also carry StructureRequestId.
         crudContainerImpl.QueryXlrStructRequestList.Add(crudContainerImpl.Container.XlrStructRequestSet.AddQueryOption("$filter", whereCond).Select(p => p));
         crudContainerImpl.QueryXlrStructRequestParentList.Add(crudContainerImpl.Container.XlrStructRequestParentSet.AddQueryOption("$filter", whereCond).Select(p => p));

         crudContainerImpl.FetchResultsAsync();
         // Parents are attached only when expandTypes is non-null and lists
         // XlrStructRequestParent; the parent query is queued and fetched either way.
         if (crudContainerImpl.XlrStructRequestSet.Count > 0 && expandTypes != null)
         {
            foreach (XlrStructRequest structRequest in crudContainerImpl.XlrStructRequestSet)
            {
               if (expandTypes.Contains(typeof(XlrStructRequestParent)))
               {
                  structRequest.Parents.Load(crudContainerImpl.XlrStructRequestParentSet.Where(p => p.StructureRequestId == structRequest.StructureRequestId));
               }
            }
         }
         return crudContainerImpl.XlrStructRequestSet;
      }

      /// <summary>
      /// Same pattern for structure responses: response, node, level and leaf queries are queued
      /// with one ResponseId filter and fetched together.
      /// </summary>
      public DataServiceCollection<XlrStructResponse> QueryXlrStructResponse(ICrudContainer<IBrClientReportExecutionService> crudContainer, List<decimal> responseIds, Type[] expandTypes)
      {
         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(crudContainer);
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(IBrClientReportExecutionService),
            Entity = typeof(XlrStructResponse),
            Action = String.Empty,
            CrudAction = CrudEnum.ReadModifier
         });

         string whereCond = null;

         foreach (var responseId in responseIds)
         {
            if (String.IsNullOrEmpty(whereCond))
            {
               whereCond = " ResponseId  eq " + responseId;
            }
            else
            {
               whereCond += " or ResponseId eq " + responseId;
            }
         }
         crudContainerImpl.QueryXlrStructResponseList.Add(crudContainerImpl.Container.XlrStructResponseSet.AddQueryOption("$filter", whereCond).Select(p => p));
         crudContainerImpl.QueryXlrStructResponseNodeList.Add(crudContainerImpl.Container.XlrStructResponseNodeSet.AddQueryOption("$filter", whereCond).Select(p => p));
         crudContainerImpl.QueryXlrStructResponseLevelList.Add(crudContainerImpl.Container.XlrStructResponseLevelSet.AddQueryOption("$filter", whereCond).Select(p => p));
         crudContainerImpl.QueryXlrStructResponseLeafList.Add(crudContainerImpl.Container.XlrStructResponseLeafSet.AddQueryOption("$filter", whereCond).Select(p => p));

         crudContainerImpl.FetchResultsAsync();
         if (crudContainerImpl.XlrStructResponseSet.Count > 0 && expandTypes != null)
         {
            foreach (XlrStructResponse structResponse in crudContainerImpl.XlrStructResponseSet)
            {
               if (expandTypes.Contains(typeof(XlrStructResponseNode)))
               {
                  structResponse.Nodes.Load(crudContainerImpl.XlrStructResponseNodeSet.Where(p => p.ResponseId == structResponse.ResponseId));
                  // Leaves hang under nodes, so they are loaded only when nodes are also
                  // requested, and they are matched on both ResponseId and NodeId.
                  if (expandTypes.Contains(typeof(XlrStructResponseLeaf)))
                  {
                     foreach (var structResponseNode in structResponse.Nodes)
                     {
                        structResponseNode.Leaves.Load(crudContainerImpl.XlrStructResponseLeafSet.Where(p => p.ResponseId == structResponseNode.ResponseId && p.NodeId == structResponseNode.NodeId));
                     }
                  }
               }

               if (expandTypes.Contains(typeof(XlrStructResponseLevel)))
               {
                  structResponse.Levels.Load(crudContainerImpl.XlrStructResponseLevelSet.Where(p => p.ResponseId == structResponse.ResponseId));
               }
            }
         }
         return crudContainerImpl.XlrStructResponseSet;
      }

      /// <summary>
      /// Asks the server to build a response for the request and reads it back with its expansions.
      /// StructureRequestId and the returned response id must both have values, or Nullable.Value
      /// throws InvalidOperationException; an empty query result gives null.
      /// </summary>
      public XlrStructResponse BuildStructureResponse(XlrStructRequest structureRequest, IBrClientReportExecutionService service, ICrudContainer<IBrClientReportExecutionService> crudContainer, Type[] expandTypes)
      {
         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(crudContainer);
         decimal structureRequestID = structureRequest.StructureRequestId.Value;
         decimal? structureResponseId = crudContainerImpl.Container.BuildStructureResponse(structureRequestID).GetValue();
         List<decimal> responseIds = new List<decimal> { structureResponseId.Value };
         DataServiceCollection<XlrStructResponse> xlrStructResponseCollection = QueryXlrStructResponse(crudContainer, responseIds, expandTypes);
         return xlrStructResponseCollection.FirstOrDefault();
      }

      /// <summary>
      /// Returns the next structure request id from the server function on the caller's container.
      /// </summary>
      public decimal? GetNewStructureRequestId(ICrudContainer<IBrClientReportExecutionService> container)
      {
         var crudContainerImpl = CastContainer(container);
         return crudContainerImpl.Container.GetNewStructureRequestId().GetValue();
      }

      /// <summary>
      /// Sets FolderPath on each fetched template from a map of template id to path. Only the
      /// tracked objects change here; a later SaveContexts on the same container sends the updates.
      /// An empty map queues no query, and system-defined templates are never fetched, so their ids
      /// are skipped.
      /// </summary>
      public void UpdateXlrTemplateFolderPath(ICrudContainer<IBrClientReportExecutionService> crudContainer, Dictionary<string,string> xlrTemplateFolderPaths)
      {
         BrClientReportExecutionCrudContainer crudContainerImpl = CastContainer(crudContainer);
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(IBrClientReportExecutionService),
            Entity = typeof(XlrTemplate),
            Action = String.Empty,
            CrudAction = CrudEnum.UpdateModifier
         });
         List<string> templateIds = new List<string>(xlrTemplateFolderPaths.Keys);

         // Passes only XlrTemplate, so no child sets are queried.
         BrClientReportExecutionCrudContainer containerInstance = GetQueriesForEntities(crudContainerImpl, templateIds, new Type[] { typeof(XlrTemplate) });
         containerInstance.FetchResultsAsync();
         foreach (XlrTemplate template in containerInstance.XlrTemplateSet)
         {
            // The lookup uses the fetched TemplateId; the filter returns only templates whose ids
            // are keys of the map.
            template.FolderPath = xlrTemplateFolderPaths[template.TemplateId];
         }
      }
   }
}
