/*
 * Defines typed views over five record kinds: display items, groupings, sortings, the sets that
 * own them, and structure requests, all built on the Elredor typed-data base classes. Each view
 * class builds its column schema lazily through a static Schema property, and its table class is
 * constructed from that same schema, so the first use of either triggers the build. Property
 * getters read attributes by position, counting from an offset captured just before the entity's
 * own columns are added, so column Add order and getter offsets must stay in step. The set schema
 * reads each child's Schema for its array columns, which builds those child schemas if they have
 * not been built yet.
 */
namespace Weltador.Application.ManageExcelReport
{
   using System;
   using System.ComponentModel;
   using System.Data;
   using Weltador.Elredor.Data;
   using Weltador.Elredor.Data.Typed;
   using Weltador.Elredor.Feature;

   /// <summary>
   /// View class for the <c>DsodDisplayItem</c> entity. 
   /// </summary>
   internal class DsodDisplayItem : Weltador.Elredor.Data.Typed.ElredorLUEntityView
   {
      /// <summary>
      /// Built once by FillSchema and shared by every DsodDisplayItem row and every
      /// DsodDisplayItemTable; it stays null until Schema is first read.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Position of this entity's first own column, equal to the column count just before
      /// TemplateId is added. For example, if the collection already holds 3 columns after
      /// construction, TemplateId is at 3 and SetNullValue is at 9.
      /// </summary>
      private static int attributeOffset;

      /// <summary>
      /// Reading Schema here means that constructing the first row runs FillSchema if nothing has
      /// read Schema before.
      /// </summary>
      public DsodDisplayItem() : base(DsodDisplayItem.Schema)
      {
      }

      /// <summary>
      /// Hides the inherited Schema; the inherited one is still read in FillSchema and handed to
      /// the new collection as its last constructor argument.
      /// </summary>
      public static new ElredorDataColumnCollection Schema
      {
         get
         {
            // The first read fills the field, and every later read returns that same collection.
            if (DsodDisplayItem.schema == null)
               DsodDisplayItem.FillSchema();
            return DsodDisplayItem.schema;
         }
      }

      private static void FillSchema()
      {
         ElredorDataColumnCollection collection = new ElredorDataColumnCollection("DsodSet", "DsodDisplayItem", "DsodDisplayItem", Weltador.Elredor.Data.Typed.ElredorLUEntityView.Schema);
         // The field is set before any column is added, so a Schema read that happens while
         // columns are being added returns this collection instead of starting a second build.
         DsodDisplayItem.schema = collection;
         // Records on the schema which view, table, single-value wrapper and array wrapper types
         // go with this entity.
         collection.ObjectType = typeof (DsodDisplayItem);
         collection.TableType = typeof (DsodDisplayItemTable);
         collection.AggregateAttributeType = typeof (DsodDisplayItem.AggregateAttribute);
         collection.ArrayAttributeType = typeof (DsodDisplayItem.ArrayAttribute);
         collection.FormatString = "";
         collection.TermPath = "DsodSet.DsodDisplayItem";
         // This must run before the first Add below. Every getter indexes from this value, so
         // attributeOffset + n is the n-th own column in Add order, counting TemplateId as 0.
         DsodDisplayItem.attributeOffset = collection.Count;

         ElredorDataColumn column;

         // Attribute definitions...
         column = collection.Add("TemplateId", ElredorAttributeType.Text, "DsodSet.AbstractDsodDisplayItem.TemplateId", 1);
         // TemplateId, DsodId, SetId and DisplayItemId together form the primary key, and the
         // other three columns are plain attributes. Adding, removing or reordering a column here
         // shifts the index that each later getter relies on.
         collection.PrimaryKey.Add(column);
         column = collection.Add("DsodId", ElredorAttributeType.Integer, "DsodSet.AbstractDsodDisplayItem.DsodId", 2);
         collection.PrimaryKey.Add(column);
         column = collection.Add("SetId", ElredorAttributeType.Integer, "DsodSet.AbstractDsodDisplayItem.SetId", 3);
         collection.PrimaryKey.Add(column);
         column = collection.Add("DisplayItemId", ElredorAttributeType.Integer, "DsodSet.AbstractDsodDisplayItem.DisplayItemId", 4);
         collection.PrimaryKey.Add(column);
         column = collection.Add("DimensionItemId", ElredorAttributeType.Text, "DsodSet.DsodDisplayItem.DimensionItemId", 5);
         column = collection.Add("FactItemId", ElredorAttributeType.Text, "DsodSet.DsodDisplayItem.FactItemId", 6);
         column = collection.Add("SetNullValue", ElredorAttributeType.Boolean, "DsodSet.DsodDisplayItem.SetNullValue", 7);
      }

