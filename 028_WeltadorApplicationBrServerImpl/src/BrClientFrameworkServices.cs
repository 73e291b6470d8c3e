/*
 * Wraps an OData client container for a handler service. It gives callers authorized reads of
 * several parameter, setting and language entity sets, and lets them create file content entities
 * and upload or download their data. A caller first gets a BrClientFrameworkServicesCrudContainer
 * from StartCrudOperation; it holds the DefaultContainer and one DataServiceCollection per entity
 * set. Every other public method takes that object back, casts it with CastContainer, and reads or
 * replaces those collections. Apart from StartCrudOperation and GetFileContentsStream, each public
 * method calls ServiceUtil.CheckAuthorized before it reaches the server. Writes go through
 * SaveContexts.
 */
using Weltador.Application.Br.Authorizer;
using Weltador.Application.Br.Server.Interfaces;
using Weltador.Application.Br.Server.Impl;

using System;
using System.IO;
using Microsoft.OData.Client;
using System.Collections.Generic;
using System.Linq;

using Weltador.Application.Br.Authenticator;
using Weltador.Application.Br.Authenticator.Interfaces;

using Weltador.Application.Br.Server.Enumerations;
using entitysets = Weltador.Application.Br.Server.BrClientFrameworkServicesHandler;

namespace Weltador.Application.Br.Server.Impl
{
   public partial class BrClientFrameworkServices : IBrClientFrameworkServices, IServiceBase
   {
      public string ServerServiceName => "BrClientFrameworkServicesHandler";

     /// <summary>
     /// Session passed to every ServiceUtil call, for authorization and for the HTTP stream
     /// download.
     /// </summary>
     private readonly ISessionContext sessionContext;

      private string brClientFrameworkServicesProjectionUriString = "{0}/{1}/ifsapplications/projection/{2}/BrClientFrameworkServicesHandler.svc"; 
      public BrClientFrameworkServices(ISessionContext sessionContext)
      {
        this.sessionContext = sessionContext;
      }

