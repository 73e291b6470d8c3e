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
   /// This class represents a set of Xlr Template PARAM_VALUE elements along with its values,
   /// <br/>Represents objects of the <c>ElredorView</c> type.
   /// </summary>
   internal partial class XlrTemplateParamValue : ElredorView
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
            // The schema is built once, on first access. The ParamValue column of
            // XlrTemplateParamInput reads this property, so this schema is filled at that point
            // too.
            if (schema == null)
               FillSchema();

            return schema;
         }
         // END %
      }

      /// Private field that stores the offset for attributes.
      private static int attributeOffset;
      
      /// <summary>
      /// Builds the column metadata: the inherited ElredorView columns, then ParameterName and
      /// ParameterValue, in that order.
      /// </summary>
      private static void FillSchema()
      {
         // Create a new schema.
         //     TermPath: The term path up until attributes, e.g. for Person.Name[45] the term path is Person.Name
         // ExistenceCheck: Existance is checked by: <ObjectId, Table/Null/External> leave null if Entity type is LU or Abstract
         ElredorDataColumnCollection newSchema = new ElredorDataColumnCollection(/*Module*/"ManageExcelReport", /*Object*/"XlrTemplateParamValue", /*ExistenceCheck*/"null", ElredorView.Schema);
         // The field is assigned before the columns are added, so a Schema read made while this
         // method runs does not start a second build.
         schema = newSchema;
   
         // Set type information
         schema.ObjectType         = typeof(XlrTemplateParamValue);
         // These registered types are the ones the typed accessors and cursor cast to, so each
         // must stay the matching class in this file.
         schema.TableType          = typeof(XlrTemplateParamValueTable);
         schema.AggregateAttributeType = typeof(AggregateAttribute);
         schema.ArrayAttributeType = typeof(ArrayAttribute);
         schema.FormatString       = "";

            
         
         // The column term paths below start with this path; keep the two in step.
         schema.TermPath           = "ManageExcelReport.XlrTemplateParamValue";
         // BEGIN %NH-SCHEMA
         
         // Get the current number of ElementMeta objects.
         // This way the code is not dependant on the base class having a fixed number of attributes.
         // Involved classes would need refactoring if base class changes e.g. sets of attributes were introduced.
         attributeOffset = schema.Count;

         
         // Add the column definitions.
         // Adding a new column in the first position will change the index of those currently in place.
         // For that reason it is highly recommended to always set the index explicitly for each column.
         schema.Add(/*Name*/"ParameterName", ElredorAttributeType.Text, /*TermPath*/"ManageExcelReport.XlrTemplateParamValue.ParameterName", /*Position*/ 1/*,  DefaultValue*/).Flags = ElredorColumnProperties.NotQueryable;
         // Both columns are flagged Updateable, so a name/value pair can be edited in place. The
         // order of the two Add calls fixes the offsets read by the accessors: ParameterName is
         // offset + 0 and ParameterValue is offset + 1.
         schema.Add(/*Name*/"ParameterValue", ElredorAttributeType.Text, /*TermPath*/"ManageExcelReport.XlrTemplateParamValue.ParameterValue", /*Position*/ 2/*,  DefaultValue*/).Flags = ElredorColumnProperties.NotQueryable;
      }

      /// <summary>
      /// Returns the attribute value of ParameterName.
      /// </summary>
      /// <returns>Value of the ParameterName attribute.</returns>
      public ElredorTextAttribute ParameterName
      {
         get
         {
            // With 3 inherited columns, attributeOffset is 3, so ParameterName is column 3.
            // Reordering the Add calls in FillSchema would make this accessor return the wrong
            // column.
            return (ElredorTextAttribute)this[attributeOffset + 0];
         }
      }
      
      /// <summary>
      /// Returns the attribute value of ParameterValue.
      /// </summary>
      /// <returns>Value of the ParameterValue attribute.</returns>
      public ElredorTextAttribute ParameterValue
      {
         get
         {
            // This is offset + 1 because ParameterValue is the second column added. With 3
            // inherited columns it is column 4.
            return (ElredorTextAttribute)this[attributeOffset + 1];
         }
      }
      
      /// <summary>
      /// Passing Schema here forces FillSchema to run first, so attributeOffset is set before
      /// either accessor is used.
      /// </summary>
      public XlrTemplateParamValue() : base(Schema)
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

         public new XlrTemplateParamValue Aggregate
         {
            get
            {
               // The cast throws InvalidCastException if the aggregate holds a row of another
               // type.
               return (XlrTemplateParamValue)GetValue();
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

         public new XlrTemplateParamValueTable Table
         {
            get
            {
               // This is the table type registered as TableType in FillSchema; the cast depends on
               // that registration.
               return (XlrTemplateParamValueTable)GetValue();
            }
         }
      }
   }

   //
   // A typed row collection.
   //
   internal class XlrTemplateParamValueTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// All tables of this type share the one static schema.
      /// </summary>
      public XlrTemplateParamValueTable() : base(XlrTemplateParamValue.Schema)
      {
      }

      // Adds a row to the table.
      public void Add(XlrTemplateParamValue row)
      {
         // Only XlrTemplateParamValue rows are accepted, which keeps the cast in the indexer valid
         // for rows added this way.
         Rows.Add(row);
      }
      
      // Returns row at specified index.
      public new XlrTemplateParamValue this[int index]
      {
         get
         {
            return (XlrTemplateParamValue)Rows[index];
         }
      }
   }

   //
   // Typed DataSet containing a typed table
   //
   internal class XlrTemplateParamValueDataSet : ElredorTypedDataSetBase
   {
      private XlrTemplateParamValueTable table;
      
      public XlrTemplateParamValueDataSet() 
      {
         table = new XlrTemplateParamValueTable();
         // The table is added to the dataset once, in the constructor. The property returns that
         // same instance for the life of the dataset.
         Tables.Add(table);
      }
      
      // Gets the typed table contained in this typed dataset.
      [Browsable(false)]
      public XlrTemplateParamValueTable XlrTemplateParamValueTable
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
   internal class XlrTemplateParamValueCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public new XlrTemplateParamValue Current
      {
         get
         {
            return (XlrTemplateParamValue)base.CurrencyManager.Current;
         }

         set
         {
            // The position comes from IndexOf. For a row that is not in the list, IndexOf gives
            // -1, so the cursor does not move to that row.
            base.CurrencyManager.Position = base.CurrencyManager.List.IndexOf(value);
         }
      } 

      public new XlrTemplateParamValue this[int index]
      {
         get
         {
            return (XlrTemplateParamValue)base.CurrencyManager.List[index];
         }
      }

      private void Add(XlrTemplateParamValue xlrTemplateParamValue)
      {
         base.CurrencyManager.List.Add(xlrTemplateParamValue);
      }
   }
}
