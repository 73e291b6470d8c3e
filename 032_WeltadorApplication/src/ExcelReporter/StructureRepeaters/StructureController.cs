/*
 * Builds structure requests for the report server from a structure item, its value and an ordered
 * list of parent items, saves them, and reads the saved requests back to register them in the
 * shared structure request collection. Each server call follows the same order: start a CRUD
 * operation for the needed types, add the objects to its container, save the contexts, then query
 * or build from the saved data. GetXlrStructureResponse builds a response and caches it in a
 * static dictionary keyed by the reloaded request, and the two GetResponse overloads search that
 * cache by item id, value and parent values. BuildTemporaryResponse swaps parameter references for
 * their default values and returns a response without caching it. AddChildNodes walks a download
 * response recursively into the static node, level and leaf dictionaries, padding key paths with
 * temporary nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using static Weltador.Application.Br.Core.BrExecutionContext;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.DataStructures;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.StructureRepeaters;
using Weltador.Application.Br.Server.BrClientReportDesignHandler;
using Weltador.Application.Br.Server.BrClientReportExecutionHandler;
using Weltador.Application.Br.Server.Interfaces;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Weltador.Application.ExcelReporter.ServerAccess;

namespace Weltador.Application.ExcelReporter.StructureRepeaters
{
   class StructureController
   {
      /// <summary>
      /// Holds the response built by the latest GetXlrStructureResponse call; each call overwrites
      /// it, and the same object is also put in structureResponseSet.
      /// </summary>
      private static XlrStructResponse response = null;

      // Store the download structure information
      private static Dictionary<string, StructureNode> dsrdStructureNodes = new Dictionary<string, StructureNode>();
      /// <summary>
      /// Maps a level id to its StructureLevel; AddChildNodes reads a level's Index from it and,
      /// when level details are absent, registers derived levels here.
      /// </summary>
      private static Dictionary<string, StructureLevel> dsrdStructureLevels = new Dictionary<string, StructureLevel>();
      private static List<StructureNode> rootNodes = new List<StructureNode>();
      /// <summary>
      /// Last level number derived by AddChildNodes as the parent's level plus one; it lives across
      /// recursive calls, and its value minus one becomes the index of a derived level.
      /// </summary>
      private static int structureLevelId = 0;
      private static int structLevelIndex = 0;
      /// <summary>
      /// Maps each leaf id to the id of the node that owns it; Dictionary.Add throws if the same
      /// leaf id is recorded twice.
      /// </summary>
      private static Dictionary<string, string> dsrdLeafNodes = new Dictionary<string, string>();
      /// <summary>
      /// Cache of built responses keyed by the request that was reloaded from the server; the
      /// GetResponse overloads scan its values and match them back to keys by request id.
      /// </summary>
      private static Dictionary<XlrStructRequest, XlrStructResponse> structureResponseSet = new Dictionary<XlrStructRequest, XlrStructResponse>();
      /// <summary>
      /// Suffix for temporary node ids, so each padding node gets its own dictionary key; it is
      /// only ever incremented, so ids stay distinct across calls.
      /// </summary>
      private static int tempNodeCount = 0;
      /// <summary>
      /// Read once, when the class is initialized; its SelectedSourceType decides the source type
      /// written on every request built here.
      /// </summary>
      private static BrReportBook ReportBook = BrDesignTemplate.Instance.ReportBook;

      /// <summary>
      /// Creates one request with its parents in a new CRUD operation, saves it, then reloads it by
      /// its new id and converts it to the core StructureRequest. The converted object, not the Xlr
      /// object built here, is added to the shared collection and returned.
      /// </summary>
      internal static StructureRequest SaveSingleStructureRequest(string structureItem, string structureItemValue,
          List<LovParentItem> parentItems, bool valueIsParam)
      {
         // Both types are registered because CreateXlrStructureRequest adds a request and one
         // parent object per parent item to this container.
         Type[] structureTypes = { typeof(XlrStructRequest), typeof(XlrStructRequestParent) };
         IBrClientReportExecutionService service = ServerAccessor.Instance.SessionContext.GetService<IBrClientReportExecutionService>();
         ICrudContainer<IBrClientReportExecutionService> crudContainer = service.StartCrudOperation(structureTypes);

         XlrStructRequest xlrSrcRequest = CreateXlrStructureRequest(structureItem, structureItemValue, parentItems, valueIsParam,
             service, crudContainer);
         // Saving comes after all parents are added, because the query below reads from the server
         // and would not see unsaved objects.
         service.SaveContexts(crudContainer);

         // The id was set from GetValueOrDefault(-1), so it always has a value here; it is -1 when
         // the container gave no new id.
         List<decimal> structureRequestIds = new List<decimal>(){ xlrSrcRequest.StructureRequestId.Value};
         var xlrStructRequests = ServerAccessor.Instance.GetXlrStructRequests(structureRequestIds, structureTypes);
         // Only one id is queried, so the first result is the request just saved; FirstOrDefault
         // gives null if the query finds nothing.
         StructureRequest structRequest = ServerAndCoreObjectTransformUtil.StructureRequestFromXlr(xlrStructRequests.FirstOrDefault());
         StructureUtil.AddToStructureRequestCollection(structRequest);
         return structRequest;

      }

      /// <summary>
      /// All requests share one container and one SaveContexts call, so they are saved together,
      /// then reloaded in a single query. Only the dictionary's values are used; the keys play no
      /// part.
      /// </summary>
      internal static void SaveStructureRequestsToDatabase(Dictionary<string, StructureRequest> structureRequests)
      {
         Type[] structureTypes = { typeof(XlrStructRequest), typeof(XlrStructRequestParent) };
         IBrClientReportExecutionService service = ServerAccessor.Instance.SessionContext.GetService<IBrClientReportExecutionService>();
         ICrudContainer<IBrClientReportExecutionService> crudContainer = service.StartCrudOperation(structureTypes);

         // Following list contains the newly created structure request ids, which hold in the server.
         List<decimal> structureRequestIds = new List<decimal>();
         foreach (StructureRequest structureRequest in structureRequests.Values)
         {
            XlrStructRequest xlrSrcRequest = CreateXlrStructureRequest(structureRequest, service, crudContainer);
            // The id was already set when the request was built, so the -1 default only shows up
            // if the container gave none.
            structureRequestIds.Add(xlrSrcRequest.StructureRequestId.GetValueOrDefault(-1));
         }
         service.SaveContexts(crudContainer);

         // Each reloaded request is converted and added in the order the query returns them, which
         // need not match the dictionary's order.
         var xlrStructRequests = ServerAccessor.Instance.GetXlrStructRequests(structureRequestIds, structureTypes);
         foreach (XlrStructRequest req in xlrStructRequests)
         {
            StructureUtil.AddToStructureRequestCollection(ServerAndCoreObjectTransformUtil.StructureRequestFromXlr(req));
         }
      }

      /// <summary>
      /// Returns the deepest node's depth minus the depth of the first node whose NodeId matches.
      /// KeyPath ends with '^', so Split yields a trailing empty element and Length - 1 is the
      /// depth. Example: deepest path "A^B^C^" gives 3, node path "A^" gives 1, result 2. With no
      /// match it returns 0.
      /// </summary>
      private static int GetNumberOfLevelsBelowByNode(AnalyticalStructure structure, string NodeId)
      {
         int StructureLevelCount = GetStructureLevelCount(structure);
         int result = 0;
         foreach (StructureNode node in structure.DsrdStructureNodes.Values)
         {
            if (node.NodeId.Equals(NodeId))
            {
               string[] lstLevels = node.KeyPath.Split('^');
               result = StructureLevelCount - (lstLevels.Length - 1);
               return result;
            }
         }
         return result;
      }
      /// <summary>
      /// Same depth arithmetic as the by-node lookup, but the first node whose LevelId equals the
      /// given id decides the result; with no match it returns 0.
      /// </summary>
      private static int GetNumberOfLevelsBelowFromLevel(AnalyticalStructure structure, string LevelId)
      {
         int StructureLevelCount = GetStructureLevelCount(structure);
         int result = 0;
         foreach (StructureNode node in structure.DsrdStructureNodes.Values)
         {
            if (node.LevelId.Equals(LevelId))
            {
               string[] lstLevels = node.KeyPath.Split('^');
               result = StructureLevelCount - (lstLevels.Length - 1);
               return result;
            }
         }
         return result;
      }
      
      /// <summary>
      /// The request is added to the container before its fields are set, and the id the container
      /// hands out is copied onto every parent so the server can link them. Parents are numbered
      /// from 1 in list order through ParentNo, which GetResponse later turns into a list index by
      /// subtracting one.
      /// </summary>
      private static XlrStructRequest CreateXlrStructureRequest(string structureItem, string structureItemValue,
          List<LovParentItem> parentItems, bool valueIsParam,
          IBrClientReportExecutionService service, ICrudContainer<IBrClientReportExecutionService> crudContainer)
      {
         XlrStructRequest structRequest = new XlrStructRequest();
         service.AddXlrStructRequest(crudContainer, structRequest);

         // The nullable id is cast to int and falls back to -1 when the container gives none.
         int structureRequestId = (int)service.GetNewStructureRequestId(crudContainer).GetValueOrDefault(-1);
         structRequest.StructureRequestId = structureRequestId;
         structRequest.StructureItemId = structureItem;
         // structureItemValue must not be null, since StartsWith is called on it.
         if (structureItemValue.StartsWith("&"))
         // this means the value is a parameter like &P1, so remove ampersand when storing
         {
            structRequest.StructureItemValue = structureItemValue.Substring(1);
         }
         else
         {
            structRequest.StructureItemValue = structureItemValue;
         }
         // The source type is left unset when none is defined. Any other selection maps to
         // OnLine only when it matches that name exactly, and to DataMart otherwise.
         if (!ReportBook.SelectedSourceType.Equals(XlrEnabledSourceType.NotDefined.ToString()))
             structRequest.SourceType = ReportBook.SelectedSourceType == Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrSourceType.OnLine.ToString()
                                            ? Weltador.Application.Br.Server.BrClientReportExecutionHandler.
                                                  XlrSourceType.OnLine
                                            : Weltador.Application.Br.Server.
                                                  BrClientReportExecutionHandler.XlrSourceType.DataMart;
         
         // The flag comes from the caller and is not derived from the leading ampersand checked
         // above.
         structRequest.ValueIsParameter = valueIsParam;

         int index = 0;
         // A null or empty list adds no parent objects, and the request is saved with only its own
         // value.
         if (parentItems != null && parentItems.Count > 0)
         {
            foreach (var item in parentItems)
            {
               index++;
               XlrStructRequestParent parent = new XlrStructRequestParent();
               service.AddXlrStructRequestParent(crudContainer, parent);


               parent.StructureRequestId = structureRequestId;
               parent.ParentDimItemId = item.ParentDimentionId;
               parent.ParentNo = index;
               // A non-empty ParameterName takes precedence and is stored as given; Value is
               // checked only when the name is empty. Example: Value "&P2" is stored as "P2"
               // marked as a parameter, while "North" is stored as a literal.
               if (item.ParameterName != null && item.ParameterName != "")
               //if the parameter name property is not null and not empty set it as the parent value 
               {
                  parent.ValueIsParameter = true;
                  parent.ParentValue = item.ParameterName;
               }
               else if (item.Value.StartsWith("&"))//if the parameter name is null, check whether value starts with &, if so it is a parameter.
               {
                  parent.ValueIsParameter = true;
                  parent.ParentValue = item.Value.Substring(1);
               }
               else
               {
                  parent.ValueIsParameter = false;
                  parent.ParentValue = item.Value;
               }

            }
         }
         return structRequest;
      }

      /// <summary>
      /// Builds a request from a core StructureRequest with the same id, ampersand and numbering
      /// rules as the other builder. ParentItems must not be null because its Count is read
      /// directly.
      /// </summary>
      private static XlrStructRequest CreateXlrStructureRequest(StructureRequest sourceRequest,
          IBrClientReportExecutionService service, ICrudContainer<IBrClientReportExecutionService> crudContainer)
      {
         XlrStructRequest structRequest = new XlrStructRequest();
         service.AddXlrStructRequest(crudContainer, structRequest);

         int structureRequestId = (int)service.GetNewStructureRequestId(crudContainer).GetValueOrDefault(-1);
         structRequest.StructureRequestId = structureRequestId;
         structRequest.StructureItemId = sourceRequest.StructureItemId;
         if (sourceRequest.StructureItemValue.StartsWith("&"))
         // this means the value is a parameter like &P1, so remove ampersand when storing
         {
            structRequest.StructureItemValue = sourceRequest.StructureItemValue.Substring(1);
         }
         else
         {
            structRequest.StructureItemValue = sourceRequest.StructureItemValue;
         }
         if (!ReportBook.SelectedSourceType.Equals(XlrEnabledSourceType.NotDefined.ToString()))
             structRequest.SourceType = ReportBook.SelectedSourceType == Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrSourceType.OnLine.ToString()
                                            ? Weltador.Application.Br.Server.BrClientReportExecutionHandler.
                                                  XlrSourceType.OnLine
                                            : Weltador.Application.Br.Server.BrClientReportExecutionHandler.
                                                  XlrSourceType.DataMart;
         // The flag is copied from the source request as is, whatever the ampersand check above
         // found.
         structRequest.ValueIsParameter = sourceRequest.ValueIsParameter;

         int index = 0;
         if (sourceRequest.ParentItems.Count > 0)
         {
            foreach (var item in sourceRequest.ParentItems)
            {
               index++;
               XlrStructRequestParent parent = new XlrStructRequestParent();
               service.AddXlrStructRequestParent(crudContainer, parent);


               parent.StructureRequestId = structureRequestId;
               parent.ParentDimItemId = item.ParentDimensionItemId;
               parent.ParentNo = index;
               // Parents already flagged keep ParentValue unchanged; only unflagged values with a
               // leading ampersand are converted. Example: flagged "P3" stays "P3", while
               // unflagged "&P3" becomes "P3" and is flagged.
               if (item.ValueIsParameter)
               {
                  parent.ValueIsParameter = true;
                  parent.ParentValue = item.ParentValue;
               }
               else if (item.ParentValue.StartsWith("&"))
               {
                  parent.ValueIsParameter = true;
                  parent.ParentValue = item.ParentValue.Substring(1);
               }
               else
               {
                  parent.ValueIsParameter = false;
                  parent.ParentValue = item.ParentValue;
               }

            }
         }
         return structRequest;
      }

      /// <summary>
      /// Saves a request, reloads it, and asks the server to build its response with the same
      /// service and container. The response is kept in the static field and cached against the
      /// reloaded request. Nothing is returned; callers reach the result through GetResponse.
      /// </summary>
      internal static void GetXlrStructureResponse(StructureRequest request)
      {
         // Response, node, level and leaf types are registered too, because this container is
         // passed on to BuildStructureResponse.
         Type[] structureTypes = {
                                       typeof (XlrStructRequest), 
                                       typeof (XlrStructRequestParent), 
                                       typeof (XlrStructResponse), 
                                       typeof (XlrStructResponseNode),
                                       typeof (XlrStructResponseLevel),
                                       typeof (XlrStructResponseLeaf)
                                 
                                 };
         IBrClientReportExecutionService service = ServerAccessor.Instance.SessionContext.GetService<IBrClientReportExecutionService>();
         ICrudContainer<IBrClientReportExecutionService> crudContainer = service.StartCrudOperation(structureTypes);

         XlrStructRequest structRequest = CreateXlrStructureRequest(request, service, crudContainer);
         // The id is read before saving; the reload below finds the request by this value.
         List<decimal> structureRequestIds = new List<decimal>() { structRequest.StructureRequestId.Value };
         service.SaveContexts(crudContainer);
         var xlrStructRequests = ServerAccessor.Instance.GetXlrStructRequests(structureRequestIds, structureTypes);
         response = ServerAccessor.Instance.BuildStructureResponse(xlrStructRequests.FirstOrDefault(),
             service, crudContainer, structureTypes);
         // The reloaded request becomes the key, so GetResponse later reads its Parents and
         // StructureRequestId from what the server stored.
         structureResponseSet.Add(xlrStructRequests.FirstOrDefault(), response);
      }

      /// <summary>
      /// Unlike the other builders, this one replaces parameter references with their default
      /// values before sending, so the request carries concrete values and is marked as not a
      /// parameter. The response is returned and not cached. After a message box, it returns null
      /// when a referenced parameter has no default.
      /// </summary>
      internal static XlrStructResponse BuildTemporaryResponse(string structureItem, string structureItemValue,
          List<XlrStructRequestParent> parentItems)
      {
         Type[] structureTypes = {
                                       typeof (XlrStructRequest), 
                                       typeof (XlrStructRequestParent), 
                                       typeof (XlrStructResponse), 
                                       typeof (XlrStructResponseNode),
                                       typeof (XlrStructResponseLevel),
                                       typeof (XlrStructResponseLeaf)
                                 
                                 };
         IBrClientReportExecutionService service = ServerAccessor.Instance.SessionContext.GetService<IBrClientReportExecutionService>();
         ICrudContainer<IBrClientReportExecutionService> crudContainer = service.StartCrudOperation(structureTypes);

         XlrStructRequest structRequest = new XlrStructRequest();
         service.AddXlrStructRequest(crudContainer, structRequest);

         // A missing new id falls back to 0 here, not -1 as in the other builders.
         int structureRequestId = (int)service.GetNewStructureRequestId(crudContainer).GetValueOrDefault(0);
         structRequest.StructureRequestId = structureRequestId;
         structRequest.StructureItemId = structureItem;
         if (structureItemValue.StartsWith("&"))
         // this means the value is a parameter like &P1, so remove ampersand when storing
         {
            structRequest.StructureItemValue = structureItemValue.Substring(1);
            // The parameter is looked up by its name without the ampersand and must exist, since
            // para is used directly; its default then replaces the stripped name set above.
            // Example: "&P1" with default "100" sends "100".
            ReportParameter para = ParameterUtil.GetParameterByName(structureItemValue.Substring(1));
            if (string.IsNullOrEmpty(para.DefaultValue))
            {
               MessageBox.Show(string.Format(Weltador.Application.ExcelReporter.Properties.Resources.MSGPARAMDEFAULTMISSING, para.ParameterName),
                  Weltador.Application.ExcelReporter.ReportDesigner.ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
               // Returning here skips SaveContexts at the end, so the objects already added to the
               // container are not saved.
               return null;
            }
            structRequest.StructureItemValue = para.DefaultValue;
         }
         else
         {
            structRequest.StructureItemValue = structureItemValue;
         }
         if (!ReportBook.SelectedSourceType.Equals(XlrEnabledSourceType.NotDefined.ToString()))
            structRequest.SourceType = ReportBook.SelectedSourceType == Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrSourceType.OnLine.ToString()
                                           ? Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrSourceType.OnLine
                                           : Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrSourceType.DataMart;
         // Always false, because any parameter value has already been resolved to its default.
         structRequest.ValueIsParameter = false;

         int index = 0;
         if (parentItems != null && parentItems.Count > 0)
         {
            foreach (var item in parentItems)
            {
               index++;
               XlrStructRequestParent parent = new XlrStructRequestParent();
               service.AddXlrStructRequestParent(crudContainer, parent);


               parent.StructureRequestId = structureRequestId;
               parent.ParentDimItemId = item.ParentDimItemId;
               parent.ParentNo = index;
               // A null flag counts as false. A flagged ParentValue is looked up as a parameter
               // name as it stands, with no ampersand stripping. Unflagged values are copied
               // unchanged, including any leading ampersand.
               if (item.ValueIsParameter.GetValueOrDefault())
               {
                  ReportParameter para = ParameterUtil.GetParameterByName(item.ParentValue);
                  if (string.IsNullOrEmpty(para.DefaultValue))
                  {
                     MessageBox.Show(string.Format(Weltador.Application.ExcelReporter.Properties.Resources.MSGPARAMDEFAULTMISSING, para.ParameterName),
                        Weltador.Application.ExcelReporter.ReportDesigner.ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                     return null;
                  }
                  parent.ParentValue = para.DefaultValue;
                  parent.ValueIsParameter = false;
               }
               else
               {
                  parent.ValueIsParameter = false;
                  parent.ParentValue = item.ParentValue;
               }

            }
         }
         // Saving comes before the build so the server sees the request and all its parents.
         service.SaveContexts(crudContainer);
         return ServerAccessor.Instance.BuildStructureResponse(structRequest,
             service, crudContainer, structureTypes);


      }

      /// <summary>
      /// Returns the greatest depth over all nodes, where depth is the Split count minus one
      /// because of the trailing '^'. Example: paths "A^" and "A^B^C^" give depths 1 and 3, so the
      /// result is 3. With no nodes the result is 0.
      /// </summary>
      private static int GetStructureLevelCount(AnalyticalStructure structure)
      {
         int structLevelCount = 0;
         foreach (StructureNode node in structure.DsrdStructureNodes.Values)
         {
            string[] levels = node.KeyPath.Split('^');

            if (structLevelCount < levels.Length - 1)
            {
               structLevelCount = levels.Length - 1;
            }
         }


         return structLevelCount;
      }

      /// <summary>
      /// Scans the cached responses for one with the same item id and value. An empty parent list
      /// returns the first such response. Otherwise it finds the cached request whose id equals the
      /// response's RequestId, and returns the response as soon as any one of that request's
      /// parents matches the caller's parent at the same position on both dim item id and value. It
      /// returns null when nothing matches.
      /// </summary>
      internal static XlrStructResponse GetResponse(string structureItem, string structureItemValue,
          List<XlrStructRequestParent> parentItems)
      {
         XlrStructResponse structResponse = null;

         var requests = structureResponseSet.Keys;
         // Declared outside the loop, so a request found for one matching response is still held
         // when the next matching response is checked.
         XlrStructRequest structRequest = null;

         foreach (XlrStructResponse response in structureResponseSet.Values)
         {
            if (response.StructureItemId == structureItem && response.StructureItemValue == structureItemValue)
            {
               if (parentItems.Count == 0)
               {
                  return response;
               }

               foreach (XlrStructRequest req in requests)
               {
                  // The different defaults, 0 on the left and 1 on the right, mean a request with
                  // no id never pairs with a response that has no RequestId.
                  if (req.StructureRequestId.GetValueOrDefault(0) == response.RequestId.GetValueOrDefault(1))
                  {
                     structRequest = req;
                  }
               }

               if (structRequest != null)
               {
                  foreach (XlrStructRequestParent parent in structRequest.Parents)
                  {
                     // The runtime type of the first element is compared exactly, so an instance
                     // of a derived type does not pass.
                     if (parentItems.Count > 0 && parentItems[0].GetType().Equals(typeof(XlrStructRequestParent)))
                     {
                        // ParentNo - 1 indexes the caller's list. A stored ParentNo larger than
                        // the list's count is skipped, and a missing ParentNo gives index -1.
                        int parentIndex = (int)parent.ParentNo.GetValueOrDefault(0) - 1;
                        if (parentIndex < parentItems.Count && parent.ParentDimItemId == parentItems[parentIndex].ParentDimItemId)
                        {
                           if (parent.ParentValue == parentItems[parentIndex].ParentValue)
                           {
                              structResponse = response;
                              return structResponse;
                           }
                        }
                     }
                  }
               }
            }
         }
         return structResponse;
      }


      /// <summary>
      /// Two structures are the same when their ids and values are equal and their parent lists are
      /// either both null or both non-null with equal counts and equal Value at each position.
      /// ParentDimentionId is not compared; lists holding "A","B" and "A","B" match, while "A","B"
      /// and "B","A" do not.
      /// </summary>
      internal static bool CompareStructures(string sourceStructureId, string sourceStructureValue,
          List<LovParentItem> sourceParents, string structureId, string structureValue, List<LovParentItem> parents)
      {
         // Stays true; the method gets this far only when no check above returned false.
         bool isSameStructure = true;
         if (sourceStructureId != structureId || sourceStructureValue != structureValue)
         {
            return false;
         }
         if (sourceParents != null && parents == null)
         {
            return false;
         }
         if (sourceParents == null && parents != null)
         {
            return false;
         }
         if (sourceParents != null && parents != null)
         {
            if (sourceParents.Count != parents.Count)
            {
               return false;
            }
            int i = 0;
            foreach (LovParentItem item in sourceParents)
            {
               if (item.Value != parents[i].Value)
               {
                  return false;
               }
               i++;
            }
         }
         return isSameStructure;
      }

      /// <summary>
      /// Same cache search as the other overload, but the caller's parents are LovParentItem and
      /// are matched on ParentDimentionId and Value. Nothing checks the index, so every stored
      /// ParentNo must lie between 1 and the list count, or the indexer throws
      /// ArgumentOutOfRangeException.
      /// </summary>
      internal static XlrStructResponse GetResponse(string structureItem, string structureItemValue,
          List<LovParentItem> parentItems)
      {
         XlrStructResponse structResponse = null;

         var requests = structureResponseSet.Keys;
         XlrStructRequest structRequest = null;

         foreach (XlrStructResponse response in structureResponseSet.Values)
         {
            if (response.StructureItemId == structureItem && response.StructureItemValue == structureItemValue)
            {
               if (parentItems.Count == 0)
               {
                  return response;
               }

               foreach (XlrStructRequest req in requests)
               {
                  // As in the other overload, the defaults 0 and 1 keep a request without an id
                  // from pairing with a response without a RequestId.
                  if (req.StructureRequestId.GetValueOrDefault() == response.RequestId.GetValueOrDefault(1))
                  {
                     structRequest = req;
                  }
               }

               if (structRequest != null)
               {
                  foreach (XlrStructRequestParent parent in structRequest.Parents)
                  {
                     if (parentItems.Count > 0 && parentItems[0].GetType().Equals(typeof(LovParentItem)))
                     {
                        if (parent.ParentDimItemId == parentItems[(int) parent.ParentNo.GetValueOrDefault() - 1].ParentDimentionId)
                        {
                           if (parent.ParentValue == parentItems[(int) parent.ParentNo.GetValueOrDefault() - 1].Value)
                           {
                              structResponse = response;
                              return structResponse;
                           }
                        }
                     }
                  }
               }
            }
         }
         return structResponse;
      }

      /// <summary>
      /// With level details, it returns the LevelId of the first level whose ParentLevelId equals
      /// levelAbove, or "" when none does. Without level details, level ids are treated as numbers:
      /// "3" gives "4".
      /// </summary>
      internal static string GetLevelBelow(XlrStructResponse structureResponse, string levelAbove)
      {
         string lvlbelow = "";
         if (structureResponse.Levels.Count > 0)
         {
            foreach (XlrStructResponseLevel level in structureResponse.Levels)
            {
               if (level.ParentLevelId == levelAbove)
               {
                  return level.LevelId;
               }
            }   
         }
         else
         {
             // A non-numeric, null or overflowing levelAbove makes int.Parse throw; the exception
             // is caught and the result stays "".
             try
             {
                 lvlbelow = (int.Parse(levelAbove) + 1).ToString();
             }
             catch (Exception)
             {
                 lvlbelow = "";
             }
         }
         return lvlbelow;
      }

      /// <summary>
      /// Walks depth-first: for each response node whose parent is parentNode and that is not yet
      /// stored, it builds a child, assigns its level, builds its KeyPath from the parent's path,
      /// stores it with its leaves, and recurses into it. parentNode must already carry a KeyPath,
      /// and also a numeric LevelId when response nodes lack levels.
      /// </summary>
      [Obsolete("Need to remove this method when use compression is made mandatory.")]
      private static void AddChildNodes(DsrdStructResponse structureResponse, StructureNode parentNode, bool isLevelDetailsAvailable)
      {
         foreach (DsrdStructResponseNode node in structureResponse.Nodes)
         {
            // The ContainsKey check keeps a node from being added twice, which Dictionary.Add
            // would reject with an exception.
            if (!dsrdStructureNodes.ContainsKey(node.NodeId) && !string.IsNullOrEmpty(node.ParentNodeId) && node.ParentNodeId.Equals(parentNode.NodeId))
            {
               StructureNode childNode = new StructureNode(node.NodeId, node.NodeIdDescription, node.ParentNodeId);

               if (!string.IsNullOrEmpty(node.LevelId))
               {
                  childNode.LevelId = node.LevelId;
               }
               else
               {
                  // Example: parent level "2" gives level "3"; a non-numeric parent LevelId makes
                  // int.Parse throw.
                  structureLevelId = int.Parse(parentNode.LevelId) + 1;
                  childNode.LevelId = structureLevelId.ToString();
               }

               string path = parentNode.KeyPath;

               if (!string.IsNullOrEmpty(node.LevelId))
               {
                  int sourceLevelIndex = 0;

                  // The indexer throws KeyNotFoundException for an unregistered level, so the
                  // node's level must already be in dsrdStructureLevels.
                  StructureLevel sourceStructLevel = dsrdStructureLevels[node.LevelId.ToString()];
                  if (sourceStructLevel != null)
                  {
                     sourceLevelIndex = sourceStructLevel.Index;

                     int numberOfNodesToBeAdded = 0;
                     string[] pathElements = path.Split('^');
                     // Pads the path when the node's level is deeper than its parent's path.
                     // Example: path "A^B^" has depth 2; a level index of 4 adds two temporary
                     // nodes, so the child sits at depth 5 under two padding entries. Each
                     // temporary node's KeyPath ends with its own id, and its parent id is the
                     // child's real parent.
                     if (pathElements.Length-1 < sourceLevelIndex)
                     {
                        numberOfNodesToBeAdded = sourceLevelIndex - (pathElements.Length-1);
                        for (int i = 0; i < numberOfNodesToBeAdded; i++)
                        {
                           path += "-<?-TEMP_NODE-?>-" + tempNodeCount + "^";
                           StructureNode temporaryNode = new StructureNode("-<?-TEMP_NODE-?>-" + tempNodeCount, "-", node.ParentNodeId);
                           temporaryNode.KeyPath = path;
                           dsrdStructureNodes.Add(temporaryNode.NodeId, temporaryNode);
                           tempNodeCount++;
                        }

                     }

                  }
               }
               // The trailing '^' keeps the depth arithmetic, Split count minus one, consistent
               // for every stored path.
               childNode.KeyPath = path + node.NodeId + "^";
               dsrdStructureNodes.Add(childNode.NodeId, childNode);

               foreach (DsrdStructResponseLeaf leaf in node.Leaves)
               {
                  // Leaf ids must be unique across the whole download, since a repeated id makes
                  // Add throw.
                  dsrdLeafNodes.Add(leaf.LeafId, node.NodeId);
               }

               if (!isLevelDetailsAvailable)
               {
                  // The index is the derived level number minus one. Example: parent level "2"
                  // gives level 3 and index 2. ContainsKey keeps the first level registered for an
                  // id.
                  StructureLevel sourceStructLevel = new StructureLevel(childNode.LevelId, structureLevelId - 1); ;

                  if (!dsrdStructureLevels.ContainsKey(childNode.LevelId))
                  {
                     dsrdStructureLevels.Add(childNode.LevelId, sourceStructLevel);
                  }
               }

               // The new child becomes the parent for the next call, so its whole subtree is
               // attached before its next sibling is handled.
               AddChildNodes(structureResponse, childNode, isLevelDetailsAvailable);
            }
         }
      }
   }
}
