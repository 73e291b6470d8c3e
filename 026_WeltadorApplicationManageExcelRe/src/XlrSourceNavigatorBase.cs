/*
 * Defines XlrSourceNavigator, an entry built on ElredorLUEntityView.Schema with an integer Id as
 * its primary key, creation fields, a name, an IsFolder flag, a FactId, an integer ParentId and
 * ProgText, along with its typed table, data set and cursor. The schema is built on the first read
 * of Schema and shared from then on. Each accessor reads a fixed offset from attributeOffset, so
 * they depend on the add order in FillSchema. The first three columns have term paths under
 * AbstractXlrSourceNavigator and the rest under XlrSourceNavigator, but all of them sit in one
 * flat list.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{  
   internal class XlrSourceNavigator : ElredorLUEntityView
   {      
      private static ElredorDataColumnCollection schema = null;
     
      /// <summary>
      /// Number of inherited columns, set in FillSchema; because the constructor reads Schema, it
      /// is filled before an accessor on any instance runs.
      /// </summary>
      private static int attributeOffset;

      public XlrSourceNavigator() : base( Schema ){}     

      public static ElredorDataColumnCollection Schema
      {
         get
         {
            // Builds the schema on the first read only; later reads return the stored collection.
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

         ElredorDataColumnCollection schemaCollection = new ElredorDataColumnCollection( "XlrSourceNavigator", "XlrSourceNavigator", "XlrSourceNavigator", ElredorLUEntityView.Schema);
         // Storing the collection before filling it lets a read of Schema during the build return
         // it without starting the build again.
         schema = schemaCollection;

         schemaCollection.ObjectType = typeof( XlrSourceNavigator );
         schemaCollection.TableType = typeof( XlrSourceNavigatorTable );
         schemaCollection.AggregateAttributeType = typeof( XlrSourceNavigator.AggregateAttribute );
         schemaCollection.ArrayAttributeType = typeof( XlrSourceNavigator.ArrayAttribute );
         schemaCollection.FormatString = "";
         schemaCollection.TermPath = "XlrSourceNavigator.XlrSourceNavigator";

         // Own columns start at this index. For example, with N inherited columns, Id is at N and
         // ProgText at N + 7.
         attributeOffset = schemaCollection.Count;

         column = schemaCollection.Add("Id" , ElredorAttributeType.Integer, "XlrSourceNavigator.AbstractXlrSourceNavigator.Id", 1);         
         // Id alone forms the primary key; none of the other seven columns is added to it.
         schemaCollection.PrimaryKey.Add( column );

         column = schemaCollection.Add("CreatedBy" , ElredorAttributeType.Text, "XlrSourceNavigator.AbstractXlrSourceNavigator.CreatedBy", 2);

         // CreatedDate is the only TimeStamp column, and its accessor must use the matching
         // attribute type.
         column = schemaCollection.Add("CreatedDate" , ElredorAttributeType.TimeStamp, "XlrSourceNavigator.AbstractXlrSourceNavigator.CreatedDate", 3);

         column = schemaCollection.Add("Name" , ElredorAttributeType.Text, "XlrSourceNavigator.XlrSourceNavigator.Name", 4);

         // IsFolder is the only Boolean column, read through ElredorBoolAttribute at offset 4.
         column = schemaCollection.Add("IsFolder" , ElredorAttributeType.Boolean, "XlrSourceNavigator.XlrSourceNavigator.IsFolder", 5);

         column = schemaCollection.Add("FactId" , ElredorAttributeType.Text, "XlrSourceNavigator.XlrSourceNavigator.FactId", 6);

         // ParentId, like Id, is an Integer column, and both are read as ElredorIntegerAttribute.
         column = schemaCollection.Add("ParentId" , ElredorAttributeType.Integer, "XlrSourceNavigator.XlrSourceNavigator.ParentId", 7);

         // ProgText is added last with number 8; a new column added after it would take offset 8
         // and leave the existing accessors unchanged.
         column = schemaCollection.Add("ProgText" , ElredorAttributeType.Text, "XlrSourceNavigator.XlrSourceNavigator.ProgText", 8);
      }

      /// <summary>
      /// Holds a single XlrSourceNavigator as an attribute value, casting the base GetValue result
      /// and storing through SetValue.
      /// </summary>
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column) {}
   
         public XlrSourceNavigator Aggregate
         {
            get{ return (XlrSourceNavigator)GetValue(); }
            set{ SetValue(value); }
         }      
      }

      /// <summary>
      /// Gives an array attribute's value as an XlrSourceNavigatorTable; there is no setter here.
      /// </summary>
      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base(column) {}
   
         public XlrSourceNavigatorTable Table
         {
            get{ return (XlrSourceNavigatorTable)GetValue(); }
         }      
      }     

      public ElredorIntegerAttribute Id
      {
         get{ return (ElredorIntegerAttribute)this[attributeOffset]; }
      }

      public ElredorTextAttribute CreatedBy
      {
         get{ return (ElredorTextAttribute)this[attributeOffset + 1]; }
      }

      public ElredorTimeStampAttribute CreatedDate
      {
         // CreatedDate is cast to ElredorTimeStampAttribute to match its TimeStamp column type;
         // changing one without the other breaks the cast.
         get{ return (ElredorTimeStampAttribute)this[attributeOffset + 2]; }
      }

      public ElredorTextAttribute Name
      {
         get{ return (ElredorTextAttribute)this[attributeOffset + 3]; }
      }

      public ElredorBoolAttribute IsFolder
      {
         get{ return (ElredorBoolAttribute)this[attributeOffset + 4]; }
      }

      public ElredorTextAttribute FactId
      {
         get{ return (ElredorTextAttribute)this[attributeOffset + 5]; }
      }

      public ElredorIntegerAttribute ParentId
      {
         get{ return (ElredorIntegerAttribute)this[attributeOffset + 6]; }
      }

      public ElredorTextAttribute ProgText
      {
         // ProgText is at the last own offset, 7, which matches its place as the eighth column
         // added.
         get{ return (ElredorTextAttribute)this[attributeOffset + 7]; }
      }
   }               
   
   internal class XlrSourceNavigatorTable : ElredorTypedDataTableBase 
   {      
      public XlrSourceNavigatorTable() : base( XlrSourceNavigator.Schema) {}

      public void Add( XlrSourceNavigator row )
      {
         Rows.Add( row );
      }           

      /// <summary>
      /// Casts the stored row back to XlrSourceNavigator; rows added through Add above always pass
      /// this cast.
      /// </summary>
      public XlrSourceNavigator this[int index]
      {
         get{ return (XlrSourceNavigator)Rows[index]; } 
      }
   }   

   internal class XlrSourceNavigatorDataSet : ElredorTypedDataSetBase 
   {      
      private XlrSourceNavigatorTable table;

      public XlrSourceNavigatorDataSet() 
      {  
         table = new XlrSourceNavigatorTable();          
         // The data set holds exactly this one table, and its typed property returns the same
         // instance.
         Tables.Add( table );                                 
      }

      [Browsable(false)]
      public XlrSourceNavigatorTable XlrSourceNavigatorTable
      {
         get{ return table; }
      }   
   }

   internal class XlrSourceNavigatorCursor : ElredorDataTableCursorBase
   {
      private void Add( XlrSourceNavigator xlrSourceNavigator )
      {
         CurrencyManager.List.Add( xlrSourceNavigator );
      }

      [Browsable(false)]      
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public XlrSourceNavigator Current
      {
           get{ return (XlrSourceNavigator)CurrencyManager.Current; }
           // IndexOf locates the record in the cursor's list, and that index becomes the current
           // position.
           set{ CurrencyManager.Position = CurrencyManager.List.IndexOf( value ); }
      }

      public XlrSourceNavigator this[int index]
      {
         get{ return (XlrSourceNavigator)CurrencyManager.List[index]; } 
      }   
   }   
}
