/*
 * Defines the typed row view for PlantDesignPart, its table and a data set holding one table.
 * Every constructor reads Schema, and the first read runs FillSchema to build a static column
 * collection extended with twelve own columns in a fixed order. Each typed accessor fetches its
 * attribute at the stored offset plus its position in that order, then casts it to the number or
 * text attribute type the column was added with. The nested aggregate and array attribute types
 * let a value hold one PlantDesignPart or a whole PlantDesignPartTable.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantDesignPart: the columns its callers use.
   /// </summary>
   public class PlantDesignPart : ElredorLUEntityView
   {
      /// <summary>
      /// Lazily built, then shared by all rows and tables of this type.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantDesignPart() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantDesignPart", "PlantDesignPart", ElredorLUEntityView.Schema);
         // Published before it is filled, so any Schema read during the fill sees this collection
         // and does not re-enter FillSchema.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantDesignPart);
         schemaTemp.TableType = typeof(PlantDesignPartTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantDesignPart";
         
         // Marks where this class's columns begin: if the collection already held 5 columns,
         // ArticleSq would be 5, StdSq 9 and Site 16.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         // Add order fixes each column's index and the accessors below rely on it, so add a new
         // column at the end or change every later offset.
         column = schemaTemp.Add("ArticleSq", ElredorAttributeType.Number, "PlantDesignPart.ArticleSq", 1);
         column = schemaTemp.Add("ArticleVersion", ElredorAttributeType.Number, "PlantDesignPart.ArticleVersion", 2);
         column = schemaTemp.Add("ArtstdSq", ElredorAttributeType.Number, "PlantDesignPart.ArtstdSq", 3);
         column = schemaTemp.Add("LuName", ElredorAttributeType.Text, "PlantDesignPart.LuName", 4);
         column = schemaTemp.Add("StdSq", ElredorAttributeType.Number, "PlantDesignPart.StdSq", 5);
         column = schemaTemp.Add("Keya", ElredorAttributeType.Text, "PlantDesignPart.Keya", 6);
         column = schemaTemp.Add("KeyRef", ElredorAttributeType.Text, "PlantDesignPart.KeyRef", 7);
         column = schemaTemp.Add("LatestVersion", ElredorAttributeType.Text, "PlantDesignPart.LatestVersion", 8);
         column = schemaTemp.Add("Objstate", ElredorAttributeType.Text, "PlantDesignPart.Objstate", 9);
         column = schemaTemp.Add("UnitCode", ElredorAttributeType.Text, "PlantDesignPart.UnitCode", 10);
         column = schemaTemp.Add("State", ElredorAttributeType.Text, "PlantDesignPart.State", 11);
         column = schemaTemp.Add("Site", ElredorAttributeType.Text, "PlantDesignPart.Site", 12);
      }
               
      public ElredorNumberAttribute ArticleSq
      {
         // Index attributeOffset + 0 is the first Add call; the offsets run to 11 for Site.
         get { return (ElredorNumberAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorNumberAttribute ArticleVersion
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorNumberAttribute ArtstdSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 2]; } 
      }
               
      public ElredorTextAttribute LuName
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 3]; } 
      }
               
      public ElredorNumberAttribute StdSq
      {
         // Offset 4 is the fifth Add call, StdSq; the number cast must match the Number type given
         // there.
         get { return (ElredorNumberAttribute)this[attributeOffset + 4]; } 
      }
               
      public ElredorTextAttribute Keya
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 5]; } 
      }
               
      public ElredorTextAttribute KeyRef
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 6]; } 
      }
               
      public ElredorTextAttribute LatestVersion
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 7]; } 
      }
               
      public ElredorTextAttribute Objstate
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 8]; } 
      }
               
      public ElredorTextAttribute UnitCode
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 9]; } 
      }
               
      public ElredorTextAttribute State
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 10]; } 
      }
               
      public ElredorTextAttribute Site
      {
         // Last own column; a wrong offset here or above returns another column's attribute or
         // fails the cast.
         get { return (ElredorTextAttribute)this[attributeOffset + 11]; } 
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantDesignPart Aggregate
         {
            // An explicit cast, so a value of another type throws InvalidCastException, while null
            // stays null.
            get { return (PlantDesignPart) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantDesignPartTable Table
         { 
            // Returns the nested table value cast to this view's table type.
            get { return (PlantDesignPartTable) GetValue(); }
         }
      }
   }
     
   public class PlantDesignPartTable : ElredorTypedDataTableBase
   {
      public PlantDesignPartTable() : base(PlantDesignPart.Schema)
      {
      }

      public void Add(PlantDesignPart row)
      {
         this.Rows.Add(row);
      }

      public PlantDesignPart this[int index]
      {
         get
         {
            return (PlantDesignPart) this.Rows[index];
         }
      }
   }
   
   public class PlantDesignPartDataSet : ElredorTypedDataSetBase
   {
      PlantDesignPartTable table;
      
      public PlantDesignPartDataSet()
      {
         // The one table is created and registered here; the property returns this same instance.
         table = new PlantDesignPartTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantDesignPartTable PlantDesignPartTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
