/*
 * Defines a typed data row for one fact map item with twenty-two columns, which are text, boolean
 * and integer apart from one enumeration. It also defines table, data set and cursor wrappers
 * built the same way as for the other typed rows. The schema is created on the first read of
 * Schema and is shared by all rows and by XlrFactMapItemTable. Each property returns the attribute
 * object at attributeOffset plus a fixed index and casts it to the attribute class for its column
 * type, so the order of Add calls in FillSchema, the offsets and the casts must agree.
 */
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// One item of a fact map, held in XlrFactMap.Items.
   /// </summary>
   internal class XlrFactMapItem : ElredorView
   {
      /// <summary>
      /// Shared column collection; stays null until the first Schema read calls FillSchema.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Index of the first column this type adds, equal to the collection's Count just before the
      /// first Add in FillSchema.
      /// </summary>
      private static int attributeOffset;

      /// <summary>
      /// Reading Schema in the base call runs FillSchema on first use, so attributeOffset is set
      /// before any property is read.
      /// </summary>
      public XlrFactMapItem() : base(Schema)
      {
      }

      public static ElredorDataColumnCollection Schema
      {
         get
         {
            if (schema == null)
               FillSchema();
            return schema;
         }
      }

      private static void FillSchema()
      {
         // The static field is set in the same statement that builds the collection, so schema is
         // non-null for the rest of FillSchema.
         ElredorDataColumnCollection columns = schema = new ElredorDataColumnCollection("ManageExcelReport", "XlrFactMapItem", "null", ElredorView.Schema);
         columns.ObjectType = typeof(XlrFactMapItem);
         columns.TableType = typeof(XlrFactMapItemTable);
         columns.AggregateAttributeType = typeof(AggregateAttribute);
         columns.ArrayAttributeType = typeof(ArrayAttribute);
         columns.FormatString = "";
         columns.TermPath = "ManageExcelReport.XlrFactMapItem";
         // Offset example: with Count 4 here, FactItemId is index 4, WriteBackType index 11 and
         // DisplayFolderProgText index 25.
         attributeOffset = columns.Count;

         ElredorDataColumn column;
         // The last argument of each Add runs from 1 to 22 and is always one more than the offset
         // that the matching property adds to attributeOffset.
         column = columns.Add("FactItemId", ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapItem.FactItemId", 1);
         column = columns.Add("FactId", ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapItem.FactId", 2);
         column = columns.Add("DataType", ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapItem.DataType", 3);
         column = columns.Add("TranslatedDisplayFolder", ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapItem.TranslatedDisplayFolder", 4);
         column = columns.Add("IsFact", ElredorAttributeType.Boolean, "ManageExcelReport.XlrFactMapItem.IsFact", 5);
         column = columns.Add("DisplayInClient", ElredorAttributeType.Boolean, "ManageExcelReport.XlrFactMapItem.DisplayInClient", 6);
         column = columns.Add("WriteBackIdentity", ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapItem.WriteBackIdentity", 7);
         // The only enumeration column. Its EnumerationType names
         // XlrWriteBackTypeEnumerationAttribute, the class that WriteBackType casts its attribute
         // to.
         column = columns.Add("WriteBackType", ElredorAttributeType.Enumeration, "ManageExcelReport.XlrFactMapItem.WriteBackType", 8);
         column.EnumerationType = typeof(XlrWriteBackTypeEnumerationAttribute);
         column = columns.Add("ZoomInDisplayItem", ElredorAttributeType.Boolean, "ManageExcelReport.XlrFactMapItem.ZoomInDisplayItem", 9);
         column = columns.Add("DrillDownDisplayItem", ElredorAttributeType.Boolean, "ManageExcelReport.XlrFactMapItem.DrillDownDisplayItem", 10);
         column = columns.Add("SupportsZoomIn", ElredorAttributeType.Boolean, "ManageExcelReport.XlrFactMapItem.SupportsZoomIn", 11);
         column = columns.Add("SupportsDrillDown", ElredorAttributeType.Boolean, "ManageExcelReport.XlrFactMapItem.SupportsDrillDown", 12);
         column = columns.Add("DrillDownSourceItemId", ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapItem.DrillDownSourceItemId", 13);
         column = columns.Add("DisplayOrder", ElredorAttributeType.Integer, "ManageExcelReport.XlrFactMapItem.DisplayOrder", 14);
         column = columns.Add("WbDisplayOrder", ElredorAttributeType.Integer, "ManageExcelReport.XlrFactMapItem.WbDisplayOrder", 15);
         column = columns.Add("DrillDownDisplayOrder", ElredorAttributeType.Integer, "ManageExcelReport.XlrFactMapItem.DrillDownDisplayOrder", 16);
         column = columns.Add("ZoomInDisplayOrder", ElredorAttributeType.Integer, "ManageExcelReport.XlrFactMapItem.ZoomInDisplayOrder", 17);
         column = columns.Add("DisplayFolder", ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapItem.DisplayFolder", 18);
         column = columns.Add("WbValGenInServer", ElredorAttributeType.Boolean, "ManageExcelReport.XlrFactMapItem.WbValGenInServer", 19);
         column = columns.Add("UserDefinedName", ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapItem.UserDefinedName", 20);
         column = columns.Add("NameProgText", ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapItem.NameProgText", 21);
         // Appending a column after this line leaves every offset above unchanged; inserting one
         // earlier would shift the offset of each later property by one.
         column = columns.Add("DisplayFolderProgText", ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapItem.DisplayFolderProgText", 22);
      }

      public ElredorTextAttribute FactItemId
      {
         get
         {
            // Offset 0 is the first column added in FillSchema, FactItemId.
            return ((ElredorTextAttribute)(this[attributeOffset]));
         }
      }

      public ElredorTextAttribute FactId
      {
         get
         {
            return ((ElredorTextAttribute)(this[attributeOffset + 1]));
         }
      }

      public ElredorTextAttribute DataType
      {
         get
         {
            return ((ElredorTextAttribute)(this[attributeOffset + 2]));
         }
      }

      public ElredorTextAttribute TranslatedDisplayFolder
      {
         get
         {
            return ((ElredorTextAttribute)(this[attributeOffset + 3]));
         }
      }

      public ElredorBoolAttribute IsFact
      {
         get
         {
            // The cast expects an ElredorBoolAttribute at this index, matching the Boolean column
            // added fifth; if the indexer returns another type, the cast throws
            // InvalidCastException.
            return ((ElredorBoolAttribute)(this[attributeOffset + 4]));
         }
      }

      public ElredorBoolAttribute DisplayInClient
      {
         get
         {
            return ((ElredorBoolAttribute)(this[attributeOffset + 5]));
         }
      }

      public ElredorTextAttribute WriteBackIdentity
      {
         get
         {
            return ((ElredorTextAttribute)(this[attributeOffset + 6]));
         }
      }

      public XlrWriteBackTypeEnumerationAttribute WriteBackType
      {
         get
         {
            // Offset 7 is the enumeration column, so its attribute is cast to
            // XlrWriteBackTypeEnumerationAttribute.
            return ((XlrWriteBackTypeEnumerationAttribute)(this[attributeOffset + 7]));
         }
      }

      public ElredorBoolAttribute ZoomInDisplayItem
      {
         get
         {
            return ((ElredorBoolAttribute)(this[attributeOffset + 8]));
         }
      }

      public ElredorBoolAttribute DrillDownDisplayItem
      {
         get
         {
            return ((ElredorBoolAttribute)(this[attributeOffset + 9]));
         }
      }

      public ElredorBoolAttribute SupportsZoomIn
      {
         get
         {
            return ((ElredorBoolAttribute)(this[attributeOffset + 10]));
         }
      }

      public ElredorBoolAttribute SupportsDrillDown
      {
         get
         {
            return ((ElredorBoolAttribute)(this[attributeOffset + 11]));
         }
      }

      public ElredorTextAttribute DrillDownSourceItemId
      {
         get
         {
            // Offset 12 matches the thirteenth Add, DrillDownSourceItemId, which is a text column.
            return ((ElredorTextAttribute)(this[attributeOffset + 12]));
         }
      }

      public ElredorIntegerAttribute DisplayOrder
      {
         get
         {
            // DisplayOrder and the three order columns after it are integers. Their offsets, 13 to
            // 16, are the Add numbers 14 to 17 minus one.
            return ((ElredorIntegerAttribute)(this[attributeOffset + 13]));
         }
      }

      public ElredorIntegerAttribute WbDisplayOrder
      {
         get
         {
            return ((ElredorIntegerAttribute)(this[attributeOffset + 14]));
         }
      }

      public ElredorIntegerAttribute DrillDownDisplayOrder
      {
         get
         {
            return ((ElredorIntegerAttribute)(this[attributeOffset + 15]));
         }
      }

      public ElredorIntegerAttribute ZoomInDisplayOrder
      {
         get
         {
            return ((ElredorIntegerAttribute)(this[attributeOffset + 16]));
         }
      }

      public ElredorTextAttribute DisplayFolder
      {
         get
         {
            // DisplayFolder, at offset 17, is a separate column from TranslatedDisplayFolder at
            // offset 3 and DisplayFolderProgText at offset 21.
            return ((ElredorTextAttribute)(this[attributeOffset + 17]));
         }
      }

      public ElredorBoolAttribute WbValGenInServer
      {
         get
         {
            return ((ElredorBoolAttribute)(this[attributeOffset + 18]));
         }
      }

      public ElredorTextAttribute UserDefinedName
      {
         get
         {
            return ((ElredorTextAttribute)(this[attributeOffset + 19]));
         }
      }

      public ElredorTextAttribute NameProgText
      {
         get
         {
            return ((ElredorTextAttribute)(this[attributeOffset + 20]));
         }
      }

      public ElredorTextAttribute DisplayFolderProgText
      {
         get
         {
            // Highest offset, 21, for the twenty-second and last column added.
            return ((ElredorTextAttribute)(this[attributeOffset + 21]));
         }
      }

      /// <summary>
      /// Typed wrapper for a column whose value is one XlrFactMapItem. FillSchema registers it as
      /// AggregateAttributeType, and the setter passes the row straight to SetValue.
      /// </summary>
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public XlrFactMapItem Aggregate
         {
            get
            {
               return ((XlrFactMapItem)(GetValue()));
            }
            set
            {
               SetValue(value);
            }
         }
      }

      /// <summary>
      /// Typed wrapper for a column holding an XlrFactMapItemTable, registered as
      /// ArrayAttributeType. It has no setter, so the table is read-only here.
      /// </summary>
      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public XlrFactMapItemTable Table
         {
            get
            {
               return ((XlrFactMapItemTable)(GetValue()));
            }
         }
      }
   }

   /// <summary>
   /// Table of XlrFactMapItem rows built on the shared schema; Add appends a row, and the hiding
   /// indexer returns rows already cast.
   /// </summary>
   internal class XlrFactMapItemTable : ElredorTypedDataTableBase
   {
      public XlrFactMapItemTable() : base(XlrFactMapItem.Schema)
      {
      }

      public void Add(XlrFactMapItem row)
      {
         Rows.Add(row);
      }

      new public XlrFactMapItem this[int index]
      {
         get { return ((XlrFactMapItem)(Rows[index])); }
      }
   }

   /// <summary>
   /// Data set holding exactly one XlrFactMapItemTable, which the constructor creates and adds to
   /// Tables and the property below returns.
   /// </summary>
   internal class XlrFactMapItemDataSet : ElredorTypedDataSetBase
   {
      private XlrFactMapItemTable table;

      public XlrFactMapItemDataSet() : base()
      {
         table = new XlrFactMapItemTable();
         Tables.Add(table);
      }

      [Browsable(false)]
      public XlrFactMapItemTable XlrFactMapItemTable
      {
         get { return table; }
      }
   }

   /// <summary>
   /// Cursor over the bound list of items. Current reads the CurrencyManager's current item or
   /// moves its position, and the indexer reads any item by its list index without changing
   /// Position.
   /// </summary>
   internal class XlrFactMapItemCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public XlrFactMapItem Current
      {
         get
         {
            return (XlrFactMapItem)CurrencyManager.Current;
         }
         set
         {
            CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
         }
      }

      public XlrFactMapItem this[int index]
      {
         get
         {
            return (XlrFactMapItem)CurrencyManager.List[index];
         }
      }
   }

}
