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
   /// This class represents a set of Xlr Template PARAM_VALUE elements along with its values, arrays and aggregates.
   /// <br/>Represents objects of the <c>ElredorView</c> type.
   /// </summary>
   internal partial class XlrTemplateParamInput : ElredorView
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
            // The schema is built once, on first access, and then reused by every row, table and
            // dataset of this type.
            if (schema == null)
               FillSchema();

            return schema;
         }
         // END %
      }

      /// Private field that stores the offset for attributes.
      private static int attributeOffset;
      
      /// <summary>
      /// Builds the column metadata for this view: the inherited ElredorView columns first, then the
      /// ParamValue array column.
      /// </summary>
      private static void FillSchema()
      {
         // Create a new schema.
         //     TermPath: The term path up until attributes, e.g. for Person.Name[45] the term path is Person.Name
         // ExistenceCheck: Existance is checked by: <ObjectId, Table/Null/External> leave null if Entity type is LU or Abstract
         ElredorDataColumnCollection newSchema = new ElredorDataColumnCollection(/*Module*/"ManageExcelReport", /*Object*/"XlrTemplateParamInput", /*ExistenceCheck*/"null", ElredorView.Schema);
         // The field is assigned before the columns are added, so a Schema read made while this
         // method runs sees a non-null value and does not start a second FillSchema.
         schema = newSchema;
   
         // Set type information
         schema.ObjectType         = typeof(XlrTemplateParamInput);
         // The table, aggregate and array types registered here are the types cast to by the typed
         // accessors further down, so each must stay the matching class from this file.
         schema.TableType          = typeof(XlrTemplateParamInputTable);
         schema.AggregateAttributeType = typeof(AggregateAttribute);
         schema.ArrayAttributeType = typeof(ArrayAttribute);
         schema.FormatString       = "";

            
         
         // This term path is the prefix of the column term path added below; the two must change
         // together.
         schema.TermPath           = "ManageExcelReport.XlrTemplateParamInput";
         // BEGIN %NH-SCHEMA
         
         // Get the current number of ElementMeta objects.
         // This way the code is not dependant on the base class having a fixed number of attributes.
         // Involved classes would need refactoring if base class changes e.g. sets of attributes were introduced.
         attributeOffset = schema.Count;

         
         // Add the column definitions.
         // Adding a new column in the first position will change the index of those currently in place.
         // For that reason it is highly recommended to always set the index explicitly for each column.
         schema.Add(/*Name*/"ParamValue", ElredorAttributeType.Array, /*TermPath*/"ManageExcelReport.XlrTemplateParamInput.ParamValue"/*,  DefaultValue*/).ContainedRecordMeta= XlrTemplateParamValue.Schema;
      }

      /// <summary>
      /// Returns the attribute value of ParamValue.
      /// </summary>
      /// <returns>Value of the ParamValue attribute.</returns>
      public XlrTemplateParamValue.ArrayAttribute ParamValue
      {
         get
         {
            // The index is attributeOffset plus the position of the column among those added in
            // FillSchema. ParamValue is the only one added, so it sits at offset + 0. For example,
            // with 3 inherited columns it is column 3.
            return (XlrTemplateParamValue.ArrayAttribute)this[attributeOffset + 0];
         }
      }
      
      /// <summary>
      /// Passing Schema here runs FillSchema before any accessor can run, so attributeOffset is
      /// always set by the time ParamValue reads it.
      /// </summary>
      public XlrTemplateParamInput() : base(Schema)
      {
      }


      //
      // Aggregated attribute
      //
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         /// <summary>
         /// The framework creates this wrapper from the type stored in
         /// schema.AggregateAttributeType, for a column that holds a single XlrTemplateParamInput.
         /// </summary>
         public AggregateAttribute(ElredorDataColumn column)
         : base(column)
         {
         }

         public new XlrTemplateParamInput Aggregate
         {
            get
            {
               // The cast throws InvalidCastException if the stored value is some other row type.
               return (XlrTemplateParamInput)GetValue();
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
         /// <summary>
         /// The framework creates this wrapper from the type stored in schema.ArrayAttributeType,
         /// for a column that holds many XlrTemplateParamInput rows.
         /// </summary>
         public ArrayAttribute(ElredorDataColumn column)
         : base(column)
         {
         }

         public new XlrTemplateParamInputTable Table
         {
            get
            {
               return (XlrTemplateParamInputTable)GetValue();
            }
         }
      }
   }

   //
   // A typed row collection.
   //
   internal class XlrTemplateParamInputTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Every table shares the one static schema, so all tables of this type have identical
      /// columns.
      /// </summary>
      public XlrTemplateParamInputTable() : base(XlrTemplateParamInput.Schema)
      {
      }

      // Adds a row to the table.
      public void Add(XlrTemplateParamInput row)
      {
         // Only XlrTemplateParamInput rows are accepted here, which keeps the cast in the indexer
         // below valid for rows added through this method.
         Rows.Add(row);
      }
      
      // Returns row at specified index.
      public new XlrTemplateParamInput this[int index]
      {
         get
         {
            // An index outside the row range throws, as DataRowCollection does.
            return (XlrTemplateParamInput)Rows[index];
         }
      }
   }

   //
   // Typed DataSet containing a typed table
   //
   internal class XlrTemplateParamInputDataSet : ElredorTypedDataSetBase
   {
      private XlrTemplateParamInputTable table;
      
      public XlrTemplateParamInputDataSet() 
      {
         table = new XlrTemplateParamInputTable();
         // The typed table is created and registered once, so the property below always returns
         // the table held by this dataset.
         Tables.Add(table);
      }
      
      // Gets the typed table contained in this typed dataset.
      [Browsable(false)]
      public XlrTemplateParamInputTable XlrTemplateParamInputTable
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
   internal class XlrTemplateParamInputCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public new XlrTemplateParamInput Current
      {
         get
         {
            // Current reads through the bound CurrencyManager. The cast fails if the bound list
            // holds rows of another type.
            return (XlrTemplateParamInput)base.CurrencyManager.Current;
         }

         set
         {
            // The row is found by IndexOf. A row that is not in the bound list gives -1, so the
            // position does not move to that row.
            base.CurrencyManager.Position = base.CurrencyManager.List.IndexOf(value);
         }
      } 

      public new XlrTemplateParamInput this[int index]
      {
         get
         {
            return (XlrTemplateParamInput)base.CurrencyManager.List[index];
         }
      }

      private void Add(XlrTemplateParamInput xlrTemplateParamInput)
      {
         base.CurrencyManager.List.Add(xlrTemplateParamInput);
      }
   }
}
