using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Weltador.Application.AiimJobManagement
{
    #region ElredorUserProperty
    /// <summary>
    /// Row type for one user property. ElredorUser uses this schema as the record layout of its
    /// Properties array.
    /// </summary>
    public class ElredorUserProperty : ElredorLUEntityView
    {
        private static ElredorDataColumnCollection schema;
        private static int attributeOffset;

        public ElredorUserProperty() : base(Schema)
        {
        }

        /// <summary>
        /// Built on the first read, either directly or through ElredorUser.FillSchema, and reused after
        /// that.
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

            schema = new ElredorDataColumnCollection("ElredorUser", "ElredorUserProperty", "ElredorUserProperty", ElredorLUEntityView.Schema);
            schema.ObjectType = typeof(ElredorUserProperty);
            schema.TableType = typeof(ElredorUserPropertyTable);
            schema.AggregateAttributeType = typeof(AggregateAttribute);
            schema.ArrayAttributeType = typeof(ArrayAttribute);
            schema.FormatString = "";
            schema.TermPath = "ElredorUser.ElredorUserProperty";
            // Initialize columns.
            attributeOffset = schema.Count;
            column = schema.Add("Identity", ElredorAttributeType.Text, "ElredorUser.ElredorUserProperty.Identity", 1);
            // The key is Identity plus Name, so a user has at most one row for each Name.
            schema.PrimaryKey.Add(column);
            column = schema.Add("Name", ElredorAttributeType.Text, "ElredorUser.ElredorUserProperty.Name", 2);
            schema.PrimaryKey.Add(column);
            // The assignment replaces earlier flags, leaving NoInsert only.
            column.Flags = ElredorColumnProperties.NoInsert;
            column = schema.Add("Value", ElredorAttributeType.Text, "ElredorUser.ElredorUserProperty.Value", 3);
            column.Flags = ElredorColumnProperties.NoInsert;
        }

        // Attribute Properties
        public ElredorTextAttribute Identity
        {
            // These indexes must follow any change to the column order in FillSchema, or the casts
            // fail at run time.
            get { return (ElredorTextAttribute)this[attributeOffset + 0]; }
        }

        public ElredorTextAttribute Name
        {
            get { return (ElredorTextAttribute)this[attributeOffset + 1]; }
        }

        public ElredorTextAttribute Value
        {
            get { return (ElredorTextAttribute)this[attributeOffset + 2]; }
        }

        // Aggregate Type
        public class AggregateAttribute : ElredorAggregateAttribute
        {
            /// <summary>
            /// Wraps a column holding a single ElredorUserProperty. It is registered in the schema.
            /// </summary>
            public AggregateAttribute(ElredorDataColumn column) : base(column) { }
            public new ElredorUserProperty Aggregate
            {
                get { return (ElredorUserProperty)this.GetValue(); }
                set { this.SetValue(value); }
            }
        }

        // Array Type
        public class ArrayAttribute : ElredorArrayAttribute
        {
            /// <summary>
            /// Wraps a column holding an ElredorUserPropertyTable. It is registered as
            /// ArrayAttributeType, so ElredorUser's Properties accessor can cast to this type.
            /// </summary>
            public ArrayAttribute(ElredorDataColumn column) : base(column) { }
            public new ElredorUserPropertyTable Table
            {
                get { return (ElredorUserPropertyTable)this.GetValue(); }
            }
        }
    }
    #endregion

    #region ElredorUserPropertyTable
    public class ElredorUserPropertyTable : ElredorTypedDataTableBase
    {
        public ElredorUserPropertyTable() : base(ElredorUserProperty.Schema)
        {
        }

        public void Add(ElredorUserProperty row)
        {
            Rows.Add(row);
        }

        /// <summary>
        /// Indexer of the table 
        /// </summary>
        public new ElredorUserProperty this[int index]
        {
            get
            {
                return (ElredorUserProperty)(Rows[index]);
            }
        }
    }
    #endregion

    #region ElredorUserPropertyDataSet
    /// <summary>
    /// Holds one ElredorUserPropertyTable, created once in the constructor.
    /// </summary>
    public class ElredorUserPropertyDataSet : ElredorTypedDataSetBase
    {
        private ElredorUserPropertyTable table;

        public ElredorUserPropertyDataSet()
        {
            table = new ElredorUserPropertyTable();
            Tables.Add(table);
        }

        /// <summary>
        /// Used for trading data between server and client.
        /// </summary>
        [Browsable(false)]
        public ElredorUserPropertyTable ElredorUserPropertyTable
        {
            get
            {
                return table;
            }
        }
    }
    #endregion

    #region ElredorUserPropertyCursor 1
    public class ElredorUserPropertyCursor : ElredorDataTableCursorBase
    {

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ElredorUserProperty Current
        {
            get
            {
                // Throws when the list has no current row.
                return (ElredorUserProperty)(CurrencyManager.Current);
            }
            set
            {
                // A row not in the list gives IndexOf a result of -1.
                CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
            }
        }

        /// <summary>
        /// The indexer of the ElredorUserProperty table.
        /// </summary>
        public new ElredorUserProperty this[int index]
        {
            get
            {
                return (ElredorUserProperty)(CurrencyManager.List[index]);
            }
        }

        private void Add(ElredorUserProperty elredorUserProperty)
        {
            CurrencyManager.List.Add(elredorUserProperty);
        }
    }
    #endregion
}
