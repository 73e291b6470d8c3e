/*
 * Describes a template record whose schema mixes scalar columns with nested ones. Two array
 * columns point at the schemas of XlrTemplateParameter and Dsod, and one aggregate column points
 * at the schema of XlrTemplateFile. The schema is built once, on the first read of Schema, and
 * building it reads those three other schemas. The aggregate column maps this record's FileId to
 * the key column of the file record. Typed properties read attributes by fixed index from
 * attributeOffset, so the order of Add calls in FillSchema is the contract between the schema and
 * the properties. XlrTemplateTable, XlrTemplateDataSet and XlrTemplateCursor wrap the same schema.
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
    #region XlrTemplate

    /// <summary>
    /// Carries nested data as well as flat values. Parameters and Dsods hold collections of
    /// contained records, and XlrTemplateFile holds a single related record.
    /// </summary>
    internal class XlrTemplate : ElredorLUEntityView
    {
        #region Constructor

        public XlrTemplate() : 
        base(Schema)
        {
        }

        #endregion



        #region Schema

        /// <summary>
        /// Stays null until the first read of Schema. After that it holds the collection shared by
        /// every XlrTemplate and every XlrTemplateTable.
        /// </summary>
        static ElredorDataColumnCollection schema = null;
        /// <summary>
        /// Count of base-schema columns present before this class adds its own. For example, with 4
        /// base columns, TemplateId is at index 4, FileId at 25 and XlrTemplateFile at 28.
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
            // schema is assigned before any column is added. A read of XlrTemplate.Schema made
            // while this method runs returns this partial collection rather than starting
            // FillSchema again. Such a read could come from one of the three contained schemas
            // read further down.
            ElredorDataColumnCollection columns = schema = new ElredorDataColumnCollection("XlrTemplate", "XlrTemplate", "XlrTemplate", ElredorLUEntityView.Schema);
            columns.ObjectType       = typeof(XlrTemplate);
            columns.TableType        = typeof(XlrTemplateTable);
            columns.AggregateAttributeType = typeof(AggregateAttribute);
            columns.ArrayAttributeType = typeof(ArrayAttribute);
            columns.FormatString     = "";
            columns.TermPath         = "XlrTemplate.XlrTemplate";
            // Captured before the first Add, so attributeOffset plus 0 is TemplateId.
            attributeOffset = columns.Count;

            ElredorDataColumn column;
            column = columns.Add("TemplateId", ElredorAttributeType.Text, "XlrTemplate.AbstractXlrTemplate.TemplateId", 1);
            // TemplateId is the only primary key column of this schema.
            columns.PrimaryKey.Add(column);
            
            column = columns.Add("CreatedBy", ElredorAttributeType.Text, "XlrTemplate.AbstractXlrTemplate.CreatedBy", 2);
            
            column = columns.Add("CreatedDate", ElredorAttributeType.TimeStamp, "XlrTemplate.AbstractXlrTemplate.CreatedDate", 3);
            
            column = columns.Add("Description", ElredorAttributeType.Text, "XlrTemplate.XlrTemplate.Description", 4);
            
            column = columns.Add("SystemDefined", ElredorAttributeType.Boolean, "XlrTemplate.XlrTemplate.SystemDefined", 5);
            
            column = columns.Add("DocumentCategory", ElredorAttributeType.Enumeration, "XlrTemplate.XlrTemplate.DocumentCategory", 6);
            // Binds DocumentCategory to XlrDocumentCategoryEnumerationAttribute, the same type its
            // getter casts to.
            column.EnumerationType = typeof(XlrDocumentCategoryEnumerationAttribute);

            column = columns.Add("PossibleToOrder", ElredorAttributeType.Boolean, "XlrTemplate.XlrTemplate.PossibleToOrder", 7);
            
            column = columns.Add("VisibleInClient", ElredorAttributeType.Boolean, "XlrTemplate.XlrTemplate.VisibleInClient", 8);
            
            column = columns.Add("ParentTemplateId", ElredorAttributeType.Text, "XlrTemplate.XlrTemplate.ParentTemplateId", 9);
            
            column = columns.Add("LastModifiedDate", ElredorAttributeType.TimeStamp, "XlrTemplate.XlrTemplate.LastModifiedDate", 10);
            
            column = columns.Add("Published", ElredorAttributeType.Boolean, "XlrTemplate.XlrTemplate.Published", 11);
            
            column = columns.Add("Creator", ElredorAttributeType.Text, "XlrTemplate.XlrTemplate.Creator", 12);
            
            // DateCreated and Creator are columns of their own, separate from CreatedDate and
            // CreatedBy above. Each has its own index and getter, so the pairs cannot be merged
            // without shifting every later offset.
            column = columns.Add("DateCreated", ElredorAttributeType.TimeStamp, "XlrTemplate.XlrTemplate.DateCreated", 13);
            
            column = columns.Add("Modifier", ElredorAttributeType.Text, "XlrTemplate.XlrTemplate.Modifier", 14);
            
            column = columns.Add("Scheduled", ElredorAttributeType.Boolean, "XlrTemplate.XlrTemplate.Scheduled", 15);
            
            column = columns.Add("BaPublishedOnly", ElredorAttributeType.Boolean, "XlrTemplate.XlrTemplate.BaPublishedOnly", 16);
            
            column = columns.Add("CompressResult", ElredorAttributeType.Boolean, "XlrTemplate.XlrTemplate.CompressResult", 17);
            
            column = columns.Add("ShowWithPdf", ElredorAttributeType.Boolean, "XlrTemplate.XlrTemplate.ShowWithPdf", 18);
            
            column = columns.Add("FolderPath", ElredorAttributeType.Text, "XlrTemplate.XlrTemplate.FolderPath", 19);
            
            column = columns.Add("ReportDefinitionId", ElredorAttributeType.Text, "XlrTemplate.XlrTemplate.ReportDefinitionId", 20);
            
            column = columns.Add("ReportVersionId", ElredorAttributeType.Text, "XlrTemplate.XlrTemplate.ReportVersionId", 21);
            
            // A Number column, matching the type of FileId in XlrTemplateFile, where FileId is the
            // primary key. The aggregate column below maps one onto the other.
            column = columns.Add("FileId", ElredorAttributeType.Number, "XlrTemplate.XlrTemplate.FileId", 22);

            // Array columns are added without the trailing numeric argument that the scalar
            // columns receive. ContainedRecordMeta supplies the column layout of each element. The
            // Parameters getter casts the resulting attribute to
            // XlrTemplateParameter.ArrayAttribute.
            column = columns.Add("Parameters", ElredorAttributeType.Array, "XlrTemplate.XlrTemplate.Parameters");

            column.ContainedRecordMeta = XlrTemplateParameter.Schema;

            // Same pattern as Parameters: elements use Dsod.Schema, and the Dsods getter casts to
            // Dsod.ArrayAttribute.
            column = columns.Add("Dsods", ElredorAttributeType.Array, "XlrTemplate.XlrTemplate.Dsods");

            column.ContainedRecordMeta = Weltador.Application.ManageExcelReport.Dsod.Schema;

            // Aggregate column holding one XlrTemplateFile record rather than a list of them.
            column = columns.Add("XlrTemplateFile", ElredorAttributeType.Aggregate, "XlrTemplate.XlrTemplate.XlrTemplateFile");

            column.ContainedRecordMeta = Weltador.Application.ManageExcelReport.XlrTemplateFile.Schema;
            // Maps this record's FileId column to the FileId column of the contained
            // XlrTemplateFile schema, which that schema makes its primary key. Both sides are
            // named by string, so renaming either column means changing this call too.
            column.ReferenceMirrorColumns.Add("FileId", "FileId");
        }

        #endregion

        #region Attribute Properties

        /// <summary>
        /// Getters cast the attribute at attributeOffset plus its Add position. For example, FileId
        /// at plus 21 is the 22nd column added. Reordering the Add calls breaks these casts.
        /// </summary>
        public ElredorTextAttribute TemplateId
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
        
        public ElredorTextAttribute Description
        {
            get
            {
                return ((ElredorTextAttribute)(this[attributeOffset + 3]));
            }
        }
        
        public ElredorBoolAttribute SystemDefined
        {
            get
            {
                return ((ElredorBoolAttribute)(this[attributeOffset + 4]));
            }
        }
        
        public XlrDocumentCategoryEnumerationAttribute DocumentCategory
        {
            get
            {
                return ((XlrDocumentCategoryEnumerationAttribute)(this[attributeOffset + 5]));
            }
        }
        
        public ElredorBoolAttribute PossibleToOrder
        {
            get
            {
                return ((ElredorBoolAttribute)(this[attributeOffset + 6]));
            }
        }
        
        public ElredorBoolAttribute VisibleInClient
        {
            get
            {
                return ((ElredorBoolAttribute)(this[attributeOffset + 7]));
            }
        }
        
        public ElredorTextAttribute ParentTemplateId
        {
            get
            {
                return ((ElredorTextAttribute)(this[attributeOffset + 8]));
            }
        }
        
        public ElredorTimeStampAttribute LastModifiedDate
        {
            get
            {
                return ((ElredorTimeStampAttribute)(this[attributeOffset + 9]));
            }
        }
        
        public ElredorBoolAttribute Published
        {
            get
            {
                return ((ElredorBoolAttribute)(this[attributeOffset + 10]));
            }
        }
        
        public ElredorTextAttribute Creator
        {
            get
            {
                return ((ElredorTextAttribute)(this[attributeOffset + 11]));
            }
        }
        
        public ElredorTimeStampAttribute DateCreated
        {
            get
            {
                return ((ElredorTimeStampAttribute)(this[attributeOffset + 12]));
            }
        }
        
        public ElredorTextAttribute Modifier
        {
            get
            {
                return ((ElredorTextAttribute)(this[attributeOffset + 13]));
            }
        }
        
        public ElredorBoolAttribute Scheduled
        {
            get
            {
                return ((ElredorBoolAttribute)(this[attributeOffset + 14]));
            }
        }
        
        public ElredorBoolAttribute BaPublishedOnly
        {
            get
            {
                return ((ElredorBoolAttribute)(this[attributeOffset + 15]));
            }
        }
        
        public ElredorBoolAttribute CompressResult
        {
            get
            {
                return ((ElredorBoolAttribute)(this[attributeOffset + 16]));
            }
        }
        
        public ElredorBoolAttribute ShowWithPdf
        {
            get
            {
                return ((ElredorBoolAttribute)(this[attributeOffset + 17]));
            }
        }
        
        public ElredorTextAttribute FolderPath
        {
            get
            {
                return ((ElredorTextAttribute)(this[attributeOffset + 18]));
            }
        }
        
        public ElredorTextAttribute ReportDefinitionId
        {
            get
            {
                return ((ElredorTextAttribute)(this[attributeOffset + 19]));
            }
        }
        
        public ElredorTextAttribute ReportVersionId
        {
            get
            {
                return ((ElredorTextAttribute)(this[attributeOffset + 20]));
            }
        }
        
        public ElredorNumberAttribute FileId
        {
            get
            {
                return ((ElredorNumberAttribute)(this[attributeOffset + 21]));
            }
        }
        
        /// <summary>
        /// Offsets 22 to 24 are the three nested columns, added after all the scalar ones. Their
        /// casts name the nested attribute types of the contained classes, not a generic Elredor
        /// attribute.
        /// </summary>
        public XlrTemplateParameter.ArrayAttribute Parameters
        {
            get
            {
                return ((XlrTemplateParameter.ArrayAttribute)(this[attributeOffset + 22]));
            }
        }
        
        public Weltador.Application.ManageExcelReport.Dsod.ArrayAttribute Dsods
        {
            get
            {
                return ((Weltador.Application.ManageExcelReport.Dsod.ArrayAttribute)(this[attributeOffset + 23]));
            }
        }
        
        /// <summary>
        /// The return type is XlrTemplateFile's nested AggregateAttribute, whose Aggregate property
        /// casts the stored value to an XlrTemplateFile record.
        /// </summary>
        public XlrTemplateFile.AggregateAttribute XlrTemplateFile
        {
            get
            {
                return ((XlrTemplateFile.AggregateAttribute)(this[attributeOffset + 24]));
            }
        }
        #endregion


        #region Aggregates and Arrays

        /// <summary>
        /// Registered as AggregateAttributeType. It gives typed get and set access when another
        /// schema holds one XlrTemplate as an aggregate column.
        /// </summary>
        internal class AggregateAttribute : ElredorAggregateAttribute
        {
            public AggregateAttribute(ElredorDataColumn column) :
            base(column)
            {

            }

            public XlrTemplate Aggregate
            {
                get
                {
                    return ((XlrTemplate)(GetValue()));
                }
                set
                {
                    SetValue(value);
                }
            }

        }
        /// <summary>
        /// Registered as ArrayAttributeType. Table returns the contained rows as an
        /// XlrTemplateTable and has no setter.
        /// </summary>
        internal class ArrayAttribute : ElredorArrayAttribute
        {
            public ArrayAttribute(ElredorDataColumn column) :
            base(column)
            {

            }
            public XlrTemplateTable Table
            {
                get
                {
                    return ((XlrTemplateTable)(GetValue()));
                }
            }

        }

        #endregion
    }

    #endregion

    #region XlrTemplateTable

    /// <summary>
    /// Builds its columns from XlrTemplate.Schema. Add and the indexer only cast over the inherited
    /// Rows.
    /// </summary>
    internal class XlrTemplateTable : ElredorTypedDataTableBase
    {
        public XlrTemplateTable() : 
        base(XlrTemplate.Schema)
        {
        }

        #region Collection Acess

        public void Add(XlrTemplate row)
        {
            Rows.Add(row);
        }

        public XlrTemplate this[int index]
        {
            get
            {
                return ((XlrTemplate)(this.Rows[index]));
            }
        }

        #endregion

    }

    #endregion

    #region XlrTemplateDataSet
    
    internal class XlrTemplateDataSet :  ElredorTypedDataSetBase
    {
        private XlrTemplateTable table;

        /// <summary>
        /// Creates one XlrTemplateTable, adds it to Tables and keeps it for the property below.
        /// </summary>
        public XlrTemplateDataSet()
        {
	        this.table = new XlrTemplateTable();
            Tables.Add(table);
        }
        
        [
        Browsable(false)
        ]
        public XlrTemplateTable XlrTemplateTable
        {
	        get
	        {
		        return table;
	        }
        }
        
    }

    #endregion

    #region XlrTemplateCursor

    internal class XlrTemplateCursor : ElredorDataTableCursorBase
    {
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XlrTemplate Current
        {
            get
            {
                return ((XlrTemplate)((CurrencyManager.Current)));
            }
            set
            {
                // IList.IndexOf gives -1 for an object that is not in the list, and that value
                // goes to Position as is.
                CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
            }
        }

        public XlrTemplate this[int index]
        {
            get
            {
                return ((XlrTemplate)CurrencyManager.List[index]);
            }
        }

        void Add(XlrTemplate xlrTemplate)
        {
            // Adds through the CurrencyManager's bound list, not through a table's Rows.
            CurrencyManager.List.Add(xlrTemplate);
        }

    }

    #endregion
}
