/*
 * Describes XlrReportStructure, a record on ElredorLUEntityView.Schema with an integer PathId as
 * its primary key and the text columns FolderName, FolderPath and ParentFolder, plus a typed
 * table, data set and cursor. The schema is built on the first read of Schema and then reused; the
 * table and every instance read it on construction. Each accessor casts the attribute at
 * attributeOffset plus a fixed step, so the steps must match the add order in FillSchema. Unlike
 * the LOV records, no column here is flagged NotQueryable.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{  
   /// <summary>
   /// A folder record keyed by PathId, built on ElredorLUEntityView.Schema, unlike the LOV types, which
   /// build on ElredorView.
   /// </summary>
   internal class XlrReportStructure : ElredorLUEntityView
   {      
      private static ElredorDataColumnCollection schema = null;
     
      /// <summary>
      /// Count of the columns inherited from ElredorLUEntityView.Schema, set once in FillSchema and
      /// used as the base index by every accessor.
      /// </summary>
      private static int attributeOffset;

      public XlrReportStructure() : base( Schema ){}     

      public static ElredorDataColumnCollection Schema
      {
         get
         {
            // Null only before the first read; FillSchema then assigns the field, so the build
            // runs once per process.
            if ( schema == null )
            {
               FillSchema();
            }

            return schema;
         }
      }

      private static void FillSchema()
      {
         ElredorDataColumn column;

         // This schema is registered under XlrTemplate, with the record name also given as the
         // third argument, and the TermPath below follows the same names.
         ElredorDataColumnCollection schemaCollection = new ElredorDataColumnCollection( "XlrTemplate", "XlrReportStructure", "XlrReportStructure", ElredorLUEntityView.Schema);
         schema = schemaCollection;

         schemaCollection.ObjectType = typeof( XlrReportStructure );
         schemaCollection.TableType = typeof( XlrReportStructureTable );
         schemaCollection.AggregateAttributeType = typeof( XlrReportStructure.AggregateAttribute );
         schemaCollection.ArrayAttributeType = typeof( XlrReportStructure.ArrayAttribute );
         schemaCollection.FormatString = "";
         schemaCollection.TermPath = "XlrTemplate.XlrReportStructure";

         // Example: if the base schema has N columns, PathId lands at N, FolderName at N + 1,
         // FolderPath at N + 2 and ParentFolder at N + 3.
         attributeOffset = schemaCollection.Count;

         column = schemaCollection.Add("PathId" , ElredorAttributeType.Integer, "XlrTemplate.XlrReportStructure.PathId", 1);         
         // PathId is the only column added to the primary key, so a record is identified by this
         // integer alone.
         schemaCollection.PrimaryKey.Add( column );

         // FolderName, FolderPath and ParentFolder are added without flags, so they keep the
         // column's default properties.
         column = schemaCollection.Add("FolderName" , ElredorAttributeType.Text, "XlrTemplate.XlrReportStructure.FolderName", 2);

         column = schemaCollection.Add("FolderPath" , ElredorAttributeType.Text, "XlrTemplate.XlrReportStructure.FolderPath", 3);

         column = schemaCollection.Add("ParentFolder" , ElredorAttributeType.Text, "XlrTemplate.XlrReportStructure.ParentFolder", 4);
      }

      /// <summary>
      /// Wraps an attribute that holds one XlrReportStructure, casting on read and passing the
      /// value to SetValue on write.
      /// </summary>
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column) {}
   
         public XlrReportStructure Aggregate
         {
            get{ return (XlrReportStructure)GetValue(); }
            set{ SetValue(value); }
         }      
      }

      /// <summary>
      /// Wraps an array attribute whose value is an XlrReportStructureTable; it exposes no setter.
      /// </summary>
      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base(column) {}
   
         public XlrReportStructureTable Table
         {
            get{ return (XlrReportStructureTable)GetValue(); }
         }      
      }     

      public ElredorIntegerAttribute PathId
      {
         // Read as ElredorIntegerAttribute because PathId is declared with the Integer type; the
         // two must stay in step.
         get{ return (ElredorIntegerAttribute)this[attributeOffset]; }
      }

      public ElredorTextAttribute FolderName
      {
         get{ return (ElredorTextAttribute)this[attributeOffset + 1]; }
      }

      public ElredorTextAttribute FolderPath
      {
         get{ return (ElredorTextAttribute)this[attributeOffset + 2]; }
      }

      public ElredorTextAttribute ParentFolder
      {
         get{ return (ElredorTextAttribute)this[attributeOffset + 3]; }
      }
   }               
   
   internal class XlrReportStructureTable : ElredorTypedDataTableBase 
   {      
      public XlrReportStructureTable() : base( XlrReportStructure.Schema) {}

      public void Add( XlrReportStructure row )
      {
         Rows.Add( row );
      }           

      public XlrReportStructure this[int index]
      {
         get{ return (XlrReportStructure)Rows[index]; } 
      }
   }   

   internal class XlrReportStructureDataSet : ElredorTypedDataSetBase 
   {      
      private XlrReportStructureTable table;

      public XlrReportStructureDataSet() 
      {  
         table = new XlrReportStructureTable();          
         // The single table created here is added to Tables and returned by the
         // XlrReportStructureTable property.
         Tables.Add( table );                                 
      }

      [Browsable(false)]
      public XlrReportStructureTable XlrReportStructureTable
      {
         get{ return table; }
      }   
   }

   internal class XlrReportStructureCursor : ElredorDataTableCursorBase
   {
      private void Add( XlrReportStructure xlrReportStructure )
      {
         CurrencyManager.List.Add( xlrReportStructure );
      }

      [Browsable(false)]      
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public XlrReportStructure Current
      {
           get{ return (XlrReportStructure)CurrencyManager.Current; }
           // Looks the record up with IndexOf and makes that index the CurrencyManager position.
           set{ CurrencyManager.Position = CurrencyManager.List.IndexOf( value ); }
      }

      public XlrReportStructure this[int index]
      {
         get{ return (XlrReportStructure)CurrencyManager.List[index]; } 
      }   
   }   
}
