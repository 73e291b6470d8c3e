/*
 * Defines the XlrBaes record, keyed by a text MachineName. Besides the key it carries four folder
 * path texts, three numeric values and four boolean switches. The column schema is built once, on
 * the first read of Schema, and is shared by every instance, by XlrBaesTable and by
 * XlrBaesDataSet. Each typed property reads its attribute at attributeOffset plus a fixed
 * position. The nested AggregateAttribute and ArrayAttribute classes are registered in the schema
 * as wrappers for an XlrBaes held as a single value or as a table.
 */
using System;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Record for Entity XlrBaes.
   /// </summary>
   internal class XlrBaes : ElredorLUEntityView
   {
      #region Static declarations

      /// <summary>
      /// Stays null until Schema is first read, then holds the one collection shared by all XlrBaes
      /// instances.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Number of columns inherited from ElredorLUEntityView.Schema, so MachineName sits at this
      /// index. It is only set once FillSchema has run.
      /// </summary>
      private static int attributeOffset;
      #endregion

      #region Constructor

      /// <summary>
      /// Reading Schema here means the first construction builds the schema, and every later one
      /// reuses it.
      /// </summary>
      public XlrBaes() : base(Schema)
      {
      
      }

      #endregion

      #region Layout Information

      /// <summary>
      /// Returns the schema information.
      /// The object X.Schema is mapped 1to1 to XlrBaes.Schema,
      /// e.g. has references to all column and object definitions of X.
      /// </summary>
      public static ElredorDataColumnCollection Schema
      {
         get
         {
            // The null check makes FillSchema run only while the field is still unset. After the
            // first call the cached collection is returned directly.
            if (schema == null)
            {
               FillSchema();
            }
            return schema;
         }
      }

      private static void FillSchema()
      {
         #region Initial Init
         ElredorDataColumn column;
         ElredorDataColumnCollection columns = new ElredorDataColumnCollection("ManageExcelReport", "XlrBaes", "XlrBaes", ElredorLUEntityView.Schema);
         // Assigned before the columns are filled in, so a read of Schema reached during filling
         // returns this collection instead of calling FillSchema again.
         schema = columns;

         #endregion

         columns.ObjectType = typeof(XlrBaes);
         columns.TableType = typeof(XlrBaesTable);
         columns.AggregateAttributeType = typeof(AggregateAttribute);
         columns.ArrayAttributeType = typeof(ArrayAttribute);
         columns.FormatString = "";
         columns.TermPath = "ManageExcelReport.XlrBaes";

         // Read before the first Add, so it is exactly the index MachineName receives.
         attributeOffset = columns.Count;
         #region Attributes

         column = columns.Add("MachineName", ElredorAttributeType.Text, "ManageExcelReport.XlrBaes.MachineName",1);
         // MachineName is the one key column this class adds. Unlike the key columns of the
         // archive records, it is not flagged NotQueryable.
         columns.PrimaryKey.Add(column);
         column = columns.Add("PollingInterval", ElredorAttributeType.Number, "ManageExcelReport.XlrBaes.PollingInterval",2);
         column = columns.Add("MaxExcelApplications", ElredorAttributeType.Number, "ManageExcelReport.XlrBaes.MaxExcelApplications",3);
         column = columns.Add("WorkingFolder", ElredorAttributeType.Text, "ManageExcelReport.XlrBaes.WorkingFolder",4);
         column = columns.Add("ErrorReportsFolder", ElredorAttributeType.Text, "ManageExcelReport.XlrBaes.ErrorReportsFolder",5);
         column = columns.Add("ExecutedReportsFolder", ElredorAttributeType.Text, "ManageExcelReport.XlrBaes.ExecutedReportsFolder",6);
         column = columns.Add("DistributionFolder", ElredorAttributeType.Text, "ManageExcelReport.XlrBaes.DistributionFolder",7);
         column = columns.Add("SaveErrorReports", ElredorAttributeType.Boolean, "ManageExcelReport.XlrBaes.SaveErrorReports",8);
         // Only the four boolean columns are flagged NotQueryable. The text and numeric columns
         // are left without a flag.
         column.Flags = ElredorColumnProperties.NotQueryable;
         column = columns.Add("SaveExecutedReports", ElredorAttributeType.Boolean, "ManageExcelReport.XlrBaes.SaveExecutedReports",9);
         column.Flags = ElredorColumnProperties.NotQueryable;
         column = columns.Add("MaxReportExecutionLifeTime", ElredorAttributeType.Number, "ManageExcelReport.XlrBaes.MaxReportExecutionLifeTime",10);
         column = columns.Add("DistributeReports", ElredorAttributeType.Boolean, "ManageExcelReport.XlrBaes.DistributeReports",11);
         column.Flags = ElredorColumnProperties.NotQueryable;
         column = columns.Add("LogEnabled", ElredorAttributeType.Boolean, "ManageExcelReport.XlrBaes.LogEnabled",12);
         // New columns should be added after LogEnabled. An Add inserted earlier moves every later
         // column and breaks the fixed offsets in the accessors below.
         column.Flags = ElredorColumnProperties.NotQueryable;
         #endregion
      }
      #endregion

      #region Attributes
      /// <summary>
      /// The column MACHINE_NAME description
      /// </summary>
      public ElredorTextAttribute MachineName
      {
         // Position 0 relative to attributeOffset. Each later accessor adds its place in the Add
         // order, from 1 for PollingInterval up to 11 for LogEnabled.
         get { return (ElredorTextAttribute)this[attributeOffset]; }
      }

      /// <summary>
      /// The column POLLING_INTERVAL description
      /// </summary>
      public ElredorNumberAttribute PollingInterval
      {
         // PollingInterval, MaxExcelApplications and MaxReportExecutionLifeTime are Number columns
         // and are returned as ElredorNumberAttribute.
         get { return (ElredorNumberAttribute)this[attributeOffset+1]; }
      }

      /// <summary>
      /// The column MAX_EXCEL_APPLICATIONS description
      /// </summary>
      public ElredorNumberAttribute MaxExcelApplications
      {
         get { return (ElredorNumberAttribute)this[attributeOffset+2]; }
      }

      /// <summary>
      /// The column WORKING_FOLDER description
      /// </summary>
      public ElredorTextAttribute WorkingFolder
      {
         get { return (ElredorTextAttribute)this[attributeOffset+3]; }
      }

      /// <summary>
      /// The column ERROR_REPORTS_FOLDER description
      /// </summary>
      public ElredorTextAttribute ErrorReportsFolder
      {
         get { return (ElredorTextAttribute)this[attributeOffset+4]; }
      }

      /// <summary>
      /// The column EXECUTED_REPORTS_FOLDER description
      /// </summary>
      public ElredorTextAttribute ExecutedReportsFolder
      {
         get { return (ElredorTextAttribute)this[attributeOffset+5]; }
      }

      /// <summary>
      /// The column DISTRIBUTION_FOLDER description
      /// </summary>
      public ElredorTextAttribute DistributionFolder
      {
         get { return (ElredorTextAttribute)this[attributeOffset+6]; }
      }

      /// <summary>
      /// The column SAVE_ERROR_REPORTS description
      /// </summary>
      public ElredorBoolAttribute SaveErrorReports
      {
         // Boolean columns are cast to ElredorBoolAttribute. A mismatch between the Add type and
         // this cast fails only when the property is read.
         get { return (ElredorBoolAttribute)this[attributeOffset+7]; }
      }

      /// <summary>
      /// The column SAVE_EXECUTED_REPORTS description
      /// </summary>
      public ElredorBoolAttribute SaveExecutedReports
      {
         get { return (ElredorBoolAttribute)this[attributeOffset+8]; }
      }

      /// <summary>
      /// The column MAX_REPORT_EXECUTION_LIFE_TIME description
      /// </summary>
      public ElredorNumberAttribute MaxReportExecutionLifeTime
      {
         get { return (ElredorNumberAttribute)this[attributeOffset+9]; }
      }

      /// <summary>
      /// The column DISTRIBUTE_REPORTS description
      /// </summary>
      public ElredorBoolAttribute DistributeReports
      {
         get { return (ElredorBoolAttribute)this[attributeOffset+10]; }
      }

      /// <summary>
      /// The column LOG_ENABLED description
      /// </summary>
      public ElredorBoolAttribute LogEnabled
      {
         // With 12 added columns the last offset is 11. For example, 3 inherited columns would put
         // LogEnabled at index 14.
         get { return (ElredorBoolAttribute)this[attributeOffset+11]; }
      }
      #endregion

      #region Aggregate Attributes

      /// <summary>
      /// Holds the aggregated record of the column Aggregate.
      /// </summary>
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
      
         public AggregateAttribute( ElredorDataColumn column ) : base(column)
         {
         }

         public XlrBaes Aggregate
         {
            // Throws InvalidCastException if the stored value is not an XlrBaes. The setter passes
            // the value to SetValue as is.
            get { return (XlrBaes)GetValue(); }
            set { SetValue(value); }
         }
      }

      #endregion

      #region Array Attributes
      /// <summary>
      /// Represents the relation to the attribute XlrBaes.
      /// </summary>
      internal class ArrayAttribute : ElredorArrayAttribute
      {
      
      
         public ArrayAttribute( ElredorDataColumn column ) : base(column)
         {
         
         }

		  public XlrBaesTable Table
         {
            // Casts the attribute's value to XlrBaesTable, the TableType registered in this
            // schema.
            get{ return (XlrBaesTable)GetValue(); }
         }
      }

      #endregion
   
   }
}
