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
   /// This is a LU for NVD generated slc and sla files which are uploaded from the files.
   /// <br/>Represents objects of the <c>ElredorLUEntityView</c> type.
   /// </summary>
   internal partial class XlrUpgReport : ElredorLUEntityView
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
            // The schema is built once, on first access, and is shared by all XlrUpgReport rows.
            if (schema == null)
               FillSchema();

            return schema;
         }
         // END %
      }
      /// Private field that stores the offset for attributes.
      private static int attributeOffset;
      
      /// <summary>
      /// Builds the metadata for a stored file: the ElredorLUEntityView columns, then six columns whose
      /// Add order fixes the accessor offsets 0 to 5.
      /// </summary>
      private static void FillSchema()
      {
         // Create a new schema.
         //     TermPath: The term path up until attributes, e.g. for Person.Name[45] the term path is Person.Name
         // ExistenceCheck: Existance is checked by: <ObjectId, Table/Null/External> leave null if Entity type is LU or Abstract
         ElredorDataColumnCollection newSchema = new ElredorDataColumnCollection(/*Module*/"XlrUpgradeUtility", /*Object*/"XlrUpgReport", /*ExistenceCheck*/"", ElredorLUEntityView.Schema);
         // The field is assigned before the columns are added, so a Schema read during the build
         // does not start the build again.
         schema = newSchema;
   
         // Set type information
         schema.ObjectType         = typeof(XlrUpgReport);
         // The registered types must match the casts made by the accessors and cursor below.
         schema.TableType          = typeof(XlrUpgReportTable);
         schema.AggregateAttributeType = typeof(AggregateAttribute);
         schema.ArrayAttributeType = typeof(ArrayAttribute);
         schema.FormatString       = "";

            
         
         // This term path uses the XlrUpgradeUtility module given in the constructor above. The
         // column term paths below share the same prefix.
         schema.TermPath           = "XlrUpgradeUtility.XlrUpgReport";
         // BEGIN %NH-SCHEMA
         
         // Get the current number of ElementMeta objects.
         // This way the code is not dependant on the base class having a fixed number of attributes.
         // Involved classes would need refactoring if base class changes e.g. sets of attributes were introduced.
         attributeOffset = schema.Count;

         
         // Add the column definitions.
         // Adding a new column in the first position will change the index of those currently in place.
         // For that reason it is highly recommended to always set the index explicitly for each column.
         ElredorDataColumn col;
         // No primary key is added here, so any row identity comes only from the inherited
         // columns.
         col = schema.Add(/*Name*/"SourceTableName", ElredorAttributeType.Text, /*TermPath*/"XlrUpgradeUtility.XlrUpgReport.SourceTableName", /*Position*/ 1/*,  DefaultValue*/);
         col = schema.Add(/*Name*/"SourceObjid", ElredorAttributeType.Text, /*TermPath*/"XlrUpgradeUtility.XlrUpgReport.SourceObjid", /*Position*/ 2/*,  DefaultValue*/);
         // FileObject is a Binary column and holds the file content as bytes.
         col = schema.Add(/*Name*/"FileObject", ElredorAttributeType.Binary, /*TermPath*/"XlrUpgradeUtility.XlrUpgReport.FileObject", /*Position*/ 3/*,  DefaultValue*/);
         // FileVersion is a Number column, while SourceRowVersion is Text. The two versions are
         // held in different types.
         col = schema.Add(/*Name*/"FileVersion", ElredorAttributeType.Number, /*TermPath*/"XlrUpgradeUtility.XlrUpgReport.FileVersion", /*Position*/ 4/*,  DefaultValue*/);
         col = schema.Add(/*Name*/"SourceRowVersion", ElredorAttributeType.Text, /*TermPath*/"XlrUpgradeUtility.XlrUpgReport.SourceRowVersion", /*Position*/ 5/*,  DefaultValue*/);
         // FileName is added last, at offset + 5. Putting a new column before it would shift every
         // offset after that point.
         col = schema.Add(/*Name*/"FileName", ElredorAttributeType.Text, /*TermPath*/"XlrUpgradeUtility.XlrUpgReport.FileName", /*Position*/ 6/*,  DefaultValue*/);
      }

      /// <summary>
      /// Returns the attribute value of SourceTableName.
      /// </summary>
      /// <returns>Value of the SourceTableName attribute.</returns>
      public ElredorTextAttribute SourceTableName
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset + 0];
         }
      }
      
      /// <summary>
      /// Returns the attribute value of SourceObjid.
      /// </summary>
      /// <returns>Value of the SourceObjid attribute.</returns>
      public ElredorTextAttribute SourceObjid
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset + 1];
         }
      }
      
      /// <summary>
      /// Returns the attribute value of FileObject.
      /// </summary>
      /// <returns>Value of the FileObject attribute.</returns>
      public ElredorBinaryAttribute FileObject
      {
         get
         {
            // FileObject is offset + 2 because it is the third column added. With 8 inherited
            // columns it is column 10.
            return (ElredorBinaryAttribute)this[attributeOffset + 2];
         }
      }
      
      /// <summary>
      /// Returns the attribute value of FileVersion.
      /// </summary>
      /// <returns>Value of the FileVersion attribute.</returns>
      public ElredorNumberAttribute FileVersion
      {
         get
         {
            // The Number column is exposed as ElredorNumberAttribute; casting it to a text or integer
            // attribute would fail.
            return (ElredorNumberAttribute)this[attributeOffset + 3];
         }
      }
      
      /// <summary>
      /// Returns the attribute value of SourceRowVersion.
      /// </summary>
      /// <returns>Value of the SourceRowVersion attribute.</returns>
      public ElredorTextAttribute SourceRowVersion
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset + 4];
         }
      }
      
      /// <summary>
      /// Returns the attribute value of FileName.
      /// </summary>
      /// <returns>Value of the FileName attribute.</returns>
      public ElredorTextAttribute FileName
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset + 5];
         }
      }
      
      /// <summary>
      /// Passing Schema here runs FillSchema before any accessor, so attributeOffset is set when
      /// the accessors read it.
      /// </summary>
      public XlrUpgReport() : base(Schema)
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

         public new XlrUpgReport Aggregate
         {
            get
            {
               // The cast throws InvalidCastException if the aggregate holds a row of another
               // type.
               return (XlrUpgReport)GetValue();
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

         public new XlrUpgReportTable Table
         {
            get
            {
               return (XlrUpgReportTable)GetValue();
            }
         }
      }
   }

   //
   // A typed row collection.
   //
   internal class XlrUpgReportTable : ElredorTypedDataTableBase
   {
      public XlrUpgReportTable() : base(XlrUpgReport.Schema)
      {
      }

      // Adds a row to the table.
      public void Add(XlrUpgReport row)
      {
         // Only XlrUpgReport rows are accepted, which keeps the indexer cast valid for rows added
         // this way.
         Rows.Add(row);
      }
      
      // Returns row at specified index.
      public new XlrUpgReport this[int index]
      {
         get
         {
            return (XlrUpgReport)Rows[index];
         }
      }
   }

   //
   // Typed DataSet containing a typed table
   //
   internal class XlrUpgReportDataSet : ElredorTypedDataSetBase
   {
      private XlrUpgReportTable table;
      
      public XlrUpgReportDataSet() 
      {
         table = new XlrUpgReportTable();
         // The table is registered once, in the constructor, and the property returns this same
         // instance.
         Tables.Add(table);
      }
      
      // Gets the typed table contained in this typed dataset.
      [Browsable(false)]
      public XlrUpgReportTable XlrUpgReportTable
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
   internal class XlrUpgReportCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public new XlrUpgReport Current
      {
         get
         {
            return (XlrUpgReport)base.CurrencyManager.Current;
         }

         set
         {
            // A row that is not in the bound list gives IndexOf -1, so the cursor does not move to
            // it.
            base.CurrencyManager.Position = base.CurrencyManager.List.IndexOf(value);
         }
      } 

      public new XlrUpgReport this[int index]
      {
         get
         {
            return (XlrUpgReport)base.CurrencyManager.List[index];
         }
      }

      private void Add(XlrUpgReport xlrUpgReport)
      {
         base.CurrencyManager.List.Add(xlrUpgReport);
      }
   }
}
