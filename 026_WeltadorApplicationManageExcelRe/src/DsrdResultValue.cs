using System;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{
   ///<summary>
   /// When results from publicly available queries are transferred between Server and Client the results
   /// are passed as an ElredorView object. An ElredorView object is a Record object intended to make information 
   /// fetched from different Entities easier to handle. It can generally be seen as a temporary table 
   /// that is only present at the client (caller) side.
   /// <para>The ElredorView class <b>DsrdResultValue</b> is the view class for DSRD_RESULT_VALUE.</para>
   ///</summary>
   internal class DsrdResultValue : ElredorView
   {
      /// <summary>
      /// Shared, lazily built attribute metadata for every DsrdResultValue.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Count of the attributes inherited from ElredorView. ItemNo sits at this slot and Value sits at
      /// the next one.
      /// </summary>
      private static int attributeOffset;


      ///<summary>
      /// DsrdResultValue is the constructor for this class.
      ///</summary>
      public DsrdResultValue() : base(Schema)
      {
      }

      /// <summary>
      /// Returns the ElredorDataColumnCollection ElredorDataColumnCollection containing the attribute metadata for this class.
      /// </summary>
      public static ElredorDataColumnCollection Schema
      {
         get
         {
            // The fill runs without a lock, so concurrent first access could build the schema
            // twice.
            if (schema == null)
               FillSchema();
            return DsrdResultValue.schema;
         }
      }

      /// <summary>
      /// Method for filling the attribute metadata of this class.
      /// </summary>
      private static void FillSchema()
      {
         ElredorDataColumnCollection newSchema = new ElredorDataColumnCollection("ManageExcelReport", "DsrdResultValue", "null", ElredorView.Schema);
         // Stored before columns are added, so any re-entrant Schema call during the fill returns
         // this collection.
         schema = newSchema;
         newSchema.ObjectType = typeof(DsrdResultValue);
         newSchema.TableType = typeof(DsrdResultValueTable);
         newSchema.AggregateAttributeType = typeof(AggregateAttribute);
         newSchema.ArrayAttributeType = typeof(ArrayAttribute);

         // ElredorObject properties;
         newSchema.FormatString = "";
         newSchema.TermPath = "ManageExcelReport.DsrdResultValue";

         // Must be read before the Add calls below, or ItemNo and Value resolve to the wrong
         // slots.
         attributeOffset = newSchema.Count;

         ElredorDataColumn column;
         // The Add order sets the slot order that the getters rely on. For example, with 5
         // inherited attributes ItemNo is at 5 and Value is at 6.
         column = newSchema.Add("ItemNo", (ElredorAttributeType)9, "ManageExcelReport.DsrdResultValue.ItemNo", 1);
         column.Flags = (ElredorColumnProperties)(2);

         column = newSchema.Add("Value", (ElredorAttributeType)11, "ManageExcelReport.DsrdResultValue.Value", 2);
         column.Flags = (ElredorColumnProperties)(2);
      }


      /// <summary>
      /// Gets the value of the <b>ElredorIntegerAttribute ItemNo</b> object for this instance.
      /// </summary>
      public ElredorIntegerAttribute ItemNo
      {
         get
         {
            return ((ElredorIntegerAttribute)base[attributeOffset]);
         }
      }


      /// <summary>
      /// Gets the value of the <b>ElredorTextAttribute Value</b> object for this instance.
      /// </summary>
      public ElredorTextAttribute Value
      {
         get
         {
            // Value is held as text whatever the item's type, so a caller that needs a number has
            // to convert it.
            return ((ElredorTextAttribute)base[attributeOffset + 1]);
         }
      }

      /// <summary>
      /// Wrapper that lets a single DsrdResultValue be nested inside another record.
      /// </summary>
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column)
         {
         }

         new public DsrdResultValue Aggregate
         {
            get
            {
               return (DsrdResultValue)GetValue();
            }

            set
            {
               SetValue(value);
            }
         }
      }

      /// <summary>
      /// Wrapper for a nested list of DsrdResultValue, exposed as a DsrdResultValueTable.
      /// </summary>
      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column)
         : base(column)
         {
         }

         new public DsrdResultValueTable Table
         {
            get
            {
               return ((DsrdResultValueTable)(base.GetValue()));
            }
         }
      }
   }
}
