/*
 * Defines the typed record for one dimension item, plus its table, a data set that holds one such
 * table, and a cursor over bound rows. On the first read of Schema, FillSchema extends the base
 * ElredorView columns with sixteen scalar columns and one array column. The scalar columns are
 * text, integer, boolean and enumeration columns, and the array column's records follow
 * XlrFunctionalParameter.Schema. Each typed property reads its column by position from
 * attributeOffset and casts it to the attribute class that matches the column type. The table,
 * data set and cursor cast stored rows back to XlrFactMapDimItem.
 */
namespace Weltador.Application.ManageExcelReport
{
   using System;
   using System.ComponentModel;
   using System.Windows.Forms;
   using DataObjects=Weltador.Elredor.Data;
   using DataSetTyping=Weltador.Elredor.Data.Typed;
   using Weltador.Elredor.Feature;

   /// <summary>
   /// XlrFactMapDimHierarchy's Levels column holds records of this schema, so building that schema
   /// also builds this one.
   /// </summary>
   class XlrFactMapDimItem : DataSetTyping.ElredorView
   {
      /// <summary>
      /// Null until Schema is first read. FillSchema assigns it before adding any column.
      /// </summary>
      private static DataObjects.ElredorDataColumnCollection schema;
      /// <summary>
      /// Base column count captured in FillSchema. The properties add 0 to 16 to it.
      /// </summary>
      private static int          attributeOffset;

      /// <summary>
      /// Creating a record builds the schema through the Schema getter if nothing has read it yet.
      /// </summary>
      public XlrFactMapDimItem() : base(Schema)
      {
      }

      public static DataObjects.ElredorDataColumnCollection Schema
      {
         get
         {
            // With this check and FillSchema's early assignment, every later read returns the same
            // collection.
            if (schema == null)
            {
               FillSchema();
            }
            return schema;
         }
      }

      /// <summary>
      /// Typed wrapper for a column that holds one XlrFactMapDimItem. The getter casts GetValue's
      /// result, so a stored value of another type throws InvalidCastException.
      /// </summary>
      internal class AggregateAttribute : DataObjects.ElredorAggregateAttribute
      {
         public AggregateAttribute(DataObjects.ElredorDataColumn column) : base(column)
         {
         }

         public XlrFactMapDimItem Aggregate
         {
            get
            {
               return (XlrFactMapDimItem)GetValue();
            }
            set
            {
               SetValue(value);
            }
         }
      }

      /// <summary>
      /// Typed wrapper for an array column of these records, which is how Levels in
      /// XlrFactMapDimHierarchy is exposed. Table is read-only and casts the stored value to
      /// XlrFactMapDimItemTable.
      /// </summary>
      internal class ArrayAttribute : DataObjects.ElredorArrayAttribute
      {
         public ArrayAttribute(DataObjects.ElredorDataColumn column) : base(column)
         {
         }

         public XlrFactMapDimItemTable Table
         {
            get
            {
               return (XlrFactMapDimItemTable)GetValue();
            }
         }
      }