      public ICrudContainer<IBrClientFrameworkServices> StartCrudOperation(Type[] cudTypes)
      {
         // A null array becomes empty, so the Length and Contains checks below are safe. An empty
         // array skips the tracked sets and the save options, leaving only the not-found setting.
         cudTypes = cudTypes ?? new Type[0];
         // The container returned by InitContainer is wrapped below and later reached through
         // crudContainerImpl.Container by every other method.
         entitysets.DefaultContainer container = InitContainer();
         BrClientFrameworkServicesCrudContainer crudContainerImpl = new BrClientFrameworkServicesCrudContainer(this, container);

         if (cudTypes.Length > 0)
         {
            if (cudTypes.Contains(typeof(entitysets.FileContentsVirtual)))
            {
               // Building the collection from a query binds it to the container's context, so
               // entities added to it later are tracked as inserts. The filter compares Objkey
               // with the literal text "NULL".
               crudContainerImpl.FileContentsVirtualSet = new DataServiceCollection<entitysets.FileContentsVirtual>(container.FileContentsVirtualSet.Where(p => p.Objkey == "NULL"));
            }
            if (cudTypes.Contains(typeof(entitysets.XlrSystemParameter)))
            {
               crudContainerImpl.XlrSystemParameterSet = new DataServiceCollection<entitysets.XlrSystemParameter>(container.XlrSystemParameterSet.Where(p => p.ParameterName == "NULL"));
            }
            // These options are set only when at least one type was requested. They make updates
            // send only properties that were set, and SaveChanges send all changes as one batch
            // with a single changeset.
            container.FileContentsVirtualSet.Context.EntityParameterSendOption = 
                Microsoft.OData.Client.EntityParameterSendOption.SendOnlySetProperties;
            container.FileContentsVirtualSet.Context.SaveChangesDefaultOptions = SaveChangesOptions.BatchWithSingleChangeset | SaveChangesOptions.PostOnlySetProperties;
         }
         // Applied whether or not cudTypes is empty.
         container.FileContentsVirtualSet.Context.IgnoreResourceNotFoundException= true;
         return crudContainerImpl;
      }
      public void SaveContexts(ICrudContainer<IBrClientFrameworkServices> crudContainer)
      {
         // The container is cast before the authorization check, so a wrong container type fails
         // first with InvalidOperationException.
         BrClientFrameworkServicesCrudContainer crudContainerImpl = CastContainer(crudContainer);
         // Every save is authorized as Create on FileContentsVirtual, whatever the pending changes
         // are. This includes the stream update made by SaveStreamToServer.
         CheckCrudAuthorizedForAllEntities(CrudEnum.Create);

         // Saves whatever the context reached through FileContentsVirtualSet is tracking, using
         // its current SaveChangesDefaultOptions.
         crudContainerImpl.Container.FileContentsVirtualSet.Context.SaveChanges();
      }
      private BrClientFrameworkServicesCrudContainer CastContainer(ICrudContainer<IBrClientFrameworkServices> container)
      {
         // The check is an exact type match, so null or a subclass of the container is rejected as
         // well.
         if (container == null || container.GetType() != typeof(BrClientFrameworkServicesCrudContainer))
            throw new System.InvalidOperationException("Crud container is of incorrect type");
         return (BrClientFrameworkServicesCrudContainer)container;
      }
      private void AddFileContentsVirtual(ICrudContainer<IBrClientFrameworkServices> crudContainer, entitysets.FileContentsVirtual fileContentsVirtual)
      {
         BrClientFrameworkServicesCrudContainer crudContainerImpl = CastContainer(crudContainer);
         // Null entities are skipped, and an entity already in the collection is not added twice.
         if (fileContentsVirtual != null && !crudContainerImpl.FileContentsVirtualSet.Contains(fileContentsVirtual))
            crudContainerImpl.FileContentsVirtualSet.Add(fileContentsVirtual);
      }
      public DataServiceCollection<entitysets.ContextSubstitutionVar> QueryContextSubstitutionVar(ICrudContainer<IBrClientFrameworkServices> crudContainer, Dictionary<string, object> whereCondition)
      {
         AuthorizationInfo authorizationInfo = new AuthorizationInfo() { SessionContext = this.sessionContext, Interface = typeof(IBrClientFrameworkServices), Entity = typeof(entitysets.ContextSubstitutionVar), Action = string.Empty, CrudAction = CrudEnum.Read };
         ServiceUtil.CheckAuthorized(this.sessionContext, authorizationInfo);
         BrClientFrameworkServicesCrudContainer crudContainerImpl = CastContainer(crudContainer);
         // Any entry in whereCondition is rejected, so only an unfiltered read of the whole set is
         // possible.
         if (whereCondition.Count > 0)
            throw new NotSupportedException("Programmer error!. Filter is only supported for ParameterName");
         // The result is stored in the container as well as returned.
         crudContainerImpl.ContextSubstitutionVarSet = new DataServiceCollection<entitysets.ContextSubstitutionVar>(crudContainerImpl.Container.ContextSubstitutionVarSet);
         return crudContainerImpl.ContextSubstitutionVarSet;
      }
      public entitysets.FileContentsVirtual GetNewUploadFileContentsVirtualFromServer(ICrudContainer<IBrClientFrameworkServices> crudContainer)
      {
         AuthorizationInfo authorizationInfo = new AuthorizationInfo() { SessionContext = this.sessionContext, Interface = typeof(IBrClientFrameworkServices), Entity = typeof(entitysets.FileContentsVirtual), Action = string.Empty, CrudAction = CrudEnum.Create };
         ServiceUtil.CheckAuthorized(this.sessionContext, authorizationInfo);
         // Relies on the container coming from StartCrudOperation with typeof(FileContentsVirtual)
         // in cudTypes, because that is what binds FileContentsVirtualSet to the context. The new
         // empty entity is added and saved at once, so the server creates the record. The same
         // local object is returned.
         entitysets.FileContentsVirtual fileContentsVirtual = new entitysets.FileContentsVirtual();
         AddFileContentsVirtual(crudContainer, fileContentsVirtual);
         SaveContexts(crudContainer);
         return fileContentsVirtual;
      }
      /// <summary>
      /// Needs the entity to exist on the server, since it is looked up again by Objkey. The ETag
      /// for the If-Match header comes from the caller's object before that lookup.
      /// </summary>
      public void SaveStreamToServer(ICrudContainer<IBrClientFrameworkServices> crudContainer, entitysets.FileContentsVirtual fileContentsVirtual, Stream stream, bool closeStream, string contentType = null)
      {
         BrClientFrameworkServicesCrudContainer crudContainerImpl = CastContainer(crudContainer);
         AuthorizationInfo authorizationInfo = new AuthorizationInfo() { SessionContext = this.sessionContext, Interface = typeof(IBrClientFrameworkServices), Entity = typeof(entitysets.FileContentsVirtual), Action = string.Empty, CrudAction = CrudEnum.UpdateStream };
         ServiceUtil.CheckAuthorized(this.sessionContext, authorizationInfo);
         DataServiceRequestArgs args = new DataServiceRequestArgs();
         // A null or empty contentType falls back to the generic binary type.
         if (string.IsNullOrEmpty(contentType))
            contentType = "application/octet-stream";
         // If-Match carries the entity's keyref, so the server can refuse the upload if the record
         // changed.
         args.Headers.Add("If-Match", fileContentsVirtual.keyref);
         args.ContentType = contentType;
         // Re-queries the entity by Objkey into a tracked collection, then takes that tracked
         // instance in place of the caller's object, because SetSaveStream works on entities the
         // context tracks.
         crudContainerImpl.FileContentsVirtualSet = new DataServiceCollection<entitysets.FileContentsVirtual>(crudContainerImpl.Container.FileContentsVirtualSet.Where(p => p.Objkey == fileContentsVirtual.Objkey));
         fileContentsVirtual = crudContainerImpl.FileContentsVirtualSet.FirstOrDefault(p => p.Objkey == fileContentsVirtual.Objkey);
         // Queues the stream as the FileData media property. closeStream is passed through to the
         // context.
         crudContainerImpl.Container.FileContentsVirtualSet.Context.SetSaveStream(fileContentsVirtual, "FileData", stream, closeStream, args);
         crudContainerImpl.Container.FileContentsVirtualSet.Context.SaveChangesDefaultOptions = Microsoft.OData.Client.SaveChangesOptions.PostOnlySetProperties;
         SaveContexts(crudContainerImpl);
			crudContainerImpl.Container.FileContentsVirtualSet.Context.SaveChangesDefaultOptions = SaveChangesOptions.BatchWithSingleChangeset | SaveChangesOptions.PostOnlySetProperties;
		}
      public Stream GetFileContentsStream(ICrudContainer<IBrClientFrameworkServices> crudContainer, entitysets.FileContentsVirtual fileContentsVirtual)
      {
         BrClientFrameworkServicesCrudContainer crudContainerImpl = CastContainer(crudContainer);
         // Searches only the collection held in memory, with no server call. The entity must
         // already have been loaded into this container, for example by SaveStreamToServer.
         fileContentsVirtual = crudContainerImpl.FileContentsVirtualSet
            .FirstOrDefault(p => p.Objkey == fileContentsVirtual.Objkey);
         // The returned URI is not used. The bytes come from the FileData edit link below.
         crudContainerImpl.Container.FileContentsVirtualSet.Context.GetReadStreamUri(fileContentsVirtual);
         // ServiceUtil opens the HTTP stream with the session, the FileData edit link and the
         // entity's keyref.
         return ServiceUtil.GetHttpStream(this.sessionContext, fileContentsVirtual.FileData.EditLink, fileContentsVirtual.keyref);
      }
      /// <summary>
      /// Authorizes the given CRUD action against FileContentsVirtual only, not against each entity
      /// type in the container.
      /// </summary>
      private void CheckCrudAuthorizedForAllEntities(CrudEnum crudEnum)
      {
         AuthorizationInfo authorizationInfo = new AuthorizationInfo() { SessionContext = this.sessionContext, Interface = typeof(IBrClientFrameworkServices), Entity = typeof(entitysets.FileContentsVirtual), Action = string.Empty, CrudAction = crudEnum };
         ServiceUtil.CheckAuthorized(this.sessionContext, authorizationInfo);
      }
      public DataServiceCollection<entitysets.XlrGlobalParameter> QueryXlrGlobalParameter(ICrudContainer<IBrClientFrameworkServices> crudContainer, Dictionary<string, object> whereCondition)
      {
         BrClientFrameworkServicesCrudContainer crudContainerImpl = CastContainer(crudContainer);
         AuthorizationInfo authorizationInfo = new AuthorizationInfo() { SessionContext = this.sessionContext, Interface = typeof(IBrClientFrameworkServices), Entity = typeof(entitysets.XlrGlobalParameter), Action = string.Empty, CrudAction = CrudEnum.Read };
         ServiceUtil.CheckAuthorized(this.sessionContext, authorizationInfo);
         // A single ParameterName entry gives a server-side filter, for example ParameterName ==
         // "X" becomes $filter ParameterName eq 'X'. That result is a new collection that is not
         // stored in the container.
         if (whereCondition.Count == 1 && whereCondition.ContainsKey("ParameterName"))
         {
            return new DataServiceCollection<entitysets.XlrGlobalParameter>(crudContainerImpl.Container.XlrGlobalParameterSet.Where(p => p.ParameterName == whereCondition["ParameterName"].ToString()));

         }
         else if (whereCondition.Count > 0)
            throw new NotSupportedException("Programmer error!. Filter is only supported for ParameterName");
         // With no condition the whole set is read and kept in the container. Any other key, or
         // more than one key, throws above.
         crudContainerImpl.XlrGlobalParameterSet = new DataServiceCollection<entitysets.XlrGlobalParameter>(crudContainerImpl.Container.XlrGlobalParameterSet);
         return crudContainerImpl.XlrGlobalParameterSet;
      }
      public string GetContextSubstitutionVarValue(ICrudContainer<IBrClientFrameworkServices> crudContainer, string name)
      {
         BrClientFrameworkServicesCrudContainer crudContainerImpl = CastContainer(crudContainer);
         // Authorized as a function call by action name, with no entity type.
         AuthorizationInfo authorizationInfo = new AuthorizationInfo() { SessionContext = this.sessionContext, Interface = typeof(IBrClientFrameworkServices), Entity = null, Action = "GetContextSubstitutionVarValue", CrudAction = CrudEnum.ExecuteFunction };
         ServiceUtil.CheckAuthorized(this.sessionContext, authorizationInfo);
         // Calls the server function with the given name and returns its string result at once.
         return crudContainerImpl.Container.GetContextSubstitutionVarValue(name).GetValue();
      }
      public DataServiceCollection<entitysets.XlrFunctionalParameter> QueryXlrFunctionalParameter(ICrudContainer<IBrClientFrameworkServices> crudContainer)
      {
         BrClientFrameworkServicesCrudContainer crudContainerImpl = CastContainer(crudContainer);
         AuthorizationInfo authorizationInfo = new AuthorizationInfo() { SessionContext = this.sessionContext, Interface = typeof(IBrClientFrameworkServices), Entity = typeof(entitysets.XlrFunctionalParameter), Action = string.Empty, CrudAction = CrudEnum.Read };
         // Both the parent and the child entity need Read rights. The second check uses the
         // reassigned authorizationInfo.
         ServiceUtil.CheckAuthorized(this.sessionContext, authorizationInfo);

         authorizationInfo = new AuthorizationInfo() { SessionContext = this.sessionContext, Interface = typeof(IBrClientFrameworkServices), Entity = typeof(entitysets.XlrFunctionalParamArg), Action = string.Empty, CrudAction = CrudEnum.Read };
         ServiceUtil.CheckAuthorized(this.sessionContext, authorizationInfo);

         //Query Parent Entities
         crudContainerImpl.XlrFunctionalParameterSet = new DataServiceCollection<entitysets.XlrFunctionalParameter>(crudContainerImpl.Container.XlrFunctionalParameterSet);
         // All argument rows are fetched in one request, and then shared out in memory instead of
         // being queried per parameter.
         crudContainerImpl.XlrFunctionalParamArgSet = new DataServiceCollection<entitysets.XlrFunctionalParamArg>(crudContainerImpl.Container.XlrFunctionalParamArgSet);


         //Load child entities
         foreach (var entity in crudContainerImpl.XlrFunctionalParameterSet)
         {
            // Loads the matching rows from the collection already fetched. For example, if
            // parameter F1 has two argument rows and F2 has one, F1.Args receives two entities and
            // F2.Args one.
            entity.Args.Load(crudContainerImpl.XlrFunctionalParamArgSet.Where(x => x.FunctionId == entity.FunctionId));
         }

         return crudContainerImpl.XlrFunctionalParameterSet;
      }
      public DataServiceCollection<entitysets.XlrSystemParameter> QueryXlrSystemParameter(ICrudContainer<IBrClientFrameworkServices> crudContainer, Dictionary<string, object> whereCondition)
      {
         BrClientFrameworkServicesCrudContainer crudContainerImpl = CastContainer(crudContainer);
         AuthorizationInfo authorizationInfo = new AuthorizationInfo() { SessionContext = this.sessionContext, Interface = typeof(IBrClientFrameworkServices), Entity = typeof(entitysets.XlrSystemParameter), Action = string.Empty, CrudAction = CrudEnum.Read };
         ServiceUtil.CheckAuthorized(this.sessionContext, authorizationInfo);

         // The value under ParameterName must be a List<string>; another type throws
         // InvalidCastException. A null value makes GetDataForEntities fetch every row.
         if (whereCondition.Count > 0 && whereCondition.ContainsKey("ParameterName"))
         {
            List<string> parameterNames = (List<string>)whereCondition["ParameterName"];
            crudContainerImpl = GetDataForEntities(crudContainerImpl, parameterNames);

            return crudContainerImpl.XlrSystemParameterSet;
         }
         else
         {
            // Any condition without a ParameterName key is ignored, and the whole set is read.
            crudContainerImpl.XlrSystemParameterSet = new DataServiceCollection<entitysets.XlrSystemParameter>(crudContainerImpl.Container.XlrSystemParameterSet);
            return crudContainerImpl.XlrSystemParameterSet;
         }
      }
      public DataServiceCollection<entitysets.ElredorSetting> QueryElredorSetting(ICrudContainer<IBrClientFrameworkServices> crudContainer, Dictionary<string, object> whereCondition)
      {
         BrClientFrameworkServicesCrudContainer crudContainerImpl = CastContainer(crudContainer);
         AuthorizationInfo authorizationInfo = new AuthorizationInfo() { SessionContext = this.sessionContext, Interface = typeof(IBrClientFrameworkServices), Entity = typeof(entitysets.ElredorSetting), Action = string.Empty, CrudAction = CrudEnum.Read };
         ServiceUtil.CheckAuthorized(this.sessionContext, authorizationInfo);
         // Only a single Parameter entry is used as a filter, and that result is not stored in the
         // container. Any other condition, including extra keys, is ignored and the full set is
         // read.
         if (whereCondition.Count == 1 && whereCondition.ContainsKey("Parameter"))
         {
            return new DataServiceCollection<entitysets.ElredorSetting>(crudContainerImpl.Container.ElredorSettingSet.Where(p => p.Parameter == whereCondition["Parameter"].ToString()));

         }
         crudContainerImpl.ElredorSettingSet = new DataServiceCollection<entitysets.ElredorSetting>(crudContainerImpl.Container.ElredorSettingSet);
         return crudContainerImpl.ElredorSettingSet;
      }
      public DataServiceCollection<entitysets.AvailableLanguages> QueryAvailableLanguages(ICrudContainer<IBrClientFrameworkServices> crudContainer)
      {
         BrClientFrameworkServicesCrudContainer crudContainerImpl = CastContainer(crudContainer);
         AuthorizationInfo authorizationInfo = new AuthorizationInfo() { SessionContext = this.sessionContext, Interface = typeof(IBrClientFrameworkServices), Entity = typeof(entitysets.AvailableLanguages), Action = string.Empty, CrudAction = CrudEnum.Read };
         ServiceUtil.CheckAuthorized(this.sessionContext, authorizationInfo);
         // The container's collection is filled from the server's AvailableLanguageSet each time
         // this runs.
         crudContainerImpl.AvailableLanguagesSet = new DataServiceCollection<entitysets.AvailableLanguages>(crudContainerImpl.Container.AvailableLanguageSet);
         return crudContainerImpl.AvailableLanguagesSet;
      }

