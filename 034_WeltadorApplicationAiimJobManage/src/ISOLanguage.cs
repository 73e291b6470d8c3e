/*
 * Defines the typed language row with its table, data set and cursor on the Elredor data
 * framework. The row's static schema is built on first read by appending four columns to
 * ElredorView.Schema. Its accessors read those columns at attributeOffset plus 0 to 3. The table,
 * data set and cursor cast stored rows or list items back to ISOLanguage.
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
    #region ISOLanguage
    /// <summary>
    /// Row type for a language. Unlike the other row types here, its schema extends ElredorView.Schema
    /// rather than ElredorLUEntityView.Schema.
    /// </summary>
    public class ISOLanguage : ElredorLUEntityView
    {
        /// <summary>
        /// Shared by every ISOLanguage and ISOLanguageTable; null until Schema is first read.
        /// </summary>
        private static ElredorDataColumnCollection schema;
        /// <summary>
        /// Number of columns in ElredorView.Schema, because that is the base collection FillSchema
        /// starts from.
        /// </summary>
        private static int attributeOffset;

        /// <summary>
        /// Reading Schema here runs FillSchema on first construction, which sets attributeOffset
        /// before any accessor is read.
        /// </summary>
        public ISOLanguage() : base(Schema)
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

            // The offsets count from ElredorView.Schema, so the size of that base schema moves all
            // four columns together.
            schema = new ElredorDataColumnCollection("ISOLanguage", "ISOLanguage", "null", ElredorView.Schema);
            schema.ObjectType = typeof(ISOLanguage);
            schema.TableType = typeof(ISOLanguageTable);
            schema.AggregateAttributeType = typeof(AggregateAttribute);
            schema.ArrayAttributeType = typeof(ArrayAttribute);
            schema.FormatString = "";
            schema.TermPath = "ISOLanguage.ISOLanguage";
            // Initialize columns.
            attributeOffset = schema.Count;
            // LanguageCode alone is the primary key, and none of the four columns is given flags.
            column = schema.Add("LanguageCode", ElredorAttributeType.Text, "ISOLanguage.ISOLanguage.LanguageCode", 1);
            schema.PrimaryKey.Add(column);
            column = schema.Add("Description", ElredorAttributeType.Text, "ISOLanguage.ISOLanguage.Description", 2);
            column = schema.Add("DbDescription", ElredorAttributeType.Text, "ISOLanguage.ISOLanguage.DbDescription", 3);
            column = schema.Add("UsedInAppl", ElredorAttributeType.Boolean, "ISOLanguage.ISOLanguage.UsedInAppl", 4);
        }

        // Attribute Properties
        public ElredorTextAttribute LanguageCode
        {
            // Worked example: if ElredorView.Schema holds 3 columns, attributeOffset is 3,
            // LanguageCode reads this[3] and UsedInAppl reads this[6].
            get { return (ElredorTextAttribute)this[attributeOffset + 0]; }
        }

        public ElredorTextAttribute Description
        {
            get { return (ElredorTextAttribute)this[attributeOffset + 1]; }
        }

        public ElredorTextAttribute DbDescription
        {
            get { return (ElredorTextAttribute)this[attributeOffset + 2]; }
        }

        public ElredorBoolAttribute UsedInAppl
        {
            // Offset 3 is UsedInAppl, the fourth column added and the one declared Boolean in the
            // schema, which matches this cast.
            get { return (ElredorBoolAttribute)this[attributeOffset + 3]; }
        }

        // Aggregate Type
        public class AggregateAttribute : ElredorAggregateAttribute
        {
            public AggregateAttribute(ElredorDataColumn column) : base(column) { }
            public new ISOLanguage Aggregate
            {
                // The getter casts GetValue to ISOLanguage; the setter passes the row to SetValue.
                get { return (ISOLanguage)this.GetValue(); }
                set { this.SetValue(value); }
            }
        }

        // Array Type
        public class ArrayAttribute : ElredorArrayAttribute
        {
            public ArrayAttribute(ElredorDataColumn column) : base(column) { }
            public new ISOLanguageTable Table
            {
                // Casts to ISOLanguageTable, the type registered as TableType.
                get { return (ISOLanguageTable)this.GetValue(); }
            }
        }
    }
    #endregion

    #region ISOLanguageTable
    public class ISOLanguageTable : ElredorTypedDataTableBase
    {
        /// <summary>
        /// Passing ISOLanguage.Schema builds that schema if no row or table has read it yet.
        /// </summary>
        public ISOLanguageTable() : base(ISOLanguage.Schema)
        {
        }

        public void Add(ISOLanguage row)
        {
            // Appends directly to Rows; no key check is made here.
            Rows.Add(row);
        }

        /// <summary>
        /// Indexer of the table 
        /// </summary>
        public new ISOLanguage this[int index]
        {
            get
            {
                // Throws InvalidCastException if Rows holds a row of another type.
                return (ISOLanguage)(Rows[index]);
            }
        }
    }
    #endregion

    #region ISOLanguageDataSet
    public class ISOLanguageDataSet : ElredorTypedDataSetBase
    {
        private ISOLanguageTable table;

        public ISOLanguageDataSet()
        {
            // This is the data set's only table, and the property below returns this same
            // instance.
            table = new ISOLanguageTable();
            Tables.Add(table);
        }

        /// <summary>
        /// Used for trading data between server and client.
        /// </summary>
        [Browsable(false)]
        public ISOLanguageTable ISOLanguageTable
        {
            get
            {
                return table;
            }
        }
    }
    #endregion

    #region ISOLanguageCursor 1
    /// <summary>
    /// Cursor that views the base class's CurrencyManager list as ISOLanguage rows.
    /// </summary>
    public class ISOLanguageCursor : ElredorDataTableCursorBase
    {

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISOLanguage Current
        {
            get
            {
                return (ISOLanguage)(CurrencyManager.Current);
            }
            set
            {
                // Moves to the row's index in the bound list; IndexOf yields -1 for a row that is
                // not in it.
                CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
            }
        }

        /// <summary>
        /// The indexer of the ISOLanguage table.
        /// </summary>
        public new ISOLanguage this[int index]
        {
            get
            {
                // Reads the CurrencyManager's list, so the index follows that list rather than a
                // table's Rows.
                return (ISOLanguage)(CurrencyManager.List[index]);
            }
        }

        private void Add(ISOLanguage iSOLanguage)
        {
            CurrencyManager.List.Add(iSOLanguage);
        }
    }
    #endregion
}
