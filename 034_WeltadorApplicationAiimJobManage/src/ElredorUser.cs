/*
 * Defines the typed user row, its table, data set and cursor on the Elredor data framework.
 * ElredorUser's static schema is built on first read. It appends nine scalar columns and a
 * Properties array to the inherited columns, and builds ElredorUserProperty.Schema as the layout
 * of that array. Accessors read columns by attributeOffset plus a fixed index, so their order must
 * match the Add calls. The table, data set and cursor cast rows or list items back to ElredorUser.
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
    #region ElredorUser
    /// <summary>
    /// Row type for a user. Its own columns follow those from ElredorLUEntityView.Schema, and it holds
    /// a nested array of ElredorUserProperty rows.
    /// </summary>
    public class ElredorUser : ElredorLUEntityView
    {
        /// <summary>
        /// Shared by every ElredorUser and ElredorUserTable; null until Schema is first read.
        /// </summary>
        private static ElredorDataColumnCollection schema;
        /// <summary>
        /// Number of columns inherited from ElredorLUEntityView.Schema, taken in FillSchema before
        /// this type's own columns are added.
        /// </summary>
        private static int attributeOffset;

        /// <summary>
        /// Reading Schema here means FillSchema has run, and attributeOffset is set, before any
        /// accessor of this row can be used.
        /// </summary>
        public ElredorUser() : base(Schema)
        {
        }

        /// <summary>
        /// Built on the first read. Building it also builds ElredorUserProperty.Schema through the
        /// Properties column.
        /// </summary>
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

            // The new collection starts with the inherited columns, so every column added below
            // follows them.
            schema = new ElredorDataColumnCollection("AiimJobManagementGroup", "ElredorUser", "ElredorUser", ElredorLUEntityView.Schema);
            schema.ObjectType = typeof(ElredorUser);
            // ElredorUserTable and the nested attribute classes cast to the table, aggregate and
            // array types registered here.
            schema.TableType = typeof(ElredorUserTable);
            schema.AggregateAttributeType = typeof(AggregateAttribute);
            schema.ArrayAttributeType = typeof(ArrayAttribute);
            schema.FormatString = "";
            schema.TermPath = "AiimJobManagementGroup.ElredorUser";
            // Initialize columns.
            attributeOffset = schema.Count;
            // Identity alone is the primary key, and it is flagged NoInsert.
            column = schema.Add("Identity", ElredorAttributeType.Text, "AiimJobManagementGroup.ElredorUser.Identity", 1);
            schema.PrimaryKey.Add(column);
            column.Flags = ElredorColumnProperties.NoInsert;
            // OraclePassword and ExpirePassword are flagged NoModify, whereas Identity and
            // Description are flagged NoInsert.
            column = schema.Add("OraclePassword", ElredorAttributeType.Text, "AiimJobManagementGroup.ElredorUser.OraclePassword", 2);
            column.Flags = ElredorColumnProperties.NoModify;
            column = schema.Add("ExpirePassword", ElredorAttributeType.Boolean, "AiimJobManagementGroup.ElredorUser.ExpirePassword", 3);
            column.Flags = ElredorColumnProperties.NoModify;
            column = schema.Add("Description", ElredorAttributeType.Text, "AiimJobManagementGroup.ElredorUser.Description", 4);
            column.Flags = ElredorColumnProperties.NoInsert;
            // OracleUser through ValidTo are given no flags, so they keep the column's default
            // flags.
            column = schema.Add("OracleUser", ElredorAttributeType.Text, "AiimJobManagementGroup.ElredorUser.OracleUser", 5);
            column = schema.Add("WebUser", ElredorAttributeType.Text, "AiimJobManagementGroup.ElredorUser.WebUser", 6);
            column = schema.Add("Active", ElredorAttributeType.Boolean, "AiimJobManagementGroup.ElredorUser.Active", 7);
            column = schema.Add("ValidFrom", ElredorAttributeType.Date, "AiimJobManagementGroup.ElredorUser.ValidFrom", 8);
            column = schema.Add("ValidTo", ElredorAttributeType.Date, "AiimJobManagementGroup.ElredorUser.ValidTo", 9);
            // Properties is added without the trailing number the scalar columns pass; it is the
            // tenth column and is read at attributeOffset + 9.
            column = schema.Add("Properties", ElredorAttributeType.Array, "AiimJobManagementGroup.ElredorUser.Properties");
            // Gives the nested rows their column layout. This reads ElredorUserProperty.Schema, so
            // that schema is built at this point.
            column.ContainedRecordMeta = ElredorUserProperty.Schema;
        }

        // Attribute Properties
        public ElredorTextAttribute Identity
        {
            // Worked example: with 4 inherited columns, attributeOffset is 4, Identity reads
            // this[4], ValidTo reads this[12] and Properties reads this[13].
            get { return (ElredorTextAttribute)this[attributeOffset + 0]; }
        }

        public ElredorTextAttribute OraclePassword
        {
            get { return (ElredorTextAttribute)this[attributeOffset + 1]; }
        }

        public ElredorBoolAttribute ExpirePassword
        {
            get { return (ElredorBoolAttribute)this[attributeOffset + 2]; }
        }

        public ElredorTextAttribute Description
        {
            get { return (ElredorTextAttribute)this[attributeOffset + 3]; }
        }

        public ElredorTextAttribute OracleUser
        {
            get { return (ElredorTextAttribute)this[attributeOffset + 4]; }
        }

        public ElredorTextAttribute WebUser
        {
            get { return (ElredorTextAttribute)this[attributeOffset + 5]; }
        }

        public ElredorBoolAttribute Active
        {
            get { return (ElredorBoolAttribute)this[attributeOffset + 6]; }
        }

        public ElredorDateAttribute ValidFrom
        {
            get { return (ElredorDateAttribute)this[attributeOffset + 7]; }
        }

        public ElredorDateAttribute ValidTo
        {
            // Offset 8 is ValidTo, the ninth column added; inserting a column in FillSchema would
            // shift every later accessor.
            get { return (ElredorDateAttribute)this[attributeOffset + 8]; }
        }

        // Navigational Properties
        public ElredorUserProperty.ArrayAttribute Properties
        {
            // The cast relies on the framework creating ElredorUserProperty.ArrayAttribute, the type
            // registered as ArrayAttributeType in ElredorUserProperty's schema.
            get { return (ElredorUserProperty.ArrayAttribute)this[attributeOffset + 9]; }
        }

        // Aggregate Type
        public class AggregateAttribute : ElredorAggregateAttribute
        {
            /// <summary>
            /// Wraps a column holding a single ElredorUser. It is registered in the schema.
            /// </summary>
            public AggregateAttribute(ElredorDataColumn column) : base(column) { }
            /// <summary>
            /// Returns GetValue cast to ElredorUser; the setter stores the given user through
            /// SetValue.
            /// </summary>
            public new ElredorUser Aggregate
            {
                get { return (ElredorUser)this.GetValue(); }
                set { this.SetValue(value); }
            }
        }

        // Array Type
        public class ArrayAttribute : ElredorArrayAttribute
        {
            /// <summary>
            /// Wraps a column holding an ElredorUserTable. It is registered in the schema.
            /// </summary>
            public ArrayAttribute(ElredorDataColumn column) : base(column) { }
            public new ElredorUserTable Table
            {
                // Casts to ElredorUserTable, the type registered as TableType.
                get { return (ElredorUserTable)this.GetValue(); }
            }
        }
    }
    #endregion

    #region ElredorUserTable
    /// <summary>
    /// Table built from ElredorUser.Schema; if neither schema has been read yet, constructing one
    /// also builds ElredorUserProperty.Schema through the Properties column.
    /// </summary>
    public class ElredorUserTable : ElredorTypedDataTableBase
    {
        public ElredorUserTable() : base(ElredorUser.Schema)
        {
        }

        public void Add(ElredorUser row)
        {
            // Appends to Rows directly; no key or type check is made here.
            Rows.Add(row);
        }

        /// <summary>
        /// Indexer of the table 
        /// </summary>
        public new ElredorUser this[int index]
        {
            get
            {
                // Throws InvalidCastException if a row in Rows is not an ElredorUser.
                return (ElredorUser)(Rows[index]);
            }
        }
    }
    #endregion

    #region ElredorUserDataSet
    /// <summary>
    /// Holds one ElredorUserTable, created once in the constructor.
    /// </summary>
    public class ElredorUserDataSet : ElredorTypedDataSetBase
    {
        private ElredorUserTable table;

        public ElredorUserDataSet()
        {
            table = new ElredorUserTable();
            Tables.Add(table);
        }

        /// <summary>
        /// Used for trading data between server and client.
        /// </summary>
        [Browsable(false)]
        public ElredorUserTable ElredorUserTable
        {
            get
            {
                // Returns the instance created in the constructor; the field is not assigned
                // anywhere else.
                return table;
            }
        }
    }
    #endregion

    #region ElredorUserCursor 1
    /// <summary>
    /// Cursor that views the base class's CurrencyManager list as ElredorUser rows.
    /// </summary>
    public class ElredorUserCursor : ElredorDataTableCursorBase
    {

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ElredorUser Current
        {
            get
            {
                // Casting the current item means the bound list must hold ElredorUser rows.
                return (ElredorUser)(CurrencyManager.Current);
            }
            set
            {
                // Moves to the row's index in the bound list; IList.IndexOf gives -1 when the row
                // is absent.
                CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
            }
        }

        /// <summary>
        /// The indexer of the ElredorUser table.
        /// </summary>
        public new ElredorUser this[int index]
        {
            get
            {
                // Indexes the CurrencyManager's list rather than a table's Rows.
                return (ElredorUser)(CurrencyManager.List[index]);
            }
        }

        private void Add(ElredorUser elredorUser)
        {
            CurrencyManager.List.Add(elredorUser);
        }
    }
    #endregion
}