      private static BrClientFrameworkServicesCrudContainer GetDataForEntities(BrClientFrameworkServicesCrudContainer crudContainerImpl, List<string> parameterNames)
      {
         string pnames = null;
         DataServiceCollection<entitysets.XlrSystemParameter> loaded = null;
         // A null list fetches every row, with no filter.
         if (parameterNames == null)
            FetchDataFromServer(crudContainerImpl, pnames);
         else
         {
            foreach (string eachParameterName in parameterNames)
            {
               // A single quote is doubled to escape it in an OData string literal, so O'Neil
               // becomes 'O''Neil'. A null name becomes an empty string.
               string escapedParameterName = (eachParameterName ?? string.Empty).Replace("'", "''");
               if (string.IsNullOrEmpty(pnames))
               {
                  pnames = " ParameterName " + " eq '" + escapedParameterName + "'";
               }
               else
               {
                  pnames = pnames + " or ParameterName" + " eq '" + escapedParameterName + "'";
               }
               // The length is checked after a clause is appended, so a chunk can run past 2000 by
               // one clause before it is sent.
               if (pnames.Length > 2000)
               {
                  FetchDataFromServer(crudContainerImpl, pnames);
                  // The first chunk's collection becomes the accumulator, and later chunks are
                  // loaded into it.
                  if (loaded == null)
                     loaded = crudContainerImpl.XlrSystemParameterSet;
                  else
                     loaded.Load(crudContainerImpl.XlrSystemParameterSet);
                  // Resetting the text starts a new chunk, so the next name goes through the first
                  // branch again.
                  pnames = null;
               }
            }
            if (!string.IsNullOrEmpty(pnames))
            {
               FetchDataFromServer(crudContainerImpl, pnames);
               // If no earlier chunk was sent, loaded is still null. The result is then the
               // collection FetchDataFromServer has just stored in the container.
               if (loaded != null)
                  loaded.Load(crudContainerImpl.XlrSystemParameterSet);
            }
            // Once more than one chunk has been fetched, the accumulated collection replaces the
            // last chunk's collection in the container.
            if (loaded != null)
               crudContainerImpl.XlrSystemParameterSet = loaded;
         }

         return crudContainerImpl;
      }

