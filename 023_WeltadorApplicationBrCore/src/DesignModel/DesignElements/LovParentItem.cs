/*
 * Links a list-of-values level to a parent dimension item, carrying the parent and true criteria
 * dimension ids, a hierarchical order, a parent value, a default value and an optional parameter
 * name. StructureRequestFactory and StructureUtil read ParameterName first and fall back to Value,
 * where a leading & marks the value as a parameter name.
 */
using Weltador.Application.Br.Core.Interfaces;

namespace Weltador.Application.Br.Core.DesignModel.DesignElements
{
   public class LovParentItem : IReportSerializeable
   {
      private string parentCriteriaDimentionItemId = null;
      private string trueCriteriaDimentionItemId = null;
      private int hierachicalOrder = 0;
      private string parentValue = null;
      private string defaultValue = null;
      private string parameterName = null;

      /// <summary>
      /// defaultValue and parameterName are left null here; they are set later through their
      /// properties or by Exchange.
      /// </summary>
      public LovParentItem(string parentDimentionItemId, string trueDimentionItemId, int order, string value)
      {
         parentCriteriaDimentionItemId = parentDimentionItemId;
         trueCriteriaDimentionItemId = trueDimentionItemId;
         hierachicalOrder = order;
         parentValue = value;
      }

      /// <summary>
      /// Same as the four-argument constructor with a null value.
      /// </summary>
      public LovParentItem(string parentDimentionItemId, string trueDimentionItemId, int order)
      {
         parentCriteriaDimentionItemId = parentDimentionItemId;
         trueCriteriaDimentionItemId = trueDimentionItemId;
         hierachicalOrder = order;
         parentValue = null;
         defaultValue = null;
      }

      public LovParentItem()
      {
      }

      public void Exchange(IReportSerializer ser)
      {
         ser.Start("structure_parent_item");
         parentCriteriaDimentionItemId = ser.Exchange("parent_criteria_dimention_item_id", parentCriteriaDimentionItemId);
         trueCriteriaDimentionItemId = ser.Exchange("true_criteria_dimention_item_id", trueCriteriaDimentionItemId);
         hierachicalOrder = ser.Exchange("hierachical_order", hierachicalOrder);
         parentValue = ser.Exchange("parent_value", parentValue);
         defaultValue = ser.Exchange("default_value", defaultValue);
         // parameter_name is optional on read: it is taken only when it is the next element, and
         // otherwise parameterName keeps its current value. The other five fields are exchanged
         // unconditionally, in this fixed order.
         if (ser.WriteMode || ser.IsStartElement("parameter_name"))
            parameterName = ser.Exchange("parameter_name", parameterName);
         ser.End("structure_parent_item");
      }

      public int HierarchicalOrder
      {
         get { return hierachicalOrder; }
         set { hierachicalOrder = value; }
      }

      public string Value
      {
         get { return parentValue; }
         set { parentValue = value; }
      }

      /// <summary>
      /// The two dimension ids have no setters, so only a constructor or Exchange can change them.
      /// </summary>
      public string ParentDimentionId
      {
         get { return parentCriteriaDimentionItemId; }
      }

      public string TrueDimentionId
      {
         get { return trueCriteriaDimentionItemId; }
      }

      public string DefaultValue
      {
         get
         {
            return defaultValue;
         }
         set
         {
            defaultValue = value;
         }
      }

      /// <summary>
      /// A non-empty name takes precedence over Value when a StructureRequest is built from this
      /// item or matched against it.
      /// </summary>
      public string ParameterName
      {
            get { return parameterName; }
            set { parameterName = value; }
      }
   }
}
