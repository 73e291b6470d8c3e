/*
 * Describes a record of ten attributes along with its typed table and a one-table data set.
 * DrawingNo, DrawingPos, Note and MchPart are text; ArtstdSq, PltSq, ArticleSq, ArticleVersion and
 * ObjectSq are numbers; ObjectRevision is text. The schema is static, extends the
 * ElredorLUEntityView schema, is filled on the first read of Schema, and is shared by all
 * instances. Every accessor reads the view at attributeOffset plus a fixed position and casts to
 * the attribute class that matches its column's declared type.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantArticleObject: the columns its callers use.
   /// </summary>
   public class PlantArticleObject : ElredorLUEntityView
   {
      /// <summary>
      /// Fills the collection on first access only and returns that same instance to every caller.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantArticleObject() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantArticleObject", "PlantArticleObject", ElredorLUEntityView.Schema);
         // Stored before columns are added, so reading Schema during the rest of FillSchema
         // returns this instance instead of filling again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantArticleObject);
         schemaTemp.TableType = typeof(PlantArticleObjectTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantArticleObject";
         
         // The count before this record's columns are added is the base index; if it were 6,
         // DrawingNo would be index 6 and ObjectRevision index 15.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         column = schemaTemp.Add("DrawingNo", ElredorAttributeType.Text, "PlantArticleObject.DrawingNo", 1);
         column = schemaTemp.Add("DrawingPos", ElredorAttributeType.Text, "PlantArticleObject.DrawingPos", 2);
         column = schemaTemp.Add("Note", ElredorAttributeType.Text, "PlantArticleObject.Note", 3);
         column = schemaTemp.Add("MchPart", ElredorAttributeType.Text, "PlantArticleObject.MchPart", 4);
         // From here five columns are Number, then ObjectRevision returns to Text; each accessor's
         // cast must match the type given here.
         column = schemaTemp.Add("ArtstdSq", ElredorAttributeType.Number, "PlantArticleObject.ArtstdSq", 5);
         column = schemaTemp.Add("PltSq", ElredorAttributeType.Number, "PlantArticleObject.PltSq", 6);
         column = schemaTemp.Add("ArticleSq", ElredorAttributeType.Number, "PlantArticleObject.ArticleSq", 7);
         column = schemaTemp.Add("ArticleVersion", ElredorAttributeType.Number, "PlantArticleObject.ArticleVersion", 8);
         column = schemaTemp.Add("ObjectSq", ElredorAttributeType.Number, "PlantArticleObject.ObjectSq", 9);
         column = schemaTemp.Add("ObjectRevision", ElredorAttributeType.Text, "PlantArticleObject.ObjectRevision", 10);
      }
               
      public ElredorTextAttribute DrawingNo
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorTextAttribute DrawingPos
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorTextAttribute Note
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 2]; } 
      }
               
      public ElredorTextAttribute MchPart
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 3]; } 
      }
               
      /// <summary>
      /// Position 4 is the first Number column, so this accessor and the next four cast to
      /// ElredorNumberAttribute rather than the text attribute class.
      /// </summary>
      public ElredorNumberAttribute ArtstdSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 4]; } 
      }
               
      public ElredorNumberAttribute PltSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 5]; } 
      }
               
      public ElredorNumberAttribute ArticleSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 6]; } 
      }
               
      public ElredorNumberAttribute ArticleVersion
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 7]; } 
      }
               
      public ElredorNumberAttribute ObjectSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 8]; } 
      }
               
      public ElredorTextAttribute ObjectRevision
      {
         // Position 9 is the last column added; ObjectRevision is text even though it follows the
         // numeric columns.
         get { return (ElredorTextAttribute)this[attributeOffset + 9]; } 
      }
            
      /// <summary>
      /// Typed wrapper for an attribute holding one PlantArticleObject; the schema names this type
      /// as its AggregateAttributeType.
      /// </summary>
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantArticleObject Aggregate
         {
            get { return (PlantArticleObject) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      /// <summary>
      /// Read-only wrapper for an attribute holding a PlantArticleObjectTable; the schema names
      /// this type as its ArrayAttributeType.
      /// </summary>
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantArticleObjectTable Table
         { 
            get { return (PlantArticleObjectTable) GetValue(); }
         }
      }
   }
     
   public class PlantArticleObjectTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Passing Schema fills it before the first table is built if no view has been created yet.
      /// </summary>
      public PlantArticleObjectTable() : base(PlantArticleObject.Schema)
      {
      }

      public void Add(PlantArticleObject row)
      {
         this.Rows.Add(row);
      }

      public PlantArticleObject this[int index]
      {
         get
         {
            return (PlantArticleObject) this.Rows[index];
         }
      }
   }
   
   public class PlantArticleObjectDataSet : ElredorTypedDataSetBase
   {
      /// <summary>
      /// Created in the constructor and added to Tables; the property always returns this one
      /// table.
      /// </summary>
      PlantArticleObjectTable table;
      
      public PlantArticleObjectDataSet()
      {
         table = new PlantArticleObjectTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantArticleObjectTable PlantArticleObjectTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
