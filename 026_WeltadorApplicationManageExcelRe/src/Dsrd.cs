/*
 * Describes a typed record with four scalar columns and five nested arrays, built on ElredorView.
 * The static Schema property builds its column collection once, on first use. The constructor
 * passes that collection to the base, so every instance shares one column layout. Each typed
 * getter reads the base indexer at attributeOffset plus a fixed position, and that position must
 * match the order of columns.Add in FillSchema. The nested AggregateAttribute and ArrayAttribute
 * types are registered in the schema, so another record can hold this one as a single value or as
 * a table.
 */
using Weltador.Elredor.Data;
using System;
using Weltador.Elredor.Data.Typed;
namespace Weltador.Application.ManageExcelReport
{
   internal class Dsrd : ElredorView
   {
      public Dsrd() : base(Dsrd.Schema) {}
      /// <summary>
      /// Shared by all instances; it stays null until the first Schema read fills it.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      /// <summary>
      /// The <c>Schema</c> of the <c>Dsrd</c> used by this class. Schemas are used for
      ///  maintaining structural information. 
      /// </summary>
      public static ElredorDataColumnCollection Schema
      {
         get
         {
            // Only the first read pays for building the columns and the nested schemas they
            // reference.
            if (schema == null)
               FillSchema();
            return schema;
         }
      }

      private static void FillSchema()
      {
         ElredorDataColumnCollection columns = new ElredorDataColumnCollection("ManageExcelReport", "Dsrd", "null", ElredorView.Schema);
         // The field is set before any column is added, so a Schema read made during the fill
         // returns this same collection instead of starting a second fill.
         schema = columns;
         schema.ObjectType = typeof(Dsrd);
         schema.TableType = typeof(DsrdTable);
         schema.AggregateAttributeType = typeof(AggregateAttribute);
         schema.ArrayAttributeType = typeof(ArrayAttribute);
         schema.FormatString = @"";
         schema.TermPath = "ManageExcelReport.Dsrd";
         // Columns inherited from ElredorView come first; the offset is their count, so the typed
         // getters below index past them.
         attributeOffset = columns.Count;
         columns.Add("ReportResultId", ElredorAttributeType.Integer, "ManageExcelReport.Dsrd.ReportResultId", 1).Flags = ElredorColumnProperties.NotQueryable;
         columns.Add("DsodId", ElredorAttributeType.Integer, "ManageExcelReport.Dsrd.DsodId", 2).Flags = ElredorColumnProperties.NotQueryable;
         columns.Add("TemplateId", ElredorAttributeType.Text, "ManageExcelReport.Dsrd.TemplateId", 3).Flags = ElredorColumnProperties.NotQueryable;
         columns.Add("MinMaxSeparator", ElredorAttributeType.Text, "ManageExcelReport.Dsrd.MinMaxSeparator", 4).Flags = ElredorColumnProperties.NotQueryable;
         // Reading DsrdResultSet.Schema here fills that schema if it is still null, so building
         // Dsrd also builds every nested record schema it contains.
         columns.Add("ResultSets", ElredorAttributeType.Array, "ManageExcelReport.Dsrd.ResultSets").ContainedRecordMeta = DsrdResultSet.Schema;
         columns.Add("ParameterValues", ElredorAttributeType.Array, "ManageExcelReport.Dsrd.ParameterValues").ContainedRecordMeta = DsrdParameterValue.Schema;
         columns.Add("CsvValues", ElredorAttributeType.Array, "ManageExcelReport.Dsrd.CsvValues").ContainedRecordMeta = DsrdCsvValue.Schema;
         columns.Add("GlobalParameterValues", ElredorAttributeType.Array, "ManageExcelReport.Dsrd.GlobalParameterValues").ContainedRecordMeta = DsrdGpValue.Schema;
         columns.Add("XlrStructResponses", ElredorAttributeType.Array, "ManageExcelReport.Dsrd.XlrStructResponses").ContainedRecordMeta = XlrStructResponse.Schema;
      }
      public ElredorIntegerAttribute ReportResultId
      {
         // With k inherited columns, ReportResultId is column k; for k = 3 this reads index 3, and
         // XlrStructResponses reads index 11.
         get{ return (ElredorIntegerAttribute) this[attributeOffset + 0]; }
      }
      public ElredorIntegerAttribute DsodId
      {
         get{ return (ElredorIntegerAttribute) this[attributeOffset + 1]; }
      }
      public ElredorTextAttribute TemplateId
      {
         get{ return (ElredorTextAttribute) this[attributeOffset + 2]; }
      }
      public ElredorTextAttribute MinMaxSeparator
      {
         get{ return (ElredorTextAttribute) this[attributeOffset + 3]; }
      }
      /// <summary>
      /// Position 4 follows the four scalar columns. The cast expects the attribute built for this
      /// column to be DsrdResultSet's ArrayAttribute; otherwise it throws InvalidCastException.
      /// </summary>
      public DsrdResultSet.ArrayAttribute ResultSets
      {
         get{ return (DsrdResultSet.ArrayAttribute) this[attributeOffset + 4]; }
      }
      public DsrdParameterValue.ArrayAttribute ParameterValues
      {
         get{ return (DsrdParameterValue.ArrayAttribute) this[attributeOffset + 5]; }
      }
      public DsrdCsvValue.ArrayAttribute CsvValues
      {
         get{ return (DsrdCsvValue.ArrayAttribute) this[attributeOffset + 6]; }
      }
      public DsrdGpValue.ArrayAttribute GlobalParameterValues
      {
         get{ return (DsrdGpValue.ArrayAttribute) this[attributeOffset + 7]; }
      }
      public XlrStructResponse.ArrayAttribute XlrStructResponses
      {
         get{ return (XlrStructResponse.ArrayAttribute) this[attributeOffset + 8]; }
      }
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column) {}
         /// <summary>
         ///Access method for the <c>Aggregate</c> property.
         /// </summary>
         public Dsrd Aggregate
         {
            // A null value passes through the cast; a stored record of another type throws
            // InvalidCastException.
            get {return (Dsrd) this.GetValue();}
            set {this.SetValue(value);}
         }
      }
      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base(column) {}
         public DsrdTable Table
         {
            get {return (DsrdTable) this.GetValue();}
         }
      }
   }
}
