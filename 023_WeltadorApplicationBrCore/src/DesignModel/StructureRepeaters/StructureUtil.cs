/*
 * Keeps the report book's structure request set free of repeated requests and looks up requests
 * that were already added. Requests are matched by item id, item value and ordered parents. The
 * LovParentItem lookup strips a leading & from input values the way StructureRequestFactory and
 * the StructureRequest constructor do, so the input that built a request finds it again.
 * IsParameterUsed tells whether any part of a request refers to a parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.DataStructures;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Util;

namespace Weltador.Application.Br.Core.DesignModel.StructureRepeaters
{
   public class StructureUtil
   {
      /// <summary>
      /// ContainsValue and the key search use StructureRequest.Equals, which ignores ids. For
      /// example, if the set holds request 5 and an equal request 9 arrives, entry 5 is removed and
      /// 9 is added under its own id.
      /// </summary>
      public static void AddToStructureRequestCollection(StructureRequest structureRequest)
      {
         if (BrDesignTemplate.Instance.ReportBook.StructureRequestSet.ContainsValue(structureRequest))
         {
            int requestIndex = BrDesignTemplate.Instance.ReportBook.StructureRequestSet
                  .FirstOrDefault(x => x.Value.Equals(structureRequest)).Key;
            BrDesignTemplate.Instance.ReportBook.StructureRequestSet.Remove(requestIndex);
         }
         BrDesignTemplate.Instance.ReportBook.StructureRequestSet.Add(structureRequest.StructureRequestId, structureRequest);
      }

      /// <summary>
      /// Returns the first matching request in source enumeration order, or null. A null
      /// structureParents skips the parent check entirely, so any parent list matches. Parameter
      /// flags are not compared, so inputs "&amp;Year" and "Year" both match a stored "Year".
      /// </summary>
      public static StructureRequest GetAddedStructureRequest(string structureId, string structureItemValue, List<LovParentItem> structureParents, Dictionary<int, StructureRequest> source)
      {
         foreach (StructureRequest item in source.Values)
         {
            if (structureId == item.StructureItemId)
            {
               if (structureItemValue.StartsWith("&"))
               {
                  if (structureItemValue.Substring(1) != item.StructureItemValue)
                  {
                     continue;
                  }
               }
               else if (structureItemValue != item.StructureItemValue)
               {
                  continue;
               }
               // Parents must match one for one by position, and the loop records a mismatch and
               // carries on rather than stopping.
               if ((structureParents != null && structureParents.Count == item.ParentItems.Count) || (structureParents == null )) 
               {
                  int index = 0;
                  bool isSame = true;
                  if (structureParents != null )
                  {
                     foreach (var parent in structureParents)
                     {
                        if (parent.ParentDimentionId != item.ParentItems[index].ParentDimensionItemId)
                        {
                           isSame = false;
                        }
                         // This mirrors the factory: a non-empty ParameterName is compared with
                         // the stored value, and otherwise Value is compared with one leading &
                         // removed, so "&Region" matches a stored "Region".
                         if ( parent.ParameterName != null && parent.ParameterName != "" )
                         {
                             if (parent.ParameterName != item.ParentItems[index].ParentValue)
                             {
                                 isSame = false;
                             }                           
                         }
                        else if (parent.Value.StartsWith("&"))
                        {
                           if (parent.Value.Substring(1) != item.ParentItems[index].ParentValue)
                           {
                              isSame = false;
                           }
                        }
                        else if (parent.Value != item.ParentItems[index].ParentValue)
                        {
                           isSame = false;
                        }
                        index++;
                     }
                  }
                  if (isSame)
                  {
                     return item;
                  }
               }
            }
         }
         return null;
      }

      /// <summary>
      /// Unlike the LovParentItem overload, structureItemValue is compared as given, with no &amp;
      /// stripping, and structureParents must be non-null because its Count is read.
      /// </summary>
      public static StructureRequest GetAddedStructureRequest(string structureId, string structureItemValue, List<StructureRequestParent> structureParents, Dictionary<int, StructureRequest> source)
      {
         foreach (StructureRequest item in source.Values)
         {
            if (structureId == item.StructureItemId)
            {
               if (structureItemValue == item.StructureItemValue)
               {
                  if (structureParents.Count == item.ParentItems.Count)
                  {
                     int index = 0;
                     bool isSame = true;
                     foreach (var parent in structureParents)
                     {
                        if (parent.ParentDimensionItemId != item.ParentItems[index].ParentDimensionItemId)
                           isSame = false;
                        // Parent values built by StructureRequestFactory already have their &
                        // removed, so only the incoming value is stripped before the comparison.
                        if (parent.ParentValue.StartsWith("&"))
                        {
                           if (parent.ParentValue.Substring(1) != item.ParentItems[index].ParentValue)
                              isSame = false;
                        }
                        else if (parent.ParentValue != item.ParentItems[index].ParentValue)
                           isSame = false;
                        index++;
                     }
                     if (isSame)
                     {
                        return item;
                     }
                  }
               }
            }
         }
         return null;
      }

      /// <summary>
      /// A null request counts as using parameters. The flags catch the ordinary case, and the
      /// &amp; checks also catch values that still start with &amp; after the constructor removed
      /// one, such as an input of "&amp;&amp;A".
      /// </summary>
      public static bool IsParameterUsed(StructureRequest request)
      {
         if (request == null)
         {
            return true;
         }

         if (request.StructureItemValue.StartsWith("&") || request.ValueIsParameter)
         {
            return true;
         }

         foreach (var parent in request.ParentItems)
         {
            if (parent.ParentValue.StartsWith("&") || parent.ValueIsParameter)
            {
               return true;
            }
         }
         return false;
      }
   }
}
