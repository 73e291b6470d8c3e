/*
 * Defines typed rows, tables, data sets and cursors for jobs, job history and job properties on
 * the Elredor data framework. Each row type builds one static column schema on first use, layered
 * on an inherited base schema. It reads its own columns by a fixed offset past the inherited ones.
 * A table is created from that schema and casts its rows back to the row type, and a data set
 * wraps exactly one such table. A cursor casts the items of its base class's CurrencyManager list
 * to the row type.
 */
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Weltador.Application.AiimJobManagement
{
    #region AiimJobTable
    /// <summary>
    /// Typed table whose columns come from AiimJob.Schema; rows are stored in and read back from
    /// the base Rows collection as AiimJob.
    /// </summary>
    public class AiimJobTable : ElredorTypedDataTableBase
    {
        public AiimJobTable() : base(AiimJob.Schema)
        {
        }

        /// <summary>
        /// Appends the row straight to Rows; no key or schema check is made here.
        /// </summary>
        public void Add(AiimJob row)
        {
            Rows.Add(row);
        }

        /// <summary>
        /// Indexer of the table 
        /// </summary>
        public new AiimJob this[int index]
        {
            get
            {
                // The cast throws InvalidCastException if Rows holds a row of any other type.
                return (AiimJob)(Rows[index]);
            }
        }
    }
    #endregion

    #region AiimJobDataSet
    /// <summary>
    /// Data set holding a single AiimJobTable, created in the constructor and registered in Tables
    /// so the base class sees it.
    /// </summary>
    public class AiimJobDataSet : ElredorTypedDataSetBase
    {
        private AiimJobTable table;

        public AiimJobDataSet()
        {
            table = new AiimJobTable();
            Tables.Add(table);
        }

        /// <summary>
        /// Used for trading data between server and client.
        /// </summary>
        [Browsable(false)]
        public AiimJobTable AiimJobTable
        {
            get
            {
                // Returns the instance the constructor added to Tables; the field is not assigned
                // anywhere else.
                return table;
            }
        }
    }
    #endregion

    #region AiimJobCursor 1
    /// <summary>
    /// Cursor that exposes the base class's CurrencyManager as AiimJob rows, reading and moving the
    /// current position of whatever list it is bound to.
    /// </summary>
    public class AiimJobCursor : ElredorDataTableCursorBase
    {

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AiimJob Current
        {
            get
            {
                // Casts the CurrencyManager's current item, so the bound list must hold AiimJob
                // rows.
                return (AiimJob)(CurrencyManager.Current);
            }
            set
            {
                // Moves the position to the row's index in the bound list; IList.IndexOf returns
                // -1 for a row that is not in that list.
                CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
            }
        }

        /// <summary>
        /// The indexer of the AiimJob table.
        /// </summary>
        public new AiimJob this[int index]
        {
            get
            {
                // Indexes the CurrencyManager's list rather than a table's Rows.
                return (AiimJob)(CurrencyManager.List[index]);
            }
        }

        private void Add(AiimJob aiimJob)
        {
            CurrencyManager.List.Add(aiimJob);
        }
    }
    #endregion

    #region AiimJobHistory
    /// <summary>
    /// Row type for one job history entry. Its columns follow the columns inherited from
    /// ElredorLUEntityView.Schema.
    /// </summary>
    public class AiimJobHistory : ElredorLUEntityView
    {
        /// <summary>
        /// Shared by every AiimJobHistory and AiimJobHistoryTable; null until Schema is first read.
        /// </summary>
        private static ElredorDataColumnCollection schema;
        /// <summary>
        /// Number of columns inherited from ElredorLUEntityView.Schema, set in FillSchema; every
        /// accessor adds its own index to it.
        /// </summary>
        private static int attributeOffset;

        /// <summary>
        /// Reading Schema here runs FillSchema on first construction, so attributeOffset is set
        /// before any accessor of an instance can run.
        /// </summary>
        public AiimJobHistory() : base(Schema)
        {
        }

        public static ElredorDataColumnCollection Schema
        {
            get
            {
                // The schema is built only once; later reads return the same collection.
                if (schema == null)
                {
                    FillSchema();
                }
                return schema;
            }
        }

        private static void FillSchema()
        {
            // Initialize schema columns
            ElredorDataColumn column;

            // The new collection starts with the columns of ElredorLUEntityView.Schema, so this
            // type's columns are appended after them.
            schema = new ElredorDataColumnCollection("AiimJobHistory", "AiimJobHistory", "AiimJobHistory", ElredorLUEntityView.Schema);
            schema.ObjectType = typeof(AiimJobHistory);
            // The casts to AiimJobHistory, AiimJobHistoryTable and the nested attribute types rely
            // on the framework building the types registered here.
            schema.TableType = typeof(AiimJobHistoryTable);
            schema.AggregateAttributeType = typeof(AggregateAttribute);
            schema.ArrayAttributeType = typeof(ArrayAttribute);
            schema.FormatString = "";
            schema.TermPath = "AiimJobHistory.AiimJobHistory";
            // Initialize columns.
            attributeOffset = schema.Count;
            // attributeOffset was taken just before this Add, so JobId lands at attributeOffset +
            // 0 and each later Add moves one place on; the accessors below must keep this order.
            column = schema.Add("JobId", ElredorAttributeType.Text, "AiimJobHistory.AiimJobHistory.JobId", 1);
            // JobId and SeqNo together form the primary key, so one JobId can have many history
            // rows told apart by SeqNo.
            schema.PrimaryKey.Add(column);
            column = schema.Add("SeqNo", ElredorAttributeType.Number, "AiimJobHistory.AiimJobHistory.SeqNo", 2);
            schema.PrimaryKey.Add(column);
            // Every column after JobId is flagged NoInsert, while JobId keeps its default flags.
            column.Flags = ElredorColumnProperties.NoInsert;
            column = schema.Add("CreatedBy", ElredorAttributeType.Text, "AiimJobHistory.AiimJobHistory.CreatedBy", 3);
            column.Flags = ElredorColumnProperties.NoInsert;
            column = schema.Add("CreatedDate", ElredorAttributeType.TimeStamp, "AiimJobHistory.AiimJobHistory.CreatedDate", 4);
            column.Flags = ElredorColumnProperties.NoInsert;
            column = schema.Add("Action", ElredorAttributeType.Text, "AiimJobHistory.AiimJobHistory.Action", 5);
            column.Flags = ElredorColumnProperties.NoInsert;
            column = schema.Add("Info", ElredorAttributeType.Text, "AiimJobHistory.AiimJobHistory.Info", 6);
            column.Flags = ElredorColumnProperties.NoInsert;
        }

        // Attribute Properties
        public ElredorTextAttribute JobId
        {
            // Worked example: if the inherited schema holds 4 columns, attributeOffset is 4, JobId
            // reads this[4] and Info reads this[9].
            get { return (ElredorTextAttribute)this[attributeOffset + 0]; }
        }

        public ElredorNumberAttribute SeqNo
        {
            get { return (ElredorNumberAttribute)this[attributeOffset + 1]; }
        }

        public ElredorTextAttribute CreatedBy
        {
            get { return (ElredorTextAttribute)this[attributeOffset + 2]; }
        }

        public ElredorTimeStampAttribute CreatedDate
        {
            get { return (ElredorTimeStampAttribute)this[attributeOffset + 3]; }
        }

        public ElredorTextAttribute Action
        {
            get { return (ElredorTextAttribute)this[attributeOffset + 4]; }
        }

        public ElredorTextAttribute Info
        {
            // Offset 5 matches Info being the sixth column added in FillSchema; reordering the
            // Adds would make these casts fail or read the wrong column.
            get { return (ElredorTextAttribute)this[attributeOffset + 5]; }
        }

        // Aggregate Type
        public class AggregateAttribute : ElredorAggregateAttribute
        {
            public AggregateAttribute(ElredorDataColumn column) : base(column) { }
            /// <summary>
            /// Typed view of a column holding one AiimJobHistory; the getter casts whatever
            /// GetValue returns.
            /// </summary>
            public new AiimJobHistory Aggregate
            {
                get { return (AiimJobHistory)this.GetValue(); }
                set { this.SetValue(value); }
            }
        }

        // Array Type
        public class ArrayAttribute : ElredorArrayAttribute
        {
            public ArrayAttribute(ElredorDataColumn column) : base(column) { }
            /// <summary>
            /// Typed view of a column holding a whole AiimJobHistoryTable.
            /// </summary>
            public new AiimJobHistoryTable Table
            {
                get { return (AiimJobHistoryTable)this.GetValue(); }
            }
        }
    }
    #endregion

    #region AiimJobHistoryTable
    /// <summary>
    /// Table built from AiimJobHistory.Schema, so constructing one also builds that schema if it
    /// has not been read yet.
    /// </summary>
    public class AiimJobHistoryTable : ElredorTypedDataTableBase
    {
        public AiimJobHistoryTable() : base(AiimJobHistory.Schema)
        {
        }

        public void Add(AiimJobHistory row)
        {
            Rows.Add(row);
        }

        /// <summary>
        /// Indexer of the table 
        /// </summary>
        public new AiimJobHistory this[int index]
        {
            get
            {
                // Throws InvalidCastException if Rows holds anything other than an AiimJobHistory.
                return (AiimJobHistory)(Rows[index]);
            }
        }
    }
    #endregion

    #region AiimJobHistoryDataSet
    /// <summary>
    /// Data set holding a single AiimJobHistoryTable, created and registered in the constructor.
    /// </summary>
    public class AiimJobHistoryDataSet : ElredorTypedDataSetBase
    {
        private AiimJobHistoryTable table;

        public AiimJobHistoryDataSet()
        {
            table = new AiimJobHistoryTable();
            Tables.Add(table);
        }

        /// <summary>
        /// Used for trading data between server and client.
        /// </summary>
        [Browsable(false)]
        public AiimJobHistoryTable AiimJobHistoryTable
        {
            get
            {
                return table;
            }
        }
    }
    #endregion

    #region AiimJobHistoryCursor 1
    /// <summary>
    /// Cursor that views the base CurrencyManager's list as AiimJobHistory rows.
    /// </summary>
    public class AiimJobHistoryCursor : ElredorDataTableCursorBase
    {

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AiimJobHistory Current
        {
            get
            {
                return (AiimJobHistory)(CurrencyManager.Current);
            }
            set
            {
                // Positions on the row's index in the bound list; IList.IndexOf returns -1 for a
                // row not found there.
                CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
            }
        }

        /// <summary>
        /// The indexer of the AiimJobHistory table.
        /// </summary>
        public new AiimJobHistory this[int index]
        {
            get
            {
                return (AiimJobHistory)(CurrencyManager.List[index]);
            }
        }

        private void Add(AiimJobHistory aiimJobHistory)
        {
            CurrencyManager.List.Add(aiimJobHistory);
        }
    }
    #endregion

    #region AiimJobProperties
    /// <summary>
    /// Row type for one job property entry. Its columns follow the columns inherited from
    /// ElredorLUEntityView.Schema.
    /// </summary>
    public class AiimJobProperties : ElredorLUEntityView
    {
        /// <summary>
        /// Shared schema for every AiimJobProperties row and table; null until Schema is first
        /// read.
        /// </summary>
        private static ElredorDataColumnCollection schema;
        /// <summary>
        /// Number of inherited columns; the five accessors below add 0 to 4 to it.
        /// </summary>
        private static int attributeOffset;

        /// <summary>
        /// Reading Schema here ensures FillSchema has set attributeOffset before any accessor is
        /// used.
        /// </summary>
        public AiimJobProperties() : base(Schema)
        {
        }

        public static ElredorDataColumnCollection Schema
        {
            get
            {
                if (schema == null)
                {
                    FillSchema();
                }
                return schema;
            }
        }

        private static void FillSchema()
        {
            // Initialize schema columns
            ElredorDataColumn column;

            // Appends to ElredorLUEntityView.Schema in the same way as AiimJobHistory, but
            // registers this type's own table and attribute types.
            schema = new ElredorDataColumnCollection("AiimJobProperties", "AiimJobProperties", "AiimJobProperties", ElredorLUEntityView.Schema);
            schema.ObjectType = typeof(AiimJobProperties);
            schema.TableType = typeof(AiimJobPropertiesTable);
            schema.AggregateAttributeType = typeof(AggregateAttribute);
            schema.ArrayAttributeType = typeof(ArrayAttribute);
            schema.FormatString = "";
            schema.TermPath = "AiimJobProperties.AiimJobProperties";
            // Initialize columns.
            attributeOffset = schema.Count;
            // JobId, Process, Key and SubGroup all join the primary key, so a row is identified by
            // all four; Value is the only column outside the key.
            column = schema.Add("JobId", ElredorAttributeType.Text, "AiimJobProperties.AiimJobProperties.JobId", 1);
            schema.PrimaryKey.Add(column);
            column = schema.Add("Process", ElredorAttributeType.Text, "AiimJobProperties.AiimJobProperties.Process", 2);
            schema.PrimaryKey.Add(column);
            // Every column after JobId is flagged NoInsert, including the key columns Process, Key
            // and SubGroup.
            column.Flags = ElredorColumnProperties.NoInsert;
            column = schema.Add("Key", ElredorAttributeType.Text, "AiimJobProperties.AiimJobProperties.Key", 3);
            schema.PrimaryKey.Add(column);
            column.Flags = ElredorColumnProperties.NoInsert;
            column = schema.Add("SubGroup", ElredorAttributeType.Text, "AiimJobProperties.AiimJobProperties.SubGroup", 4);
            schema.PrimaryKey.Add(column);
            column.Flags = ElredorColumnProperties.NoInsert;
            column = schema.Add("Value", ElredorAttributeType.Text, "AiimJobProperties.AiimJobProperties.Value", 5);
            column.Flags = ElredorColumnProperties.NoInsert;
        }

        // Attribute Properties
        public ElredorTextAttribute JobId
        {
            // Worked example: with 4 inherited columns, JobId reads this[4] and Value reads
            // this[8].
            get { return (ElredorTextAttribute)this[attributeOffset + 0]; }
        }

        public ElredorTextAttribute Process
        {
            get { return (ElredorTextAttribute)this[attributeOffset + 1]; }
        }

        public ElredorTextAttribute Key
        {
            get { return (ElredorTextAttribute)this[attributeOffset + 2]; }
        }

        public ElredorTextAttribute SubGroup
        {
            get { return (ElredorTextAttribute)this[attributeOffset + 3]; }
        }

        public ElredorTextAttribute Value
        {
            get { return (ElredorTextAttribute)this[attributeOffset + 4]; }
        }

        // Aggregate Type
        public class AggregateAttribute : ElredorAggregateAttribute
        {
            public AggregateAttribute(ElredorDataColumn column) : base(column) { }
            public new AiimJobProperties Aggregate
            {
                // The getter casts GetValue's result to AiimJobProperties; the setter hands the
                // row to SetValue.
                get { return (AiimJobProperties)this.GetValue(); }
                set { this.SetValue(value); }
            }
        }

        // Array Type
        public class ArrayAttribute : ElredorArrayAttribute
        {
            public ArrayAttribute(ElredorDataColumn column) : base(column) { }
            public new AiimJobPropertiesTable Table
            {
                // Casts to the type registered as TableType in FillSchema.
                get { return (AiimJobPropertiesTable)this.GetValue(); }
            }
        }
    }
    #endregion

    #region AiimJobPropertiesTable
    /// <summary>
    /// Table built from AiimJobProperties.Schema, which is built here on first use.
    /// </summary>
    public class AiimJobPropertiesTable : ElredorTypedDataTableBase
    {
        public AiimJobPropertiesTable() : base(AiimJobProperties.Schema)
        {
        }

        /// <summary>
        /// Appends the row directly to Rows; no key check is made here.
        /// </summary>
        public void Add(AiimJobProperties row)
        {
            Rows.Add(row);
        }

        /// <summary>
        /// Indexer of the table 
        /// </summary>
        public new AiimJobProperties this[int index]
        {
            get
            {
                return (AiimJobProperties)(Rows[index]);
            }
        }
    }
    #endregion

    #region AiimJobPropertiesDataSet
    public class AiimJobPropertiesDataSet : ElredorTypedDataSetBase
    {
        private AiimJobPropertiesTable table;

        public AiimJobPropertiesDataSet()
        {
            // The only place the table is created; the property below returns this instance.
            table = new AiimJobPropertiesTable();
            Tables.Add(table);
        }

        /// <summary>
        /// Used for trading data between server and client.
        /// </summary>
        [Browsable(false)]
        public AiimJobPropertiesTable AiimJobPropertiesTable
        {
            get
            {
                return table;
            }
        }
    }
    #endregion

    #region AiimJobPropertiesCursor 1
    /// <summary>
    /// Cursor that views the base CurrencyManager's list as AiimJobProperties rows.
    /// </summary>
    public class AiimJobPropertiesCursor : ElredorDataTableCursorBase
    {

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AiimJobProperties Current
        {
            get
            {
                return (AiimJobProperties)(CurrencyManager.Current);
            }
            set
            {
                // Finds the row in the bound list and moves the position there; IndexOf yields -1
                // when the row is absent.
                CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
            }
        }

        /// <summary>
        /// The indexer of the AiimJobProperties table.
        /// </summary>
        public new AiimJobProperties this[int index]
        {
            get
            {
                // Indexes the CurrencyManager's list rather than a table's Rows.
                return (AiimJobProperties)(CurrencyManager.List[index]);
            }
        }

        private void Add(AiimJobProperties aiimJobProperties)
        {
            CurrencyManager.List.Add(aiimJobProperties);
        }
    }
    #endregion
}
