/*
 * Defines a typed record for one hierarchy entry, plus its table, a data set that holds one such
 * table, and a cursor over bound rows. XlrFactMapDimHierarchy builds its column schema on the
 * first read of Schema. The schema extends the base ElredorView columns with seven text columns
 * and one array column whose records follow the XlrFactMapDimItem schema. Each typed property
 * reaches its column by position, counting from the number of base columns, so the properties
 * depend on the order in which FillSchema adds columns. The table, data set and cursor hold rows
 * of this schema and cast them back to the record type.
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
   /// Every instance passes the same static Schema to the base constructor, so all records of this
   /// type share one column collection and one attributeOffset.
   /// </summary>
   class XlrFactMapDimHierarchy : DataSetTyping.ElredorView
   {
      /// <summary>
      /// Null until Schema is first read. FillSchema assigns it before adding any column.
      /// </summary>
      private static DataObjects.ElredorDataColumnCollection schema;
      /// <summary>
      /// Index of the first column declared here, equal to the base column count captured before
      /// the first Add. The properties add 0 to 7 to it.
      /// </summary>
      private static int          attributeOffset;

      /// <summary>
      /// Reading Schema here means that creating the first record also builds the schema if nothing
      /// has read it yet.
      /// </summary>
      public XlrFactMapDimHierarchy() : base(Schema)
      {
      }

      public static DataObjects.ElredorDataColumnCollection Schema
      {
         get
         {
            // FillSchema assigns schema before adding columns, so a nested read of Schema while it
            // runs gets the partly filled collection instead of calling FillSchema again.
            if (schema == null)
            {
               FillSchema();
            }
            return schema;
         }
      }

      /// <summary>
      /// Typed wrapper for a column that holds one XlrFactMapDimHierarchy. The getter casts
      /// whatever GetValue returns, so a stored value of another type throws InvalidCastException.
      /// </summary>
      internal class AggregateAttribute : DataObjects.ElredorAggregateAttribute
      {
         public AggregateAttribute(DataObjects.ElredorDataColumn column) : base(column)
         {
         }

         public XlrFactMapDimHierarchy Aggregate
         {
            get
            {
               return (XlrFactMapDimHierarchy)GetValue();
            }
            set
            {
               SetValue(value);
            }
         }
      }

      /// <summary>
      /// Typed wrapper for an array column of these records. Table casts the stored value to
      /// XlrFactMapDimHierarchyTable and has no setter.
      /// </summary>
      internal class ArrayAttribute : DataObjects.ElredorArrayAttribute
      {
         public ArrayAttribute(DataObjects.ElredorDataColumn column) : base(column)
         {
         }

         public XlrFactMapDimHierarchyTable Table
         {
            get
            {
               return (XlrFactMapDimHierarchyTable)GetValue();
            }
         }
      }

      private static void FillSchema()
      {
         DataObjects.ElredorDataColumnCollection c;

         // The base ElredorView schema is passed in, so inherited columns come first and this view's
         // own columns follow them.
         c = new DataObjects.ElredorDataColumnCollection("ManageExcelReport", "XlrFactMapDimHierarchy", "null", Weltador.Elredor.Data.Typed.ElredorView.Schema);
         // Assigned before any column is added, so a read of Schema during the rest of this method
         // returns this collection rather than starting a second fill.
         schema = c;
         c.ObjectType           = typeof(XlrFactMapDimHierarchy);
         c.TableType            = typeof(XlrFactMapDimHierarchyTable);
         // These registrations tie the schema to the record, table and wrapper classes declared in
         // this file.
         c.AggregateAttributeType = typeof(AggregateAttribute);
         c.ArrayAttributeType   = typeof(ArrayAttribute);
         c.FormatString         = "";
         c.TermPath             = "ManageExcelReport.XlrFactMapDimHierarchy";

         // Example: if the base schema holds N columns, Id lands at index N and Levels at N + 7,
         // matching the offsets the properties below use.
         attributeOffset        = c.Count;
         // Each text column is marked NotQueryable by setting Flags on the column that Add
         // returns.
         c.Add("Id", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapDimHierarchy.Id", 1).Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
         c.Add("Name", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapDimHierarchy.Name", 2).Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
         c.Add("NameProgText", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapDimHierarchy.NameProgText", 3).Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
         c.Add("DisplayName", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapDimHierarchy.DisplayName", 4).Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
         c.Add("DisplayNameProgText", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapDimHierarchy.DisplayNameProgText", 5).Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
         c.Add("DisplayFolder", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapDimHierarchy.DisplayFolder", 6).Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
         c.Add("DisplayFolderProgText", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapDimHierarchy.DisplayFolderProgText", 7).Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
         // Levels is the only column with no Flags set. Reading XlrFactMapDimItem.Schema here also
         // builds that schema if it does not exist yet.
         c.Add("Levels", Weltador.Elredor.Data.ElredorAttributeType.Array, "ManageExcelReport.XlrFactMapDimHierarchy.Levels").ContainedRecordMeta = XlrFactMapDimItem.Schema;
      }

      public DataObjects.ElredorTextAttribute Id
      {
         get
         {
            // If the Add order in FillSchema and these offsets drift apart, this index can point
            // at a column of another type, and the cast then throws InvalidCastException.
            return (DataObjects.ElredorTextAttribute)(this[attributeOffset]);
         }
      }

      public DataObjects.ElredorTextAttribute Name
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

      public DataObjects.ElredorTextAttribute DisplayName
      {
         get
         {
            return (DataObjects.ElredorTextAttribute)(this[attributeOffset + 3]);
         }
      }

      public DataObjects.ElredorTextAttribute DisplayNameProgText
      {
         get
         {
            return (DataObjects.ElredorTextAttribute)(this[attributeOffset + 4]);
         }
      }

      public DataObjects.ElredorTextAttribute DisplayFolder
      {
         get
         {
            return (DataObjects.ElredorTextAttribute)(this[attributeOffset + 5]);
         }
      }

      public DataObjects.ElredorTextAttribute DisplayFolderProgText
      {
         get
         {
            return (DataObjects.ElredorTextAttribute)(this[attributeOffset + 6]);
         }
      }

      public XlrFactMapDimItem.ArrayAttribute Levels
      {
         get
         {
            // The wrapper type comes from XlrFactMapDimItem, so Levels.Table yields an
            // XlrFactMapDimItemTable.
            return (XlrFactMapDimItem.ArrayAttribute)(this[attributeOffset + 7]);
         }
      }
   }

   /// <summary>
   /// Table built on XlrFactMapDimHierarchy.Schema. Add appends a row, and the indexer casts the
   /// stored row back to the record type.
   /// </summary>
   class XlrFactMapDimHierarchyTable : DataSetTyping.ElredorTypedDataTableBase
   {
      public XlrFactMapDimHierarchyTable() : base(XlrFactMapDimHierarchy.Schema)
      {
      }

      public void Add(XlrFactMapDimHierarchy row)
      {
         Rows.Add(row);
      }

      public XlrFactMapDimHierarchy this[int index]
      {
         get
         {
            return (XlrFactMapDimHierarchy)(Rows[index]);
         }
      }
   }

   class XlrFactMapDimHierarchyDataSet : DataSetTyping.ElredorTypedDataSetBase
   {
      /// <summary>
      /// Created once in the constructor and added to Tables. The property below returns this same
      /// instance.
      /// </summary>
      private XlrFactMapDimHierarchyTable table;
      public XlrFactMapDimHierarchyDataSet()
      {
         table = new XlrFactMapDimHierarchyTable();
         Tables.Add(table);
      }

      [Browsable(false)]
      public XlrFactMapDimHierarchyTable XlrFactMapDimHierarchyTable
      {
         get
         {            
            return table;
         }
      }
   }

   /// <summary>
   /// Typed view over the list held by the base class's CurrencyManager. Current and the indexer
   /// cast list entries to XlrFactMapDimHierarchy.
   /// </summary>
   class XlrFactMapDimHierarchyCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public XlrFactMapDimHierarchy Current
      {
         get
         {
            return (XlrFactMapDimHierarchy)CurrencyManager.Current;
         }
         set
         {
            // Moves the position to where value sits in the bound list. A value that is not in the
            // list makes IndexOf return -1.
            CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
         }
      }

      /// <summary>
      /// This method is private, so only code inside the class can append through it, and it writes
      /// straight into the bound list.
      /// </summary>
      private void Add(XlrFactMapDimHierarchy xlrFactMapDimHierarchy)
      {
         CurrencyManager.List.Add((object)xlrFactMapDimHierarchy);
      }

      public XlrFactMapDimHierarchy this[int index]
      {
         get
         {
            return (XlrFactMapDimHierarchy)(CurrencyManager.List[index]);
         }
      }
   }
}
