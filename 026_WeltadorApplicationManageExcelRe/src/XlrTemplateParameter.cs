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
   /// Parameter per template.
   /// <br/>Represents objects of the <c>ElredorLUEntityView</c> type.
   /// </summary>
   internal partial class XlrTemplateParameter : ElredorLUEntityView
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
            // The schema is built once, on first access, and is shared by all parameter rows and
            // tables.
            if (schema == null)
               FillSchema();

            return schema;
         }
         // END %
      }
      /// Private field that stores the offset for attributes.
      private static int attributeOffset;
      
      /// <summary>
      /// Builds the metadata for a template parameter: the ElredorLUEntityView columns first, then
      /// fifteen columns in a fixed order. That order sets the offsets used by every accessor.
      /// </summary>
      private static void FillSchema()
      {
         // Create a new schema.
         //     TermPath: The term path up until attributes, e.g. for Person.Name[45] the term path is Person.Name
         // ExistenceCheck: Existance is checked by: <ObjectId, Table/Null/External> leave null if Entity type is LU or Abstract
         ElredorDataColumnCollection newSchema = new ElredorDataColumnCollection(/*Module*/"XlrTemplate", /*Object*/"XlrTemplateParameter", /*ExistenceCheck*/"XlrTemplateParameter", ElredorLUEntityView.Schema);
         // The field is assigned before the columns are added, so a Schema read during the build
         // sees the partly built schema instead of starting the build again.
         schema = newSchema;
   
         // Set type information
         schema.ObjectType         = typeof(XlrTemplateParameter);
         schema.TableType          = typeof(XlrTemplateParameterTable);
         schema.AggregateAttributeType = typeof(AggregateAttribute);
         schema.ArrayAttributeType = typeof(ArrayAttribute);
         schema.FormatString       = "";

            
         
         // This term path uses the XlrTemplate module given in the constructor above, not
         // ManageExcelReport.
         schema.TermPath           = "XlrTemplate.XlrTemplateParameter";
         // BEGIN %NH-SCHEMA
         
         // Get the current number of ElementMeta objects.
         // This way the code is not dependant on the base class having a fixed number of attributes.
         // Involved classes would need refactoring if base class changes e.g. sets of attributes were introduced.
         attributeOffset = schema.Count;

         
         // Add the column definitions.
         // Adding a new column in the first position will change the index of those currently in place.
         // For that reason it is highly recommended to always set the index explicitly for each column.
         ElredorDataColumn col;
         // The first three columns use the AbstractXlrTemplateParameter term path, while the rest
         // use XlrTemplateParameter.
         col = schema.Add(/*Name*/"TemplateId", ElredorAttributeType.Text, /*TermPath*/"XlrTemplate.AbstractXlrTemplateParameter.TemplateId", /*Position*/ 1/*,  DefaultValue*/);
         // TemplateId and ParameterNo together form the primary key. One template can have many
         // parameters, but each ParameterNo appears only once per TemplateId.
         schema.PrimaryKey.Add(col);
         col = schema.Add(/*Name*/"ParameterNo", ElredorAttributeType.Integer, /*TermPath*/"XlrTemplate.AbstractXlrTemplateParameter.ParameterNo", /*Position*/ 2/*,  DefaultValue*/);
         // The key order is TemplateId, then ParameterNo, because this is the order the columns
         // are added to PrimaryKey.
         schema.PrimaryKey.Add(col);
         col = schema.Add(/*Name*/"ParameterName", ElredorAttributeType.Text, /*TermPath*/"XlrTemplate.AbstractXlrTemplateParameter.ParameterName", /*Position*/ 3/*,  DefaultValue*/);
         col = schema.Add(/*Name*/"Description", ElredorAttributeType.Text, /*TermPath*/"XlrTemplate.XlrTemplateParameter.Description", /*Position*/ 4/*,  DefaultValue*/);
         col = schema.Add(/*Name*/"PromptText", ElredorAttributeType.Text, /*TermPath*/"XlrTemplate.XlrTemplateParameter.PromptText", /*Position*/ 5/*,  DefaultValue*/);
         col = schema.Add(/*Name*/"DefaultValue", ElredorAttributeType.Text, /*TermPath*/"XlrTemplate.XlrTemplateParameter.DefaultValue", /*Position*/ 6/*,  DefaultValue*/);
         col = schema.Add(/*Name*/"ParameterType", ElredorAttributeType.Enumeration, /*TermPath*/"XlrTemplate.XlrTemplateParameter.ParameterType", /*Position*/ 7/*,  DefaultValue*/);
         // The enumeration type is set on the column just added. Without it, the ParameterType
         // accessor's cast to XlrParameterTypeEnumerationAttribute would have no matching type to
         // rely on.
         col.EnumerationType = typeof(XlrParameterTypeEnumerationAttribute);
         col = schema.Add(/*Name*/"DimensionItemId", ElredorAttributeType.Text, /*TermPath*/"XlrTemplate.XlrTemplateParameter.DimensionItemId", /*Position*/ 8/*,  DefaultValue*/);
         col = schema.Add(/*Name*/"FactItemId", ElredorAttributeType.Text, /*TermPath*/"XlrTemplate.XlrTemplateParameter.FactItemId", /*Position*/ 9/*,  DefaultValue*/);
         // VisibleToEndUser, Editable and Mandatory are separate Bool columns, so each is set on
         // its own.
         col = schema.Add(/*Name*/"VisibleToEndUser", ElredorAttributeType.Boolean, /*TermPath*/"XlrTemplate.XlrTemplateParameter.VisibleToEndUser", /*Position*/ 10/*,  DefaultValue*/);
         col = schema.Add(/*Name*/"Editable", ElredorAttributeType.Boolean, /*TermPath*/"XlrTemplate.XlrTemplateParameter.Editable", /*Position*/ 11/*,  DefaultValue*/);
         col = schema.Add(/*Name*/"Mandatory", ElredorAttributeType.Boolean, /*TermPath*/"XlrTemplate.XlrTemplateParameter.Mandatory", /*Position*/ 12/*,  DefaultValue*/);
         col = schema.Add(/*Name*/"PublishedParameterName", ElredorAttributeType.Text, /*TermPath*/"XlrTemplate.XlrTemplateParameter.PublishedParameterName", /*Position*/ 13/*,  DefaultValue*/);
         col = schema.Add(/*Name*/"ReferTo", ElredorAttributeType.Text, /*TermPath*/"XlrTemplate.XlrTemplateParameter.ReferTo", /*Position*/ 14/*,  DefaultValue*/);
         // MultiValue is the fifteenth column added, so its accessor reads offset + 14. A new
         // column should go after it, or every later offset must be shifted.
         col = schema.Add(/*Name*/"MultiValue", ElredorAttributeType.Boolean, /*TermPath*/"XlrTemplate.XlrTemplateParameter.MultiValue", /*Position*/ 15/*,  DefaultValue*/);
      }

      /// <summary>
      /// Returns the attribute value of TemplateId.
      /// </summary>
      /// <returns>Value of the TemplateId attribute.</returns>
      public ElredorTextAttribute TemplateId
      {
         get
         {
            // Each accessor reads attributeOffset plus the column's place in the Add sequence.
            // With 8 inherited columns, TemplateId is column 8 and MultiValue is column 22.
            return (ElredorTextAttribute)this[attributeOffset + 0];
         }
      }
      
      /// <summary>
      /// Returns the attribute value of ParameterNo.
      /// </summary>
      /// <returns>Value of the ParameterNo attribute.</returns>
      public ElredorIntegerAttribute ParameterNo
      {
         get
         {
            // ParameterNo is an Integer column, so the value is exposed as ElredorIntegerAttribute,
            // not as text.
            return (ElredorIntegerAttribute)this[attributeOffset + 1];
         }
      }
      
      /// <summary>
      /// Returns the attribute value of ParameterName.
      /// </summary>
      /// <returns>Value of the ParameterName attribute.</returns>
      public ElredorTextAttribute ParameterName
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset + 2];
         }
      }
      
      /// <summary>
      /// Returns the attribute value of Description.
      /// </summary>
      /// <returns>Value of the Description attribute.</returns>
      public ElredorTextAttribute Description
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset + 3];
         }
      }
      
      /// <summary>
      /// Returns the attribute value of PromptText.
      /// </summary>
      /// <returns>Value of the PromptText attribute.</returns>
      public ElredorTextAttribute PromptText
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset + 4];
         }
      }
      
      /// <summary>
      /// Returns the attribute value of DefaultValue.
      /// </summary>
      /// <returns>Value of the DefaultValue attribute.</returns>
      public ElredorTextAttribute DefaultValue
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset + 5];
         }
      }
      
      /// <summary>
      /// Returns the attribute value of ParameterType.
      /// </summary>
      /// <returns>Value of the ParameterType attribute.</returns>
      public XlrParameterTypeEnumerationAttribute ParameterType
      {
         get
         {
            // This cast holds only because EnumerationType was set on this column in FillSchema.
            return (XlrParameterTypeEnumerationAttribute)this[attributeOffset + 6];
         }
      }
      
      /// <summary>
      /// Returns the attribute value of DimensionItemId.
      /// </summary>
      /// <returns>Value of the DimensionItemId attribute.</returns>
      public ElredorTextAttribute DimensionItemId
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset + 7];
         }
      }
      
      /// <summary>
      /// Returns the attribute value of FactItemId.
      /// </summary>
      /// <returns>Value of the FactItemId attribute.</returns>
      public ElredorTextAttribute FactItemId
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset + 8];
         }
      }
      
      /// <summary>
      /// Returns the attribute value of VisibleToEndUser.
      /// </summary>
      /// <returns>Value of the VisibleToEndUser attribute.</returns>
      public ElredorBoolAttribute VisibleToEndUser
      {
         get
         {
            // Index 9 follows from the Add order: VisibleToEndUser is the tenth column added.
            return (ElredorBoolAttribute)this[attributeOffset + 9];
         }
      }
      
      /// <summary>
      /// Returns the attribute value of Editable.
      /// </summary>
      /// <returns>Value of the Editable attribute.</returns>
      public ElredorBoolAttribute Editable
      {
         get
         {
            return (ElredorBoolAttribute)this[attributeOffset + 10];
         }
      }
      
      /// <summary>
      /// Returns the attribute value of Mandatory.
      /// </summary>
      /// <returns>Value of the Mandatory attribute.</returns>
      public ElredorBoolAttribute Mandatory
      {
         get
         {
            return (ElredorBoolAttribute)this[attributeOffset + 11];
         }
      }
      
      /// <summary>
      /// Returns the attribute value of PublishedParameterName.
      /// </summary>
      /// <returns>Value of the PublishedParameterName attribute.</returns>
      public ElredorTextAttribute PublishedParameterName
      {
         get
         {
            // PublishedParameterName is a separate column from ParameterName at offset + 2. The
            // two are held independently.
            return (ElredorTextAttribute)this[attributeOffset + 12];
         }
      }
      
      /// <summary>
      /// Returns the attribute value of ReferTo.
      /// </summary>
      /// <returns>Value of the ReferTo attribute.</returns>
      public ElredorTextAttribute ReferTo
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset + 13];
         }
      }
      
      /// <summary>
      /// Returns the attribute value of MultiValue.
      /// </summary>
      /// <returns>Value of the MultiValue attribute.</returns>
      public ElredorBoolAttribute MultiValue
      {
         get
         {
            return (ElredorBoolAttribute)this[attributeOffset + 14];
         }
      }
      
      /// <summary>
      /// Passing Schema here runs FillSchema before any of the fifteen accessors, so
      /// attributeOffset is always set when they read it.
      /// </summary>
      public XlrTemplateParameter() : base(Schema)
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

         public new XlrTemplateParameter Aggregate
         {
            get
            {
               // The cast throws InvalidCastException if the aggregate holds a row of another
               // type.
               return (XlrTemplateParameter)GetValue();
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

         public new XlrTemplateParameterTable Table
         {
            get
            {
               return (XlrTemplateParameterTable)GetValue();
            }
         }
      }
   }

   //
   // A typed row collection.
   //
   internal class XlrTemplateParameterTable : ElredorTypedDataTableBase
   {
      public XlrTemplateParameterTable() : base(XlrTemplateParameter.Schema)
      {
      }

      // Adds a row to the table.
      public void Add(XlrTemplateParameter row)
      {
         // Only XlrTemplateParameter rows are accepted, which keeps the indexer cast valid for
         // rows added this way.
         Rows.Add(row);
      }
      
      // Returns row at specified index.
      public new XlrTemplateParameter this[int index]
      {
         get
         {
            return (XlrTemplateParameter)Rows[index];
         }
      }
   }

   //
   // Typed DataSet containing a typed table
   //
   internal class XlrTemplateParameterDataSet : ElredorTypedDataSetBase
   {
      private XlrTemplateParameterTable table;
      
      public XlrTemplateParameterDataSet() 
      {
         table = new XlrTemplateParameterTable();
         // The table is registered once, in the constructor. The property below always returns
         // this instance.
         Tables.Add(table);
      }
      
      // Gets the typed table contained in this typed dataset.
      [Browsable(false)]
      public XlrTemplateParameterTable XlrTemplateParameterTable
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
   internal class XlrTemplateParameterCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public new XlrTemplateParameter Current
      {
         get
         {
            return (XlrTemplateParameter)base.CurrencyManager.Current;
         }

         set
         {
            // The row is located with IndexOf. A row that is not in the bound list gives -1, so
            // the cursor does not move to that row.
            base.CurrencyManager.Position = base.CurrencyManager.List.IndexOf(value);
         }
      } 

      public new XlrTemplateParameter this[int index]
      {
         get
         {
            return (XlrTemplateParameter)base.CurrencyManager.List[index];
         }
      }

      private void Add(XlrTemplateParameter xlrTemplateParameter)
      {
         base.CurrencyManager.List.Add(xlrTemplateParameter);
      }
   }
}
