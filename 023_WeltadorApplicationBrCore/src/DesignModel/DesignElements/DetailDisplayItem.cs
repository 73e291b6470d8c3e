/*
 * Holds one entry of a cell's drill-down list: an id, a zoom-in or drill-down type, an enabled
 * flag, and a default and a user-defined display order. Clone gives an independent copy. Exchange
 * stores the type as its enum name text. CompareTo sorts by the user-defined order, with the id
 * breaking ties, while Equals compares all five fields.
 */
using Weltador.Application.Br.Core.Interfaces;
using System;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Util;

namespace Weltador.Application.Br.Core.DesignModel.DesignElements
{
    public class DetailDisplayItem : IReportSerializeable, IComparable
   {
      /// <summary>
      /// The id starts as empty text rather than null, so an item made with the parameterless
      /// constructor can still be compared by Id in CompareTo.
      /// </summary>
      private string id = "";
      private DetailDisplayItemType type;
      private bool enabled = true;
      private int defaultDisplayOrder = 0;
      private int userDefinedDisplayOrder = 0;

      public DetailDisplayItem()
      {

      }

      public DetailDisplayItem(string id)
      {
         this.id = id;
      }

      public DetailDisplayItem(string id, DetailDisplayItemType type)
      {
         this.id = id;
         this.type = type;
      }

      public string Id
      {
         get { return id; }
         set { id = value; }
      }

      /// <summary>
      /// The property is write-only, so the type is read back only inside the class, by Clone,
      /// Exchange and Equals.
      /// </summary>
      public DetailDisplayItemType Type
      {
         set { type = value; }
      }

      public bool Enabled
      {
         get { return enabled; }
         set { enabled = value; }
      }

      public int DefaultDisplayOrder
      {
         get { return defaultDisplayOrder; }
         set { defaultDisplayOrder = value; }
      }

      public int UserDefinedDisplayOrder
      {
         get { return userDefinedDisplayOrder; }
         set { userDefinedDisplayOrder = value; }
      }

      /// <summary>
      /// All fields are value types or strings, so the copy shares nothing changeable with the
      /// source.
      /// </summary>
      public DetailDisplayItem Clone()
      {
         DetailDisplayItem item = new DetailDisplayItem(id, type);
         item.enabled = enabled;
         item.defaultDisplayOrder = defaultDisplayOrder;
         item.userDefinedDisplayOrder = userDefinedDisplayOrder;
         return item;
      }

      public void Exchange(IReportSerializer ser)
      {
         ser.Start("DetailDisplayItem");
         id = ser.Exchange("Id", id);

         string typeAsString;

         // On write the enum name is stored. On read, only the texts ZoomInItem and DrillDownItem
         // are mapped back, and any other text, null included, leaves type at its current value.
         if (ser.WriteMode)
         {
            typeAsString = ser.Exchange("Type", type.ToString());
         }
         else
         {
            // The (string)null cast selects the string overload of Exchange.
            typeAsString = ser.Exchange("Type", (string)null);
            if (typeAsString == "ZoomInItem")
            {
               type = DetailDisplayItemType.ZoomInItem;
            }
            else if (typeAsString == "DrillDownItem")
            {
               type = DetailDisplayItemType.DrillDownItem;
            }
         }
         enabled = ser.Exchange("Enabled", enabled);
         defaultDisplayOrder = ser.Exchange("DefaultDisplayOrder", defaultDisplayOrder);
         UserDefinedDisplayOrder = ser.Exchange("UserDefinedDisplayOrder", userDefinedDisplayOrder);
         ser.End("DetailDisplayItem");
      }
      /// <summary>
      /// For example, orders 1 and 2 give a negative result whatever the ids. With equal orders the
      /// ids decide through string.CompareTo, which is culture-sensitive. DefaultDisplayOrder,
      /// Enabled and the type play no part.
      /// </summary>
      public int CompareTo(object obj)
      {
         if (!(obj is DetailDisplayItem))
         {
            throw new ArgumentException(Translations.Instance.MSGDETAILDISPLAYITEMTYPE);
         }
         DetailDisplayItem item = (DetailDisplayItem)obj;

         int result = this.UserDefinedDisplayOrder.CompareTo(item.UserDefinedDisplayOrder);
         if (result != 0)
            return result;
         return this.Id.CompareTo(item.Id);
      }

      /// <summary>
      /// The argument must be a DetailDisplayItem, since the direct cast throws for any other type.
      /// </summary>
      public override bool Equals(object obj)
      {
         DetailDisplayItem objDetail = (DetailDisplayItem) obj;
         if (this.id != objDetail.id)
         {
            return false;
         }

         if (this.type != objDetail.type)
         {
            return false;
         }

         if (this.defaultDisplayOrder != objDetail.defaultDisplayOrder)
         {
            return false;
         }

         if (this.userDefinedDisplayOrder != objDetail.userDefinedDisplayOrder)
         {
            return false;
         }

         if (this.enabled != objDetail.enabled)
         {
            return false;
         }
         return true;
      }
   }
}