      private static void FillSchema()
      {
         DataObjects.ElredorDataColumnCollection c;
         // d keeps the column returned by Add for the two enumeration columns. Those columns need
         // both EnumerationType and Flags set, which a single chained assignment cannot do.
         DataObjects.ElredorDataColumn d;

         c = new DataObjects.ElredorDataColumnCollection("ManageExcelReport", "XlrFactMapDimItem", "null", Weltador.Elredor.Data.Typed.ElredorView.Schema);
         // Assigned before any column is added, so a read of Schema during the rest of this method
         // returns this collection instead of calling FillSchema again.
         schema = c;
         c.ObjectType           = typeof(XlrFactMapDimItem);
         c.TableType            = typeof(XlrFactMapDimItemTable);
         c.AggregateAttributeType = typeof(AggregateAttribute);
         c.ArrayAttributeType   = typeof(ArrayAttribute);
         c.FormatString         = "";
         c.TermPath             = "ManageExcelReport.XlrFactMapDimItem";

         // Own columns start right after the base ElredorView columns. Accessors add 0..16 to this
         // value, so the Add order below must stay aligned with them.
         attributeOffset        = c.Count;
         // Text columns are read back as ElredorTextAttribute. Their position in this sequence
         // fixes the offset each property uses.
         c.Add("DimensionItemId", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapDimItem.DimensionItemId", 1).Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
         c.Add("UserDefinedName", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapDimItem.UserDefinedName", 2).Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
         c.Add("NameProgText", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapDimItem.NameProgText", 3).Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
         c.Add("DataType", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapDimItem.DataType", 4).Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
         // This is the fifth column declared here, so the WriteBackType property reads
         // attributeOffset + 4 and casts to XlrWriteBackTypeEnumerationAttribute, the type set as
         // EnumerationType just below.
         d = c.Add("WriteBackType", Weltador.Elredor.Data.ElredorAttributeType.Enumeration, "ManageExcelReport.XlrFactMapDimItem.WriteBackType", 5);
         d.EnumerationType = typeof(XlrWriteBackTypeEnumerationAttribute);
         d.Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
         c.Add("WriteBackIdentity", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapDimItem.WriteBackIdentity", 6).Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
         // The two integer columns, DisplayOrder and WbDisplayOrder, sit at offsets 6 and 7 and
         // are read as ElredorIntegerAttribute.
         c.Add("DisplayOrder", Weltador.Elredor.Data.ElredorAttributeType.Integer, "ManageExcelReport.XlrFactMapDimItem.DisplayOrder", 7).Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
         c.Add("WbDisplayOrder", Weltador.Elredor.Data.ElredorAttributeType.Integer, "ManageExcelReport.XlrFactMapDimItem.WbDisplayOrder", 8).Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
         // The boolean columns WriteBackSelectable, CodeKey and WbValGenInServer are read back as
         // ElredorBoolAttribute at offsets 8, 11 and 15.
         c.Add("WriteBackSelectable", Weltador.Elredor.Data.ElredorAttributeType.Boolean, "ManageExcelReport.XlrFactMapDimItem.WriteBackSelectable", 9).Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
         c.Add("DisplayFolder", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapDimItem.DisplayFolder", 10).Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
         c.Add("DisplayFolderProgText", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapDimItem.DisplayFolderProgText", 11).Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
         c.Add("CodeKey", Weltador.Elredor.Data.ElredorAttributeType.Boolean, "ManageExcelReport.XlrFactMapDimItem.CodeKey", 12).Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
         // This is the thirteenth column declared here, and StructureItemType reads
         // attributeOffset + 12. Both places use XlrStructureItemTypeEnumerationAttribute.
         d = c.Add("StructureItemType", Weltador.Elredor.Data.ElredorAttributeType.Enumeration, "ManageExcelReport.XlrFactMapDimItem.StructureItemType", 13);
         d.EnumerationType = typeof(XlrStructureItemTypeEnumerationAttribute);
         d.Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
         c.Add("ConnectedStructureItemId", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapDimItem.ConnectedStructureItemId", 14).Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
         c.Add("TranslatedDisplayFolder", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapDimItem.TranslatedDisplayFolder", 15).Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
         c.Add("WbValGenInServer", Weltador.Elredor.Data.ElredorAttributeType.Boolean, "ManageExcelReport.XlrFactMapDimItem.WbValGenInServer", 16).Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
         // ParamFunctions is the only column left without Flags. Reading
         // XlrFunctionalParameter.Schema here builds that schema if it has not been built yet.
         c.Add("ParamFunctions", Weltador.Elredor.Data.ElredorAttributeType.Array, "ManageExcelReport.XlrFactMapDimItem.ParamFunctions").ContainedRecordMeta = XlrFunctionalParameter.Schema;
      }

      public DataObjects.ElredorTextAttribute DimensionItemId
      {
         get
         {
            // Example: with N base columns, DimensionItemId is at N, WriteBackType at N + 4,
            // DisplayFolder at N + 9 and ParamFunctions at N + 16.
            return (DataObjects.ElredorTextAttribute)(this[attributeOffset]);
         }
      }

      public DataObjects.ElredorTextAttribute UserDefinedName
      {
         get
         {
            return (DataObjects.ElredorTextAttribute)(this[attributeOffset + 1]);
         }
      }

      public DataObjects.ElredorTextAttribute NameProgText
      {
         get
         {
            return (DataObjects.ElredorTextAttribute)(this[attributeOffset + 2]);
         }
      }

      public DataObjects.ElredorTextAttribute DataType
      {
         get
         {
            return (DataObjects.ElredorTextAttribute)(this[attributeOffset + 3]);
         }
      }

      public XlrWriteBackTypeEnumerationAttribute WriteBackType
      {
         get
         {
            // If the Add order in FillSchema changes, this index can point at a different column,
            // and the cast then throws InvalidCastException.
            return (XlrWriteBackTypeEnumerationAttribute)(this[attributeOffset + 4]);
         }
      }

      public DataObjects.ElredorTextAttribute WriteBackIdentity
      {
         get
         {
            return (DataObjects.ElredorTextAttribute)(this[attributeOffset + 5]);
         }
      }

      public DataObjects.ElredorIntegerAttribute DisplayOrder
      {
         get
         {
            return (DataObjects.ElredorIntegerAttribute)(this[attributeOffset + 6]);
         }
      }

      public DataObjects.ElredorIntegerAttribute WbDisplayOrder
      {
         get
         {
            return (DataObjects.ElredorIntegerAttribute)(this[attributeOffset + 7]);
         }
      }

      public DataObjects.ElredorBoolAttribute WriteBackSelectable
      {
         get
         {
            return (DataObjects.ElredorBoolAttribute)(this[attributeOffset + 8]);
         }
      }

      public DataObjects.ElredorTextAttribute DisplayFolder
      {
         get
         {
            return (DataObjects.ElredorTextAttribute)(this[attributeOffset + 9]);
         }
      }

      public DataObjects.ElredorTextAttribute DisplayFolderProgText
      {
         get
         {
            return (DataObjects.ElredorTextAttribute)(this[attributeOffset + 10]);
         }
      }

      public DataObjects.ElredorBoolAttribute CodeKey
      {
         get
         {
            return (DataObjects.ElredorBoolAttribute)(this[attributeOffset + 11]);
         }
      }

      public XlrStructureItemTypeEnumerationAttribute StructureItemType
      {
         get
         {
            return (XlrStructureItemTypeEnumerationAttribute)(this[attributeOffset + 12]);
         }
      }

      public DataObjects.ElredorTextAttribute ConnectedStructureItemId
      {
         get
         {
            return (DataObjects.ElredorTextAttribute)(this[attributeOffset + 13]);
         }
      }

      public DataObjects.ElredorTextAttribute TranslatedDisplayFolder
      {
         get
         {
            return (DataObjects.ElredorTextAttribute)(this[attributeOffset + 14]);
         }
      }

      public DataObjects.ElredorBoolAttribute WbValGenInServer
      {
         get
         {
            return (DataObjects.ElredorBoolAttribute)(this[attributeOffset + 15]);
         }
      }

      public XlrFunctionalParameter.ArrayAttribute ParamFunctions
      {
         get
         {
            // Typed as XlrFunctionalParameter.ArrayAttribute, matching the schema set as
            // ContainedRecordMeta for this column.
            return (XlrFunctionalParameter.ArrayAttribute)(this[attributeOffset + 16]);
         }
      }
   }

   /// <summary>
   /// Table built on XlrFactMapDimItem.Schema. Add appends a row, and the indexer casts the stored
   /// row back to the record type.
   /// </summary>
   class XlrFactMapDimItemTable : DataSetTyping.ElredorTypedDataTableBase
   {
      public XlrFactMapDimItemTable() : base(XlrFactMapDimItem.Schema)
      {
      }

      public void Add(XlrFactMapDimItem row)
      {
         Rows.Add(row);
      }

      public XlrFactMapDimItem this[int index]
      {
         get
         {
            return (XlrFactMapDimItem)(Rows[index]);
         }
      }
   }

   class XlrFactMapDimItemDataSet : DataSetTyping.ElredorTypedDataSetBase
   {
      /// <summary>
      /// Created once in the constructor and added to Tables. The property below hands out this
      /// same instance.
      /// </summary>
      private XlrFactMapDimItemTable table;
      public XlrFactMapDimItemDataSet()
      {
         table = new XlrFactMapDimItemTable();
         Tables.Add(table);
      }

      [Browsable(false)]
      public XlrFactMapDimItemTable XlrFactMapDimItemTable
      {
         get
         {            
            return table;
         }
      }
   }

   /// <summary>
   /// Typed view over the list held by the base class's CurrencyManager. Current and the indexer
   /// cast entries to XlrFactMapDimItem.
   /// </summary>
   class XlrFactMapDimItemCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public XlrFactMapDimItem Current
      {
         get
         {
            return (XlrFactMapDimItem)CurrencyManager.Current;
         }
         set
         {
            // Moves the position to the index of value in the bound list. A value that is not in
            // the list makes IndexOf return -1.
            CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
         }
      }

      /// <summary>
      /// This method is private and writes straight into the bound list, so only code inside the
      /// class can append rows this way.
      /// </summary>
      private void Add(XlrFactMapDimItem xlrFactMapDimItem)
      {
         CurrencyManager.List.Add((object)xlrFactMapDimItem);
      }

      public XlrFactMapDimItem this[int index]
      {
         get
         {
            return (XlrFactMapDimItem)(CurrencyManager.List[index]);
         }
      }
   }
}
