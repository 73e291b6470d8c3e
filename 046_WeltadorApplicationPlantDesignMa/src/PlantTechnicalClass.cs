/*
 * Defines the PlantTechnicalClass record, whose only own column is the text column TechnicalClass,
 * along with its typed table and single-table dataset. Schema builds the column collection on
 * first use from the base entity-view schema and caches it. Both records and tables are
 * constructed from that one instance.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantTechnicalClass: the columns its callers use.
   /// </summary>
   public class PlantTechnicalClass : ElredorLUEntityView
   {
      /// <summary>
      /// Lazy and cached in a static field, so FillSchema runs once however many records or tables
      /// are created.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantTechnicalClass() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantTechnicalClass", "PlantTechnicalClass", ElredorLUEntityView.Schema);
         // Set before filling, so a nested Schema read during the fill returns this collection
         // rather than calling FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantTechnicalClass);
         schemaTemp.TableType = typeof(PlantTechnicalClassTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantTechnicalClass";
         
         // Equals the collection's count before TechnicalClass is added, which makes it that
         // column's index.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         column = schemaTemp.Add("TechnicalClass", ElredorAttributeType.Text, "PlantTechnicalClass.TechnicalClass", 1);
      }
               
      public ElredorTextAttribute TechnicalClass
      {
         // Offset 0 because TechnicalClass is the first and only column added after the offset was
         // taken. With 6 columns already present, it reads index 6.
         get { return (ElredorTextAttribute)this[attributeOffset + 0]; } 
      }
            
      /// <summary>
      /// Wraps a column that holds one PlantTechnicalClass record. The getter casts GetValue, and
      /// the setter passes the record to SetValue.
      /// </summary>
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantTechnicalClass Aggregate
         {
            get { return (PlantTechnicalClass) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantTechnicalClassTable Table
         { 
            get { return (PlantTechnicalClassTable) GetValue(); }
         }
      }
   }
     
   public class PlantTechnicalClassTable : ElredorTypedDataTableBase
   {
      public PlantTechnicalClassTable() : base(PlantTechnicalClass.Schema)
      {
      }

      public void Add(PlantTechnicalClass row)
      {
         this.Rows.Add(row);
      }

      public PlantTechnicalClass this[int index]
      {
         get
         {
            return (PlantTechnicalClass) this.Rows[index];
         }
      }
   }
   
   /// <summary>
   /// The dataset owns one table, created in the constructor and added to Tables before the
   /// property can be read.
   /// </summary>
   public class PlantTechnicalClassDataSet : ElredorTypedDataSetBase
   {
      PlantTechnicalClassTable table;
      
      public PlantTechnicalClassDataSet()
      {
         table = new PlantTechnicalClassTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantTechnicalClassTable PlantTechnicalClassTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