      /// <summary>
      /// Always replaces XlrSystemParameterSet with a new collection. A null condition reads all
      /// rows; otherwise the text is sent as the raw $filter query option.
      /// </summary>
      private static void FetchDataFromServer(BrClientFrameworkServicesCrudContainer crudContainerImpl, string parameterNameWhereCond)
      {
         if (parameterNameWhereCond == null)
         {
            crudContainerImpl.XlrSystemParameterSet = new DataServiceCollection<entitysets.XlrSystemParameter>(crudContainerImpl.Container.XlrSystemParameterSet.Select(p => p));
         }
         else
         {
            crudContainerImpl.XlrSystemParameterSet = new DataServiceCollection<entitysets.XlrSystemParameter>(crudContainerImpl.Container.XlrSystemParameterSet.AddQueryOption("$filter", parameterNameWhereCond).Select(p => p));
         }
      }
   }

   /// <summary>
   /// Holds the context wrapper together with the most recent result collection for each entity
   /// set. Each field starts as an empty collection and is replaced by the query methods above.
   /// </summary>
   class BrClientFrameworkServicesCrudContainer : Impl.CrudContainer<IBrClientFrameworkServices, entitysets.DefaultContainer>
   {
      internal DataServiceCollection<entitysets.FileContentsVirtual> FileContentsVirtualSet = new DataServiceCollection<entitysets.FileContentsVirtual>();
      internal DataServiceCollection<entitysets.ContextSubstitutionVar> ContextSubstitutionVarSet = new DataServiceCollection<entitysets.ContextSubstitutionVar>();
      internal DataServiceCollection<entitysets.XlrGlobalParameter> XlrGlobalParameterSet = new DataServiceCollection<entitysets.XlrGlobalParameter>();
      internal DataServiceCollection<entitysets.XlrFunctionalParameter> XlrFunctionalParameterSet = new DataServiceCollection<entitysets.XlrFunctionalParameter>();
      internal DataServiceCollection<entitysets.XlrFunctionalParamArg> XlrFunctionalParamArgSet = new DataServiceCollection<entitysets.XlrFunctionalParamArg>();
      internal DataServiceCollection<entitysets.XlrSystemParameter> XlrSystemParameterSet = new DataServiceCollection<entitysets.XlrSystemParameter>();
      internal DataServiceCollection<entitysets.ElredorSetting> ElredorSettingSet = new DataServiceCollection<entitysets.ElredorSetting>();
      internal DataServiceCollection<entitysets.AvailableLanguages> AvailableLanguagesSet = new DataServiceCollection<entitysets.AvailableLanguages>();

      internal BrClientFrameworkServicesCrudContainer(IBrClientFrameworkServices service, entitysets.DefaultContainer container) : base(service, container)
      {
      }
   }
}