      public ElredorTextAttribute TemplateId
      {
         // Casts the attribute object the base holds at this position; if that object is not an
         // ElredorTextAttribute, the cast throws InvalidCastException at runtime.
         get { return (ElredorTextAttribute)base[attributeOffset]; }
      }

      public ElredorIntegerAttribute DsodId
      {
         get { return (ElredorIntegerAttribute)base[attributeOffset + 1]; }
      }

      public ElredorIntegerAttribute SetId
      {
         get { return (ElredorIntegerAttribute)base[attributeOffset + 2]; }
      }

      public ElredorIntegerAttribute DisplayItemId
      {
         get { return (ElredorIntegerAttribute)base[attributeOffset + 3]; }
      }

      public ElredorTextAttribute DimensionItemId
      {
         get { return (ElredorTextAttribute)base[attributeOffset + 4]; }
      }

      public ElredorTextAttribute FactItemId
      {
         get { return (ElredorTextAttribute)base[attributeOffset + 5]; }
      }

      public ElredorBoolAttribute SetNullValue
      {
         // Offset 6 matches SetNullValue being the seventh and last own column added in
         // FillSchema.
         get { return (ElredorBoolAttribute)base[attributeOffset + 6]; }
      }

      /// <summary>
      /// Typed wrapper for a column that holds a single DsodDisplayItem; FillSchema registers it as
      /// this entity's AggregateAttributeType.
      /// </summary>
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column)
         {
         }

