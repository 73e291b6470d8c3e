using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing.Design;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// This class represents XlrTemplateRequest i-e Report defination
   /// <br/>Represents objects of the <c>ElredorView</c> type.
   /// </summary>
   internal partial class XlrTemplateRequest : ElredorView
   {
      //
      // Schema information
      //
      private static ElredorDataColumnCollection schema;
      
      /// Gets the schema collection containing column definitions.
      public new static ElredorDataColumnCollection Schema
      {
         // BEGIN %NH-SCHEMA-GETTER
         get
         {
            // The schema is built once, on first access, and is shared by all request rows.
            if (schema == null)
               FillSchema();

            return schema;
         }
         // END %
      }

      /// Private field that stores the offset for attributes.
      private static int attributeOffset;
      
      /// <summary>
      /// Builds the metadata for a request: the ElredorView columns plus a single TemplateId column.
      /// </summary>
      private static void FillSchema()
      {
         // Create a new schema.
         //     TermPath: The term path up until attributes, e.g. for Person.Name[45] the term path is Person.Name
         // ExistenceCheck: Existance is checked by: <ObjectId, Table/Null/External> leave null if Entity type is LU or Abstract
         ElredorDataColumnCollection newSchema = new ElredorDataColumnCollection(/*Module*/"ManageExcelReport", /*Object*/"XlrTemplateRequest", /*ExistenceCheck*/"null", ElredorView.Schema);
         // The field is assigned before the column is added, so a Schema read during the build
         // does not start a second FillSchema.
         schema = newSchema;
   
         // Set type information
         schema.ObjectType         = typeof(XlrTemplateRequest);
         // The table, aggregate and array types registered here must match the casts made by the
         // accessors and cursor in this file.
         schema.TableType          = typeof(XlrTemplateRequestTable);
         schema.AggregateAttributeType = typeof(AggregateAttribute);
         schema.ArrayAttributeType = typeof(ArrayAttribute);
         schema.FormatString       = "";

            
         
         // The TemplateId term path below starts with this path; keep the two in step.
         schema.TermPath           = "ManageExcelReport.XlrTemplateRequest";
         // BEGIN %NH-SCHEMA
         
         // Get the current number of ElementMeta objects.
         // This way the code is not dependant on the base class having a fixed number of attributes.
         // Involved classes would need refactoring if base class changes e.g. sets of attributes were introduced.
         attributeOffset = schema.Count;

         
         // Add the column definitions.
         // Adding a new column in the first position will change the index of those currently in place.
         // For that reason it is highly recommended to always set the index explicitly for each column.
         schema.Add(/*Name*/"TemplateId", ElredorAttributeType.Text, /*TermPath*/"ManageExcelReport.XlrTemplateRequest.TemplateId", /*Position*/ 1/*,  DefaultValue*/).Flags = ElredorColumnProperties.NotQueryable;
      }

      /// <summary>
      /// Returns the attribute value of TemplateId.
      /// </summary>
      /// <returns>Value of the TemplateId attribute.</returns>
      public ElredorTextAttribute TemplateId
      {
         get
         {
            // TemplateId is the only added column, so it is at offset + 0. With 3 inherited
            // columns it is column 3. It is flagged Updateable in FillSchema.
            return (ElredorTextAttribute)this[attributeOffset + 0];
         }
      }
      
      /// <summary>
      /// Passing Schema here runs FillSchema before TemplateId can be read, so attributeOffset is
      /// already set.
      /// </summary>
      public XlrTemplateRequest() : base(Schema)
      {
      }


      //
      // Aggregated attribute
      //
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column)
         : base(column)
         {
         }

         public new XlrTemplateRequest Aggregate
         {
            get
            {
               // The cast throws InvalidCastException if the aggregate holds a row of another
               // type.
               return (XlrTemplateRequest)GetValue();
            }
            set
            {
               SetValue(value);
            }
         }
      }

      //
      // Array attribute
      //
      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column)
         : base(column)
         {
         }

         public new XlrTemplateRequestTable Table
         {
            get
            {
               // This relies on XlrTemplateRequestTable being the TableType registered in
               // FillSchema.
               return (XlrTemplateRequestTable)GetValue();
            }
         }
      }
   }

   //
   // A typed row collection.
   //
   internal class XlrTemplateRequestTable : ElredorTypedDataTableBase
   {
      public XlrTemplateRequestTable() : base(XlrTemplateRequest.Schema)
      {
      }

      // Adds a row to the table.
      public void Add(XlrTemplateRequest row)
      {
         // Only XlrTemplateRequest rows are accepted, which keeps the indexer cast valid for rows
         // added this way.
         Rows.Add(row);
      }
      
      // Returns row at specified index.
      public new XlrTemplateRequest this[int index]
      {
         get
         {
            return (XlrTemplateRequest)Rows[index];
         }
      }
   }

   //
   // Typed DataSet containing a typed table
   //
   internal class XlrTemplateRequestDataSet : ElredorTypedDataSetBase
   {
      private XlrTemplateRequestTable table;
      
      public XlrTemplateRequestDataSet() 
      {
         table = new XlrTemplateRequestTable();
         // The table is added once, in the constructor, and the property returns that same
         // instance.
         Tables.Add(table);
      }
      
      // Gets the typed table contained in this typed dataset.
      [Browsable(false)]
      public XlrTemplateRequestTable XlrTemplateRequestTable
      {
         get 
         {
            return table;
         }
      }
   }

   //
   // Typed DataTable Cursor class
   //
   internal class XlrTemplateRequestCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public new XlrTemplateRequest Current
      {
         get
         {
            return (XlrTemplateRequest)base.CurrencyManager.Current;
         }

         set
         {
            // A request that is not in the bound list gives IndexOf -1, so the cursor does not
            // move to it.
            base.CurrencyManager.Position = base.CurrencyManager.List.IndexOf(value);
         }
      } 

      public new XlrTemplateRequest this[int index]
      {
         get
         {
            return (XlrTemplateRequest)base.CurrencyManager.List[index];
         }
      }

      private void Add(XlrTemplateRequest xlrTemplateRequest)
      {
         base.CurrencyManager.List.Add(xlrTemplateRequest);
      }
   }
}
