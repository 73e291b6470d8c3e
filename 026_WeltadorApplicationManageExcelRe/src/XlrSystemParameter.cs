/*
 * Defines a typed record for system parameter rows, along with a table, a data set and a cursor
 * over those rows. The record's column schema is built once, on the first read of Schema. Each
 * typed property reads the attribute at attributeOffset plus a fixed position that matches the
 * order of the Add calls in FillSchema. XlrSystemParameterTable is built on that same Schema, and
 * XlrSystemParameterDataSet holds one such table. As a result, a standalone record and a table row
 * share one column layout. XlrSystemParameterCursor casts the items of its CurrencyManager back to
 * XlrSystemParameter.
 */
using System;
using System.Collections.Generic;
using Weltador.Elredor.Security;
using Weltador.Elredor.Feature;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using System.ComponentModel;

namespace Weltador.Application.ManageExcelReport
{
    #region XlrSystemParameter

    /// <summary>
    /// Typed view of one system parameter row, keyed by ParameterName. Its columns are appended
    /// after those inherited from ElredorLUEntityView.Schema.
    /// </summary>
    internal class XlrSystemParameter : ElredorLUEntityView
    {
        #region Constructor

        /// <summary>
        /// The base constructor receives Schema, so creating the first instance is enough to run
        /// FillSchema.
        /// </summary>
        public XlrSystemParameter() : 
        base(Schema)
        {
        }

        #endregion



        #region Schema

        /// <summary>
        /// Stays null until the first read of Schema. After that it holds the one collection shared
        /// by every XlrSystemParameter and every XlrSystemParameterTable.
        /// </summary>
        static ElredorDataColumnCollection schema = null;
        /// <summary>
        /// Number of columns already in the collection when FillSchema starts adding its own, that
        /// is, the columns carried over from the base schema. Every property below adds its own
        /// fixed index to this value.
        /// </summary>
        static int attributeOffset;
        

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

        static void FillSchema()
        {
            // schema is assigned before any column is added. A read of Schema made while this
            // method runs therefore returns this partly built collection instead of calling
            // FillSchema again.
            ElredorDataColumnCollection columns = schema = new ElredorDataColumnCollection("XlrSystemParameter", "XlrSystemParameter", "XlrSystemParameter", ElredorLUEntityView.Schema);
            columns.ObjectType       = typeof(XlrSystemParameter);
            columns.TableType        = typeof(XlrSystemParameterTable);
            columns.AggregateAttributeType = typeof(AggregateAttribute);
            columns.ArrayAttributeType = typeof(ArrayAttribute);
            columns.FormatString     = "";
            columns.TermPath         = "XlrSystemParameter.XlrSystemParameter";
            // Captured before the first Add, so attributeOffset points at ParameterName. For
            // example, if the base schema supplied 4 columns, ParameterName sits at index 4 and
            // Description at index 9.
            attributeOffset = columns.Count;

            ElredorDataColumn column;
            column = columns.Add("ParameterName", ElredorAttributeType.Text, "XlrSystemParameter.AbstractXlrSystemParameter.ParameterName", 1);
            // ParameterName is the only column placed in the primary key, so rows are told apart
            // by this value alone.
            columns.PrimaryKey.Add(column);
            
            column = columns.Add("CreatedBy", ElredorAttributeType.Text, "XlrSystemParameter.AbstractXlrSystemParameter.CreatedBy", 2);
            
            column = columns.Add("CreatedDate", ElredorAttributeType.TimeStamp, "XlrSystemParameter.AbstractXlrSystemParameter.CreatedDate", 3);
            
            column = columns.Add("ParameterValue", ElredorAttributeType.Text, "XlrSystemParameter.XlrSystemParameter.ParameterValue", 4);
            
            column = columns.Add("DataType", ElredorAttributeType.Enumeration, "XlrSystemParameter.XlrSystemParameter.DataType", 5);
            // Binds the enumeration column to XlrSysParamDataTypeEnumerationAttribute. The
            // DataType property casts to that same type, so the two must change together.
            column.EnumerationType = typeof(XlrSysParamDataTypeEnumerationAttribute);

            column = columns.Add("Description", ElredorAttributeType.Text, "XlrSystemParameter.XlrSystemParameter.Description", 6);
        }

        #endregion

        #region Attribute Properties