         /// <summary>
         /// Hides the base Aggregate with a typed one: reading casts GetValue to DsodDisplayItem,
         /// and writing passes the row to SetValue unchanged.
         /// </summary>
         public new DsodDisplayItem Aggregate
         {
            get { return (DsodDisplayItem) base.GetValue(); }
            set { base.SetValue(value); }
         }
      }

      /// <summary>
      /// Typed wrapper for a column that holds many DsodDisplayItem rows, as DsodSet.DisplayItems
      /// does.
      /// </summary>
      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base(column)
         {
         }

         /// <summary>
         /// Read-only here: it casts the stored value to DsodDisplayItemTable and offers no setter.
         /// </summary>
         public new DsodDisplayItemTable Table
         {
            get { return (DsodDisplayItemTable) base.GetValue(); }
         }
      }
   }

   /// <summary>
   /// Typed table class for <c>DsodDisplayItem</c>.
   /// </summary>
   internal class DsodDisplayItemTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Uses the same shared schema as the view, so rows in this table carry the columns
      /// FillSchema defined.
      /// </summary>
      public DsodDisplayItemTable() : base(DsodDisplayItem.Schema)
      {
      }

      /// <summary>
      /// The parameter type restricts this method to DsodDisplayItem rows; the row is appended to
      /// the end of Rows.
      /// </summary>
      public void Add(DsodDisplayItem row)
      {
         this.Rows.Add(row);
      }

      /// <summary>
      /// Hides the base indexer and casts the row at the given position, so the index must lie
      /// within Rows.
      /// </summary>
      public new DsodDisplayItem this[int index]
      {
         get { return (DsodDisplayItem) Rows[index]; }
      }
   }

   /// <summary>
   /// Typed dataset class for <c>DsodDisplayItem</c>.
   /// </summary>
   internal class DsodDisplayItemDataSet : ElredorTypedDataSetBase
   {
      /// <summary>
      /// The single table this dataset owns, created in the constructor and returned by the
      /// DsodDisplayItemTable property.
      /// </summary>
      DsodDisplayItemTable table;

      public DsodDisplayItemDataSet()
      {
         // Creating and registering the table in the constructor means the property below never
         // returns null.
         table = new DsodDisplayItemTable();
         this.Tables.Add(table);
      }

      /// <summary>
      /// Browsable(false) keeps the property out of designer property grids, but code can still
      /// read it.
      /// </summary>
      [Browsable(false)]
      public DsodDisplayItemTable DsodDisplayItemTable
      {
         get { return table; }
      }
   }

   /// <summary>
   /// Typed datatable cursor class for <c>DsodDisplayItem</c>.
   /// </summary>
   internal class DsodDisplayItemCursor : ElredorDataTableCursorBase
   {
      /// <summary>
      /// Hidden from property grids and left out of designer-generated code, since the current row
      /// depends on the position at run time.
      /// </summary>
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public DsodDisplayItem Current
      {
         // Getting casts the currency manager's current item, and setting moves the position to
         // wherever the given row sits in the list.
         get { return (DsodDisplayItem) this.CurrencyManager.Current; }
         // IndexOf returns -1 for a row that is not in the list, and that value is passed to
         // Position as it is.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }

      /// <summary>
      /// Reads by list position and leaves the current position unchanged.
      /// </summary>
      public DsodDisplayItem this[int index]
      {
         get { return (DsodDisplayItem) this.CurrencyManager.List[index]; }
      }

      /// <summary>
      /// Private, so rows are appended to the bound list only from inside this cursor.
      /// </summary>
      private void Add(DsodDisplayItem dsodDisplayItem)
      {
         this.CurrencyManager.List.Add(dsodDisplayItem);
      }
   }

   /// <summary>
   /// View class for the <c>DsodGrouping</c> entity. 
   /// </summary>
   internal class DsodGrouping : Weltador.Elredor.Data.Typed.ElredorLUEntityView
   {
      /// <summary>
      /// Same lazy pattern as DsodDisplayItem: built on the first Schema read and shared by
      /// DsodGrouping rows and DsodGroupingTable.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// TemplateId is at this offset, GroupingNo at attributeOffset + 3, and FactItemId, the last
      /// own column, at attributeOffset + 5.
      /// </summary>
      private static int attributeOffset;

      public DsodGrouping() : base(DsodGrouping.Schema)
      {
      }

      public static new ElredorDataColumnCollection Schema
      {
         get
         {
            if (DsodGrouping.schema == null)
               DsodGrouping.FillSchema();
            return DsodGrouping.schema;
         }
      }

      private static void FillSchema()
      {
         // Takes the same parent schema and the same "DsodSet" first argument as the display item
         // schema; only the entity names and the term path differ.
         ElredorDataColumnCollection collection = new ElredorDataColumnCollection("DsodSet", "DsodGrouping", "DsodGrouping", Weltador.Elredor.Data.Typed.ElredorLUEntityView.Schema);
         DsodGrouping.schema = collection;
         collection.ObjectType = typeof (DsodGrouping);
         collection.TableType = typeof (DsodGroupingTable);
         collection.AggregateAttributeType = typeof (DsodGrouping.AggregateAttribute);
         collection.ArrayAttributeType = typeof (DsodGrouping.ArrayAttribute);
         collection.FormatString = "";
         collection.TermPath = "DsodSet.DsodGrouping";
         // Captured before the Add calls below, for the same reason as in DsodDisplayItem: getter
         // offsets count from here.
         DsodGrouping.attributeOffset = collection.Count;

         ElredorDataColumn column;

         // Attribute definitions...
         column = collection.Add("TemplateId", ElredorAttributeType.Text, "DsodSet.AbstractDsodGrouping.TemplateId", 1);
         // The key is TemplateId, DsodId, SetId and GroupingNo, so groupings that share the first
         // three values are told apart by GroupingNo.
         collection.PrimaryKey.Add(column);
         column = collection.Add("DsodId", ElredorAttributeType.Integer, "DsodSet.AbstractDsodGrouping.DsodId", 2);
         collection.PrimaryKey.Add(column);
         column = collection.Add("SetId", ElredorAttributeType.Integer, "DsodSet.AbstractDsodGrouping.SetId", 3);
         collection.PrimaryKey.Add(column);
         column = collection.Add("GroupingNo", ElredorAttributeType.Integer, "DsodSet.AbstractDsodGrouping.GroupingNo", 4);
         collection.PrimaryKey.Add(column);
         column = collection.Add("DimensionItemId", ElredorAttributeType.Text, "DsodSet.DsodGrouping.DimensionItemId", 5);
         column = collection.Add("FactItemId", ElredorAttributeType.Text, "DsodSet.DsodGrouping.FactItemId", 6);
      }

      public ElredorTextAttribute TemplateId
      {
         get { return (ElredorTextAttribute)base[attributeOffset]; }
      }

      public ElredorIntegerAttribute DsodId
      {
         get { return (ElredorIntegerAttribute)base[attributeOffset + 1]; }
      }

      public ElredorIntegerAttribute SetId
      {
         get { return (ElredorIntegerAttribute)base[attributeOffset + 2]; }
      }

      public ElredorIntegerAttribute GroupingNo
      {
         get { return (ElredorIntegerAttribute)base[attributeOffset + 3]; }
      }

      public ElredorTextAttribute DimensionItemId
      {
         get { return (ElredorTextAttribute)base[attributeOffset + 4]; }
      }

      public ElredorTextAttribute FactItemId
      {
         get { return (ElredorTextAttribute)base[attributeOffset + 5]; }
      }

      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column)
         {
         }

         /// <summary>
         /// Typed access to a single grouping: the getter casts GetValue, and the setter passes the
         /// row straight to SetValue.
         /// </summary>
         public new DsodGrouping Aggregate
         {
            get { return (DsodGrouping) base.GetValue(); }
            set { base.SetValue(value); }
         }
      }

      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public new DsodGroupingTable Table
         {
            get { return (DsodGroupingTable) base.GetValue(); }
         }
      }
   }

   /// <summary>
   /// Typed table class for <c>DsodGrouping</c>.
   /// </summary>
   internal class DsodGroupingTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Built from the shared DsodGrouping schema, so it holds the same six own columns as a
      /// DsodGrouping row.
      /// </summary>
      public DsodGroupingTable() : base(DsodGrouping.Schema)
      {
      }

      public void Add(DsodGrouping row)
      {
         this.Rows.Add(row);
      }

      public new DsodGrouping this[int index]
      {
         get { return (DsodGrouping) Rows[index]; }
      }
   }

   /// <summary>
   /// Typed dataset class for <c>DsodGrouping</c>.
   /// </summary>
   internal class DsodGroupingDataSet : ElredorTypedDataSetBase
   {
      DsodGroupingTable table;

      public DsodGroupingDataSet()
      {
         table = new DsodGroupingTable();
         this.Tables.Add(table);
      }

      [Browsable(false)]
      public DsodGroupingTable DsodGroupingTable
      {
         get { return table; }
      }
   }

   /// <summary>
   /// Typed datatable cursor class for <c>DsodGrouping</c>.
   /// </summary>
   internal class DsodGroupingCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public DsodGrouping Current
      {
         get { return (DsodGrouping) this.CurrencyManager.Current; }
         // A grouping not found in the list gives -1 from IndexOf, and that value is passed on as
         // the position.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }

      public DsodGrouping this[int index]
      {
         get { return (DsodGrouping) this.CurrencyManager.List[index]; }
      }

      private void Add(DsodGrouping dsodGrouping)
      {
         this.CurrencyManager.List.Add(dsodGrouping);
      }
   }

   /// <summary>
   /// View class for the <c>DsodSet</c> entity. 
   /// </summary>
   internal class DsodSet : Weltador.Elredor.Data.Typed.ElredorLUEntityView
   {
      /// <summary>
      /// Lazily built, shared schema for DsodSet rows and DsodSetTable, filled on the first Schema
      /// read.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// TemplateId is at this offset, and Sortings, the thirteenth own column, is at
      /// attributeOffset + 12.
      /// </summary>
      private static int attributeOffset;

      public DsodSet() : base(DsodSet.Schema)
      {
      }

      public static new ElredorDataColumnCollection Schema
      {
         get
         {
            if (DsodSet.schema == null)
               DsodSet.FillSchema();
            return DsodSet.schema;
         }
      }

      private static void FillSchema()
      {
         ElredorDataColumnCollection collection = new ElredorDataColumnCollection("DsodSet", "DsodSet", "DsodSet", Weltador.Elredor.Data.Typed.ElredorLUEntityView.Schema);
         DsodSet.schema = collection;
         collection.ObjectType = typeof (DsodSet);
         collection.TableType = typeof (DsodSetTable);
         collection.AggregateAttributeType = typeof (DsodSet.AggregateAttribute);
         collection.ArrayAttributeType = typeof (DsodSet.ArrayAttribute);
         collection.FormatString = "";
         collection.TermPath = "DsodSet.DsodSet";
         // Taken before any own column is added, so the thirteen getters below index from it in
         // Add order.
         DsodSet.attributeOffset = collection.Count;

         ElredorDataColumn column;

         // Attribute definitions...
         column = collection.Add("TemplateId", ElredorAttributeType.Text, "DsodSet.AbstractDsodSet.TemplateId", 1);
         // Only TemplateId, DsodId and SetId form the key here; the display item, grouping and
         // sorting keys repeat these three columns and add one more.
         collection.PrimaryKey.Add(column);
         column = collection.Add("DsodId", ElredorAttributeType.Integer, "DsodSet.AbstractDsodSet.DsodId", 2);
         collection.PrimaryKey.Add(column);
         column = collection.Add("SetId", ElredorAttributeType.Integer, "DsodSet.AbstractDsodSet.SetId", 3);
         collection.PrimaryKey.Add(column);
         column = collection.Add("CreatedBy", ElredorAttributeType.Text, "DsodSet.AbstractDsodSet.CreatedBy", 4);
         column = collection.Add("CreatedDate", ElredorAttributeType.TimeStamp, "DsodSet.AbstractDsodSet.CreatedDate", 5);
         // The enumeration wrapper type is set on the column that Add just returned; the
         // DsodSetCategory getter casts to that same type.
         column = collection.Add("DsodSetCategory", ElredorAttributeType.Enumeration, "DsodSet.DsodSet.DsodSetCategory", 6);
         column.EnumerationType = typeof (XlrDsodSetCategoryEnumerationAttribute);
         column = collection.Add("SourceType", ElredorAttributeType.Enumeration, "DsodSet.DsodSet.SourceType", 7);
         column.EnumerationType = typeof (XlrSourceTypeEnumerationAttribute);
         column = collection.Add("ExecuteSql", ElredorAttributeType.Boolean, "DsodSet.DsodSet.ExecuteSql", 8);
         column = collection.Add("LastExeTime", ElredorAttributeType.Number, "DsodSet.DsodSet.LastExeTime", 9);
         // Array columns are added without the trailing number the other columns get, and
         // ContainedRecordMeta names the schema of the rows they hold. Reading each child's Schema
         // here builds that child schema if it has not been built yet.
         column = collection.Add("DisplayItems", ElredorAttributeType.Array, "DsodSet.DsodSet.DisplayItems");
         column.ContainedRecordMeta = DsodDisplayItem.Schema;
         column = collection.Add("Criterias", ElredorAttributeType.Array, "DsodSet.DsodSet.Criterias");
         column.ContainedRecordMeta = DsodCriteria.Schema;
         column = collection.Add("Groupings", ElredorAttributeType.Array, "DsodSet.DsodSet.Groupings");
         column.ContainedRecordMeta = DsodGrouping.Schema;
         column = collection.Add("Sortings", ElredorAttributeType.Array, "DsodSet.DsodSet.Sortings");
         column.ContainedRecordMeta = DsodSorting.Schema;
      }

      public ElredorTextAttribute TemplateId
      {
         get { return (ElredorTextAttribute)base[attributeOffset]; }
      }

      public ElredorIntegerAttribute DsodId
      {
         get { return (ElredorIntegerAttribute)base[attributeOffset + 1]; }
      }

      public ElredorIntegerAttribute SetId
      {
         get { return (ElredorIntegerAttribute)base[attributeOffset + 2]; }
      }

      public ElredorTextAttribute CreatedBy
      {
         get { return (ElredorTextAttribute)base[attributeOffset + 3]; }
      }

      public ElredorTimeStampAttribute CreatedDate
      {
         // A TimeStamp column, so the attribute type here is ElredorTimeStampAttribute rather than
         // text.
         get { return (ElredorTimeStampAttribute)base[attributeOffset + 4]; }
      }

      /// <summary>
      /// Casts to the enumeration wrapper type that FillSchema sets as EnumerationType on this
      /// column; the two types must stay in step.
      /// </summary>
      public XlrDsodSetCategoryEnumerationAttribute DsodSetCategory
      {
         get { return (XlrDsodSetCategoryEnumerationAttribute)base[attributeOffset + 5]; }
      }

      public XlrSourceTypeEnumerationAttribute SourceType
      {
         get { return (XlrSourceTypeEnumerationAttribute)base[attributeOffset + 6]; }
      }

      public ElredorBoolAttribute ExecuteSql
      {
         get { return (ElredorBoolAttribute)base[attributeOffset + 7]; }
      }

      public ElredorNumberAttribute LastExeTime
      {
         // A Number column, read as ElredorNumberAttribute rather than as an integer.
         get { return (ElredorNumberAttribute)base[attributeOffset + 8]; }
      }

      /// <summary>
      /// Returns the child rows' array wrapper, whose Table property gives those rows as a
      /// DsodDisplayItemTable.
      /// </summary>
      public DsodDisplayItem.ArrayAttribute DisplayItems
      {
         get { return (DsodDisplayItem.ArrayAttribute)base[attributeOffset + 9]; }
      }

      /// <summary>
      /// Offset 10 matches Criterias being the eleventh own column; its wrapper type comes from
      /// DsodCriteria.
      /// </summary>
      public DsodCriteria.ArrayAttribute Criterias
      {
         get { return (DsodCriteria.ArrayAttribute)base[attributeOffset + 10]; }
      }

      public DsodGrouping.ArrayAttribute Groupings
      {
         get { return (DsodGrouping.ArrayAttribute)base[attributeOffset + 11]; }
      }

      public DsodSorting.ArrayAttribute Sortings
      {
         get { return (DsodSorting.ArrayAttribute)base[attributeOffset + 12]; }
      }

      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column)
         {
         }

         /// <summary>
         /// Typed access to a single set: the getter casts GetValue to DsodSet, and the setter
         /// passes the value to SetValue.
         /// </summary>
         public new DsodSet Aggregate
         {
            get { return (DsodSet) base.GetValue(); }
            set { base.SetValue(value); }
         }
      }

      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public new DsodSetTable Table
         {
            get { return (DsodSetTable) base.GetValue(); }
         }
      }
   }

   /// <summary>
   /// Typed table class for <c>DsodSet</c>.
   /// </summary>
   internal class DsodSetTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Built from the DsodSet schema, so each row here also carries the four array columns that
      /// hold child rows.
      /// </summary>
      public DsodSetTable() : base(DsodSet.Schema)
      {
      }

      public void Add(DsodSet row)
      {
         this.Rows.Add(row);
      }

      public new DsodSet this[int index]
      {
         get { return (DsodSet) Rows[index]; }
      }
   }

   /// <summary>
   /// Typed dataset class for <c>DsodSet</c>.
   /// </summary>
   internal class DsodSetDataSet : ElredorTypedDataSetBase
   {
      DsodSetTable table;

      public DsodSetDataSet()
      {
         table = new DsodSetTable();
         this.Tables.Add(table);
      }

      [Browsable(false)]
      public DsodSetTable DsodSetTable
      {
         get { return table; }
      }
   }

   /// <summary>
   /// Typed datatable cursor class for <c>DsodSet</c>.
   /// </summary>
   internal class DsodSetCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public DsodSet Current
      {
         get { return (DsodSet) this.CurrencyManager.Current; }
         // A set not found in the list gives -1 from IndexOf, and that value is passed on as the
         // position.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }

      public DsodSet this[int index]
      {
         get { return (DsodSet) this.CurrencyManager.List[index]; }
      }

      /// <summary>
      /// Private, so sets are appended to the bound list only from inside this cursor.
      /// </summary>
      private void Add(DsodSet dsodSet)
      {
         this.CurrencyManager.List.Add(dsodSet);
      }
   }

   /// <summary>
   /// View class for the <c>DsodSorting</c> entity. 
   /// </summary>
   internal class DsodSorting : Weltador.Elredor.Data.Typed.ElredorLUEntityView
   {
      /// <summary>
      /// Shared, lazily built schema for DsodSorting rows and DsodSortingTable.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// TemplateId is at this offset, SortingNo at attributeOffset + 3, and AscendingSort at
      /// attributeOffset + 6.
      /// </summary>
      private static int attributeOffset;

      public DsodSorting() : base(DsodSorting.Schema)
      {
      }

      public static new ElredorDataColumnCollection Schema
      {
         get
         {
            if (DsodSorting.schema == null)
               DsodSorting.FillSchema();
            return DsodSorting.schema;
         }
      }

      private static void FillSchema()
      {
         ElredorDataColumnCollection collection = new ElredorDataColumnCollection("DsodSet", "DsodSorting", "DsodSorting", Weltador.Elredor.Data.Typed.ElredorLUEntityView.Schema);
         DsodSorting.schema = collection;
         collection.ObjectType = typeof (DsodSorting);
         collection.TableType = typeof (DsodSortingTable);
         collection.AggregateAttributeType = typeof (DsodSorting.AggregateAttribute);
         collection.ArrayAttributeType = typeof (DsodSorting.ArrayAttribute);
         collection.FormatString = "";
         collection.TermPath = "DsodSet.DsodSorting";
         // Captured before the first Add; changing the Add order below means changing every getter
         // offset to match.
         DsodSorting.attributeOffset = collection.Count;

         ElredorDataColumn column;

         // Attribute definitions...
         column = collection.Add("TemplateId", ElredorAttributeType.Text, "DsodSet.AbstractDsodSorting.TemplateId", 1);
         // The key is TemplateId, DsodId, SetId and SortingNo, so sortings that share the first
         // three values are told apart by SortingNo.
         collection.PrimaryKey.Add(column);
         column = collection.Add("DsodId", ElredorAttributeType.Integer, "DsodSet.AbstractDsodSorting.DsodId", 2);
         collection.PrimaryKey.Add(column);
         column = collection.Add("SetId", ElredorAttributeType.Integer, "DsodSet.AbstractDsodSorting.SetId", 3);
         collection.PrimaryKey.Add(column);
         column = collection.Add("SortingNo", ElredorAttributeType.Integer, "DsodSet.AbstractDsodSorting.SortingNo", 4);
         collection.PrimaryKey.Add(column);
         column = collection.Add("DimensionItemId", ElredorAttributeType.Text, "DsodSet.DsodSorting.DimensionItemId", 5);
         column = collection.Add("FactItemId", ElredorAttributeType.Text, "DsodSet.DsodSorting.FactItemId", 6);
         // A Boolean column that the AscendingSort getter reads as ElredorBoolAttribute.
         column = collection.Add("AscendingSort", ElredorAttributeType.Boolean, "DsodSet.DsodSorting.AscendingSort", 7);
      }

      public ElredorTextAttribute TemplateId
      {
         get { return (ElredorTextAttribute)base[attributeOffset]; }
      }

      public ElredorIntegerAttribute DsodId
      {
         get { return (ElredorIntegerAttribute)base[attributeOffset + 1]; }
      }

      public ElredorIntegerAttribute SetId
      {
         get { return (ElredorIntegerAttribute)base[attributeOffset + 2]; }
      }

      public ElredorIntegerAttribute SortingNo
      {
         get { return (ElredorIntegerAttribute)base[attributeOffset + 3]; }
      }

      public ElredorTextAttribute DimensionItemId
      {
         get { return (ElredorTextAttribute)base[attributeOffset + 4]; }
      }

      public ElredorTextAttribute FactItemId
      {
         get { return (ElredorTextAttribute)base[attributeOffset + 5]; }
      }

      public ElredorBoolAttribute AscendingSort
      {
         get { return (ElredorBoolAttribute)base[attributeOffset + 6]; }
      }

      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column)
         {
         }

         /// <summary>
         /// Typed access to a single sorting: the getter casts GetValue, and the setter passes the
         /// row to SetValue.
         /// </summary>
         public new DsodSorting Aggregate
         {
            get { return (DsodSorting) base.GetValue(); }
            set { base.SetValue(value); }
         }
      }

      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public new DsodSortingTable Table
         {
            get { return (DsodSortingTable) base.GetValue(); }
         }
      }
   }

   /// <summary>
   /// Typed table class for <c>DsodSorting</c>.
   /// </summary>
   internal class DsodSortingTable : ElredorTypedDataTableBase
   {
      public DsodSortingTable() : base(DsodSorting.Schema)
      {
      }

      public void Add(DsodSorting row)
      {
         this.Rows.Add(row);
      }

      public new DsodSorting this[int index]
      {
         get { return (DsodSorting) Rows[index]; }
      }
   }

   /// <summary>
   /// Typed dataset class for <c>DsodSorting</c>.
   /// </summary>
   internal class DsodSortingDataSet : ElredorTypedDataSetBase
   {
      DsodSortingTable table;

      public DsodSortingDataSet()
      {
         table = new DsodSortingTable();
         this.Tables.Add(table);
      }

      [Browsable(false)]
      public DsodSortingTable DsodSortingTable
      {
         get { return table; }
      }
   }

   /// <summary>
   /// Typed datatable cursor class for <c>DsodSorting</c>.
   /// </summary>
   internal class DsodSortingCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public DsodSorting Current
      {
         get { return (DsodSorting) this.CurrencyManager.Current; }
         // A sorting not in the list gives -1 from IndexOf, and that value is passed on as the
         // position.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }

      public DsodSorting this[int index]
      {
         get { return (DsodSorting) this.CurrencyManager.List[index]; }
      }

      private void Add(DsodSorting dsodSorting)
      {
         this.CurrencyManager.List.Add(dsodSorting);
      }
   }
   
   /// <summary>
   /// View class for the <c>DsodStructureRequest</c> entity. 
   /// </summary>
   internal class DsodStructureRequest : Weltador.Elredor.Data.Typed.ElredorLUEntityView
   {
      /// <summary>
      /// Shared, lazily built schema for DsodStructureRequest rows and DsodStructureRequestTable.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;

      public DsodStructureRequest() : base(DsodStructureRequest.Schema)
      {
      }

      public static new ElredorDataColumnCollection Schema
      {
         get
         {
            if (DsodStructureRequest.schema == null)
               DsodStructureRequest.FillSchema();
            return DsodStructureRequest.schema;
         }
      }

      private static void FillSchema()
      {
         // Unlike the other four schemas, both the first argument and the term path use "Dsod"
         // rather than "DsodSet".
         ElredorDataColumnCollection collection = new ElredorDataColumnCollection("Dsod", "DsodStructureRequest", "DsodStructureRequest", Weltador.Elredor.Data.Typed.ElredorLUEntityView.Schema);
         DsodStructureRequest.schema = collection;
         collection.ObjectType = typeof (DsodStructureRequest);
         collection.TableType = typeof (DsodStructureRequestTable);
         collection.AggregateAttributeType = typeof (DsodStructureRequest.AggregateAttribute);
         collection.ArrayAttributeType = typeof (DsodStructureRequest.ArrayAttribute);
         collection.FormatString = "";
         collection.TermPath = "Dsod.DsodStructureRequest";
         // Captured before the three key columns are added, so StructureRequestId ends up at
         // attributeOffset + 2.
         DsodStructureRequest.attributeOffset = collection.Count;

         ElredorDataColumn column;

         // Attribute definitions...
         column = collection.Add("TemplateId", ElredorAttributeType.Text, "Dsod.AbstractDsodStructureRequest.TemplateId", 1);
         // TemplateId, DsodId and StructureRequestId are all key columns, and this entity adds no
         // other attributes.
         collection.PrimaryKey.Add(column);
         column = collection.Add("DsodId", ElredorAttributeType.Integer, "Dsod.AbstractDsodStructureRequest.DsodId", 2);
         collection.PrimaryKey.Add(column);
         column = collection.Add("StructureRequestId", ElredorAttributeType.Integer, "Dsod.AbstractDsodStructureRequest.StructureRequestId", 3);
         collection.PrimaryKey.Add(column);
      }

      public ElredorTextAttribute TemplateId
      {
         get { return (ElredorTextAttribute)base[attributeOffset]; }
      }

      public ElredorIntegerAttribute DsodId
      {
         get { return (ElredorIntegerAttribute)base[attributeOffset + 1]; }
      }

      public ElredorIntegerAttribute StructureRequestId
      {
         get { return (ElredorIntegerAttribute)base[attributeOffset + 2]; }
      }

      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column)
         {
         }

         /// <summary>
         /// Typed access to a single structure request: the getter casts GetValue, and the setter
         /// passes the row to SetValue.
         /// </summary>
         public new DsodStructureRequest Aggregate
         {
            get { return (DsodStructureRequest) base.GetValue(); }
            set { base.SetValue(value); }
         }
      }

      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public new DsodStructureRequestTable Table
         {
            get { return (DsodStructureRequestTable) base.GetValue(); }
         }
      }
   }

   /// <summary>
   /// Typed table class for <c>DsodStructureRequest</c>.
   /// </summary>
   internal class DsodStructureRequestTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Built from the DsodStructureRequest schema, so it holds only the three key columns as its
      /// own.
      /// </summary>
      public DsodStructureRequestTable() : base(DsodStructureRequest.Schema)
      {
      }

      public void Add(DsodStructureRequest row)
      {
         this.Rows.Add(row);
      }

      /// <summary>
      /// Hides the base indexer and casts the row at the given position, which must lie within
      /// Rows.
      /// </summary>
      public new DsodStructureRequest this[int index]
      {
         get { return (DsodStructureRequest) Rows[index]; }
      }
   }

   /// <summary>
   /// Typed dataset class for <c>DsodStructureRequest</c>.
   /// </summary>
   internal class DsodStructureRequestDataSet : ElredorTypedDataSetBase
   {
      DsodStructureRequestTable table;

      public DsodStructureRequestDataSet()
      {
         // The table is created and added to Tables here, so the DsodStructureRequestTable
         // property always returns this same instance.
         table = new DsodStructureRequestTable();
         this.Tables.Add(table);
      }

      [Browsable(false)]
      public DsodStructureRequestTable DsodStructureRequestTable
      {
         get { return table; }
      }
   }
}
