/*
 * Defines a typed row holding an activity name and a grant flag, along with a table and a data set
 * that hold such rows. The row's column collection is built once, on the first read of Schema, by
 * extending the inherited ElredorView schema. Both the row and table constructors pass Schema to
 * their base classes, so creating either one first builds the schema. The accessors read each
 * added attribute by its position, counted from attributeOffset.
 */
namespace Weltador.Application.ManageExcelReport
{
   using System;
   using System.ComponentModel;
   using Weltador.Elredor.Data;
   using Weltador.Elredor.Data.Typed;

   
   
   /// <summary>
   /// Typed row with two attributes, ActivityName and Granted, appended after the columns inherited
   /// from the ElredorView schema.
   /// </summary>
   internal class ActivityGrant : ElredorView
   {
      /// <summary>
      /// Null until Schema is first read. After that, every ActivityGrant row and
      /// ActivityGrantTable shares this one collection.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Position of the first column this class adds. It is set only in FillSchema, so it stays 0
      /// until Schema has been read. The constructor reads Schema, so any instance can rely on this
      /// value.
      /// </summary>
      private static int attributeOffset;

      #region Constructors

      public ActivityGrant() : base(Schema)
      {
      }

      #endregion

      #region Meta Methods

      public static ElredorDataColumnCollection Schema
      {
         get
         {
            if( schema == null )
            {
               FillSchema();
            }
                  
            return schema;
         }
      }
      
      private static void FillSchema()
      {
         // The inherited ElredorView schema is passed in, so its columns come first and
         // schema.Count below equals their number.
         schema = new ElredorDataColumnCollection("ClientServices", "ActivityGrant", "null", Weltador.Elredor.Data.Typed.ElredorView.Schema);
         schema.ObjectType = typeof(ActivityGrant);
         schema.TableType = typeof(ActivityGrantTable);
         schema.AggregateAttributeType = typeof(ActivityGrant.AggregateAttribute);
         schema.ArrayAttributeType = typeof(ActivityGrant.ArrayAttribute);
         schema.FormatString = "";
         schema.TermPath = "ClientServices.ActivityGrant";
         // This is read before any Add, so ActivityName lands at attributeOffset and Granted at
         // attributeOffset + 1. For example, with 3 inherited columns they sit at 3 and 4. If the
         // Add calls are reordered, the accessor casts fail.
         attributeOffset = schema.Count;
         ElredorDataColumn column;
         column = schema.Add("ActivityName", ElredorAttributeType.Text, "ClientServices.ActivityGrant.ActivityName", 1);
         column.Flags = ElredorColumnProperties.NotQueryable;
         column = schema.Add("Granted", ElredorAttributeType.Boolean, "ClientServices.ActivityGrant.Granted", 2);
         column.Flags = ElredorColumnProperties.NotQueryable;
      }
      #endregion

      #region Attribute Accessors
      public ElredorTextAttribute ActivityName
      {
         get
         {
            // The cast holds only while ActivityName stays the first column added in FillSchema.
            return (ElredorTextAttribute)this[attributeOffset];
         }
      }   
      public ElredorBoolAttribute Granted
      {
         get
         {
            return (ElredorBoolAttribute)this[attributeOffset + 1];
         }
      }   
      #endregion
      #region View Classes
      /// <summary>
      /// Registered as the schema's AggregateAttributeType. It exposes the column value as an
      /// ActivityGrant through GetValue and SetValue.
      /// </summary>
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public ActivityGrant Aggregate
         {
            get
            {
               return (ActivityGrant)GetValue();
            }
            set
            {
               SetValue(value);
            }
         }
      }

      /// <summary>
      /// Registered as the schema's ArrayAttributeType. Table casts the column value to
      /// ActivityGrantTable and has no setter.
      /// </summary>
      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public ActivityGrantTable Table
         {
            get
            {
               return (ActivityGrantTable)GetValue();
            }
         }
      }

      #endregion
   }

   /// <summary>
   /// Represents a typed data table.
   /// </summary>
   internal class ActivityGrantTable : ElredorTypedDataTableBase
   {
      public ActivityGrantTable() : base(ActivityGrant.Schema)
      {
      }
            
      public void Add(ActivityGrant row)
      {
         Rows.Add(row);
      }

      /// <summary>
      /// Hides the base indexer so callers get an ActivityGrant back without casting Rows
      /// themselves.
      /// </summary>
      public new ActivityGrant this[int index]
      {
         get
         {
            return (ActivityGrant)Rows[index];
         }
      }
   }

   /// <summary>
   /// Represents a typed data set.
   /// </summary>
   internal class ActivityGrantDataSet : ElredorTypedDataSetBase
   {
      ActivityGrantTable table;

      public ActivityGrantDataSet()
      {
         // Creates the only table this data set holds and registers it in Tables. The property
         // below returns that same instance.
         this.table = new ActivityGrantTable();
         Tables.Add(this.table);
      }

      [Browsable(false)]
      public ActivityGrantTable ActivityGrantTable
      {
         get
         {
            return table;
         }
      }
   }   

}