        /// <summary>
        /// Each getter casts the attribute at attributeOffset plus the position of its Add call in
        /// FillSchema. Inserting or reordering Add calls shifts these indexes, so the casts either
        /// fail or return the wrong column.
        /// </summary>
        public ElredorTextAttribute ParameterName
        {
            get
            {
                return ((ElredorTextAttribute)(this[attributeOffset]));
            }
        }
        
        public ElredorTextAttribute CreatedBy
        {
            get
            {
                return ((ElredorTextAttribute)(this[attributeOffset + 1]));
            }
        }
        
        public ElredorTimeStampAttribute CreatedDate
        {
            get
            {
                return ((ElredorTimeStampAttribute)(this[attributeOffset + 2]));
            }
        }
        
        public ElredorTextAttribute ParameterValue
        {
            get
            {
                return ((ElredorTextAttribute)(this[attributeOffset + 3]));
            }
        }
        
        public XlrSysParamDataTypeEnumerationAttribute DataType
        {
            get
            {
                return ((XlrSysParamDataTypeEnumerationAttribute)(this[attributeOffset + 4]));
            }
        }
        
        public ElredorTextAttribute Description
        {
            get
            {
                return ((ElredorTextAttribute)(this[attributeOffset + 5]));
            }
        }
        #endregion


        #region Aggregates and Arrays

        /// <summary>
        /// Registered as AggregateAttributeType in FillSchema. It gives typed get and set access
        /// when another schema holds one XlrSystemParameter as an aggregate column.
        /// </summary>
        internal class AggregateAttribute : ElredorAggregateAttribute
        {
            public AggregateAttribute(ElredorDataColumn column) :
            base(column)
            {

            }

            public XlrSystemParameter Aggregate
            {
                get
                {
                    return ((XlrSystemParameter)(GetValue()));
                }
                set
                {
                    SetValue(value);
                }
            }

        }
        /// <summary>
        /// Registered as ArrayAttributeType. Table exposes the contained rows as an
        /// XlrSystemParameterTable and has no setter.
        /// </summary>
        internal class ArrayAttribute : ElredorArrayAttribute
        {
            public ArrayAttribute(ElredorDataColumn column) :
            base(column)
            {

            }
            public XlrSystemParameterTable Table
            {
                get
                {
                    return ((XlrSystemParameterTable)(GetValue()));
                }
            }

        }

        #endregion
    }

    #endregion

    #region XlrSystemParameterTable

    /// <summary>
    /// Builds its columns from XlrSystemParameter.Schema. Add and the indexer only cast to and from
    /// XlrSystemParameter over the inherited Rows.
    /// </summary>
    internal class XlrSystemParameterTable : ElredorTypedDataTableBase
    {
        public XlrSystemParameterTable() : 
        base(XlrSystemParameter.Schema)
        {
        }

        #region Collection Acess

        public void Add(XlrSystemParameter row)
        {
            Rows.Add(row);
        }

        public XlrSystemParameter this[int index]
        {
            get
            {
                return ((XlrSystemParameter)(this.Rows[index]));
            }
        }

        #endregion

    }

    #endregion

    #region XlrSystemParameterDataSet
    
    internal class XlrSystemParameterDataSet :  ElredorTypedDataSetBase
    {
        private XlrSystemParameterTable table;

        /// <summary>
        /// Creates exactly one XlrSystemParameterTable and registers it in Tables. The property
        /// below returns that same instance.
        /// </summary>
        public XlrSystemParameterDataSet()
        {
	        this.table = new XlrSystemParameterTable();
            Tables.Add(table);
        }
        
        [
        Browsable(false)
        ]
        public XlrSystemParameterTable XlrSystemParameterTable
        {
	        get
	        {
		        return table;
	        }
        }
        
    }

    #endregion

    #region XlrSystemParameterCursor

    internal class XlrSystemParameterCursor : ElredorDataTableCursorBase
    {
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XlrSystemParameter Current
        {
            get
            {
                return ((XlrSystemParameter)((CurrencyManager.Current)));
            }
            set
            {
                // IList.IndexOf returns -1 for an object that is not in the list, and that value
                // is passed to Position unchanged.
                CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
            }
        }

        public XlrSystemParameter this[int index]
        {
            get
            {
                return ((XlrSystemParameter)CurrencyManager.List[index]);
            }
        }

        /// <summary>
        /// Appends through the list bound to the CurrencyManager rather than through a table's
        /// Rows.
        /// </summary>
        void Add(XlrSystemParameter xlrSystemParameter)
        {
            CurrencyManager.List.Add(xlrSystemParameter);
        }

    }

    #endregion
}
