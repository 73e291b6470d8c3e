/*
 * Builds and compares structure requests. A request names a structure item, its value and an
 * ordered list of parent dimension values, each marked as literal or parameter.
 * StructureRequestFactory turns LovParentItem entries into numbered parents, and both the factory
 * and the StructureRequest constructor strip one leading & and record it as a parameter flag.
 * Equals ignores the request id, the item's parameter flag and SourceType, which lets
 * StructureUtil find and replace a request that repeats an earlier one under a new id.
 */
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.Enumerations;
using System.Collections.Generic;

namespace Weltador.Application.Br.Core.DesignModel.StructureRepeaters
{
   public static class StructureRequestFactory
   {
      /// <summary>
      /// Parents are numbered 0, 1, 2 in list order, and a null parentList makes the foreach throw.
      /// </summary>
      public static StructureRequest CreateNewRequest(int structureRequestId, string structureItemId, string structureItemValue, List<LovParentItem> parentList)
      {
         StructureRequest structureRequest = new StructureRequest(structureRequestId, structureItemId, structureItemValue);
         int index = 0;
         foreach (LovParentItem parentItem in parentList)
         {
            string value;
            bool isparameter = false;
            // A non-empty ParameterName wins and marks the parent as a parameter. Otherwise Value
            // decides: for example, "&Region" becomes "Region" with the flag set, while "North"
            // stays a literal. With no ParameterName, Value must not be null.
            if (string.IsNullOrEmpty(parentItem.ParameterName))
            {
               if (parentItem.Value.StartsWith("&"))
               {
                  value = parentItem.Value.Substring(1);
                  isparameter = true;
               }
               else
               {
                  value = parentItem.Value;
                  isparameter = false;
               }
            }
            else
            {
               isparameter = true;
               value = parentItem.ParameterName;
            }               
            structureRequest.AddParentItem(index++, parentItem.ParentDimentionId, value, isparameter );
         }
         return structureRequest;
      }
   }

   public class StructureRequest
   {
      private int                    structureRequestId;
      private string                 structureItemId;
      private string                 structureItemValue;
      private bool                   valueIsParameter;
      private List<StructureRequestParent> parentItems = new List<StructureRequestParent>();
      /// <summary>
      /// The constructor does not set this field, so it holds the enum's default until the setter
      /// is called.
      /// </summary>
      private SourceType             sourceType;

      /// <summary>
      /// The value must be non-null. For example, "&amp;Year" is stored as "Year" with
      /// ValueIsParameter true, and because only one &amp; is stripped, "&amp;&amp;Year" keeps
      /// "&amp;Year".
      /// </summary>
      public StructureRequest(int structureRequestId, string structureItemId, string structureItemValue)
      {
         this.structureRequestId = structureRequestId;
         this.structureItemId = structureItemId;
         if (structureItemValue.StartsWith("&"))
         {
            valueIsParameter = true;
            this.structureItemValue = structureItemValue.Substring(1);
         }
         else
         {
            valueIsParameter = false;
            this.structureItemValue = structureItemValue;
         }
      }

      public int StructureRequestId
      {
         get { return structureRequestId; }
      }

      public string StructureItemId
      {
         get { return structureItemId; }
      }

      public string StructureItemValue
      {
         get { return structureItemValue; }
      }

      public bool ValueIsParameter
      {
         get { return valueIsParameter; }
      }

      public List<StructureRequestParent> ParentItems
      {
         get { return parentItems; }
      }

      public SourceType SourceType
      {
         get
         {
            return sourceType;
         }

         set
         {
            sourceType = value;
         }
      }

      public void AddParentItem(int parentNo, string parentDimensionItemId, string parentValue, bool valueIsParameter)
      {
         StructureRequestParent newParent = new StructureRequestParent(parentNo, parentDimensionItemId, parentValue, valueIsParameter );
         parentItems.Add(newParent);
      }

      /// <summary>
      /// The exact same runtime type is required, so a subclass instance never equals a base
      /// instance.
      /// </summary>
      public override bool Equals(object obj)
      {
         if (obj == null || !this.GetType().Equals(obj.GetType()))
         {
            return false;
         }
         StructureRequest other = (StructureRequest)obj;

         return IsEqual(other);
      }

      /// <summary>
      /// Parents are compared pairwise by position, so the same parents in another order are
      /// unequal. Item id, item value and each parent's fields must be non-null here, since Equals
      /// is called on them.
      /// </summary>
      private bool IsEqual(StructureRequest other)
      {
         if (!this.structureItemId.Equals(other.structureItemId))
         {
            return false;
         }

         if (!this.structureItemValue.Equals(other.structureItemValue))
         {
            return false;
         }

         if (this.parentItems.Count != other.parentItems.Count)
         {
            return false;
         }

         int index = 0;
         foreach (var parent in this.parentItems)
         {
            StructureRequestParent otherParent = other.parentItems[index];
            if (!parent.Equals(otherParent))
            {
               return false;
            }
            index++;
         }

         return true;
      }
   }

   public class StructureRequestParent
   {
      private int parentNo;
      private string parentDimensionItemId;
      private string parentValue;
      private bool valueIsParameter;

      /// <summary>
      /// parentNo is stored but neither exposed nor compared, so parents are told apart only by
      /// dimension id, value and flag.
      /// </summary>
      public StructureRequestParent(int parentNo, string parentDimensionItemId, string parentValue, bool valueIsParameter)
      {
         this.parentNo = parentNo;
         this.parentDimensionItemId = parentDimensionItemId;
         this.parentValue = parentValue;
         this.valueIsParameter = valueIsParameter;
      }

      public string ParentDimensionItemId
      {
         get { return parentDimensionItemId; }
      }

      public string ParentValue
      {
         get { return parentValue; }
      }

      public bool ValueIsParameter
      {
         get { return valueIsParameter; }
      }

      public override bool Equals(object obj)
      {
         if (obj == null || !this.GetType().Equals(obj.GetType()))
            return false;

         StructureRequestParent other = obj as StructureRequestParent;
         return IsEqual(other);
      }

      /// <summary>
      /// The flag is compared here, so a literal "Year" and a parameter "Year" are different
      /// parents even though both store the text Year.
      /// </summary>
      private bool IsEqual(StructureRequestParent otherParent)
      {
         if (!this.parentDimensionItemId.Equals(otherParent.parentDimensionItemId))
         {
            return false;
         }

         if (!this.valueIsParameter.Equals(otherParent.valueIsParameter))
         {
            return false;
         }

         if (!this.parentValue.Equals(otherParent.parentValue))
         {
            return false;
         }

         return true;
      }
   }

   internal class StructureResponse
   {
   }
}
