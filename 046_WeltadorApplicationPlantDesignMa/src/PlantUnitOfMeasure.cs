/*
 * Describes the PlantUnitOfMeasure record: three text columns and one enumeration column on top of
 * the base view's. The schema is filled on first read and shared by the row type, its table, the
 * one-table data set and the nested wrappers. Getters read fixed steps past attributeOffset that
 * follow the Add order.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantUnitOfMeasure: the columns its callers use.
   /// </summary>
   public class PlantUnitOfMeasure : ElredorLUEntityView
   {
      /// <summary>
      /// Null means not yet built; the first read fills it, later reads reuse the cached
      /// collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantUnitOfMeasure() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantUnitOfMeasure", "PlantUnitOfMeasure", ElredorLUEntityView.Schema);
         // Published before columns are added, so any read of Schema while filling sees this
         // collection rather than calling FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantUnitOfMeasure);
         schemaTemp.TableType = typeof(PlantUnitOfMeasureTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantUnitOfMeasure";
         
         // With, say, 4 base columns, UsedInAppl reads index 4 and BaseUnit index 7.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         column = schemaTemp.Add("UsedInAppl", ElredorAttributeType.Text, "PlantUnitOfMeasure.UsedInAppl", 1);
         column = schemaTemp.Add("UnitCode", ElredorAttributeType.Text, "PlantUnitOfMeasure.UnitCode", 2);
         column = schemaTemp.Add("UnitType", ElredorAttributeType.Enumeration, "PlantUnitOfMeasure.UnitType", 3);
         // Set on the column just returned by Add, so the UnitType column carries the enumeration
         // attribute type that the UnitType getter casts to.
         column.EnumerationType = typeof(IsoUnitTypeEnumerationAttribute);
         // Getters depend on the Add order, not on the trailing number argument.
         column = schemaTemp.Add("BaseUnit", ElredorAttributeType.Text, "PlantUnitOfMeasure.BaseUnit", 4);
      }
               
      public ElredorTextAttribute UsedInAppl
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorTextAttribute UnitCode
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 1]; } 
      }
               
      public IsoUnitTypeEnumerationAttribute UnitType
      {
         // Cast to IsoUnitTypeEnumerationAttribute, matching the EnumerationType set for this
         // column.
         get { return (IsoUnitTypeEnumerationAttribute)this[attributeOffset + 2]; } 
      }
               
      public ElredorTextAttribute BaseUnit
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 3]; } 
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantUnitOfMeasure Aggregate
         {
            // A non-null value of another type makes this cast throw InvalidCastException.
            get { return (PlantUnitOfMeasure) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantUnitOfMeasureTable Table
         { 
            get { return (PlantUnitOfMeasureTable) GetValue(); }
         }
      }
   }
     
   public class PlantUnitOfMeasureTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Passing Schema builds the column collection first if no row has done so.
      /// </summary>
      public PlantUnitOfMeasureTable() : base(PlantUnitOfMeasure.Schema)
      {
      }

      public void Add(PlantUnitOfMeasure row)
      {
         this.Rows.Add(row);
      }

      public PlantUnitOfMeasure this[int index]
      {
         get
         {
            return (PlantUnitOfMeasure) this.Rows[index];
         }
      }
   }
   
   public class PlantUnitOfMeasureDataSet : ElredorTypedDataSetBase
   {
      /// <summary>
      /// Set once in the constructor and added to Tables there, so the property and Tables hold the
      /// same object.
      /// </summary>
      PlantUnitOfMeasureTable table;
      
      public PlantUnitOfMeasureDataSet()
      {
         table = new PlantUnitOfMeasureTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantUnitOfMeasureTable PlantUnitOfMeasureTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
