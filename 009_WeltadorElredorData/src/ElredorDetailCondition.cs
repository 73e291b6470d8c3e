/*
 * Represents a detail condition that is written as a buffer of three named items in a fixed order:
 * the array column name and the category as Alpha text, and then the detail row as an aggregate.
 * Read consumes the same items in the same order and throws if a name does not match. Clone copies
 * the detail row, so the copy can be changed without affecting the original.
 */
using System;
using System.IO;
using Weltador.Elredor.Buffer;

namespace Weltador.Elredor.Data
{
   /// <summary>
   /// Condition on the rows of an array column: a detail row (itself carrying a condition) must
   /// exist, or must not exist, among them (see ElredorDetailQueryCategory).
   /// </summary>
   public class ElredorDetailCondition : ElredorCondition
   {
      /// <summary>
      /// These item names appear on the wire, so WriteItems and Read must keep the same names and
      /// order.
      /// </summary>
      private const string condition_name = "NAME",
                           condition_category = "CATEGORY",
                           condition_detail = "DETAIL";

      internal const string ConditionDetail = "__DETAIL";

      private string columnMarshalName;
      private ElredorDataRow detail;
      private ElredorDetailQueryCategory category;

      /// <summary>
      /// Read and Clone use this to fill the fields directly, without needing a column.
      /// </summary>
      private ElredorDetailCondition()
      {
      }

      public ElredorDetailCondition(ElredorDataColumn column, ElredorDataRow detail, ElredorDetailQueryCategory category)
      {
         // The column name is stored in its upper-case marshal form, so it can differ in case from
         // column.Name.
         this.columnMarshalName = ElredorDataColumn.ToUpperCaseName(column.Name);
         this.detail = detail;
         this.category = category;
      }

      /// <summary>
      /// Name of the array column, as marshalled.
      /// </summary>
      public string ColumnMarshalName
      {
         get { return columnMarshalName; }
      }

      public ElredorDataRow Detail
      {
         get { return detail; }
      }

      public ElredorDetailQueryCategory Category
      {
         get { return category; }
      }

      internal override string BufferType
      {
         get { return ConditionDetail; }
      }

      /// <summary>
      /// Items: NAME (the column), CATEGORY (the category name) and DETAIL (the detail row, as an
      /// aggregate value).
      /// </summary>
      internal override void WriteItems(BinaryWriter writer)
      {
         writer.Write(ElredorBuffer.NameMarker);
         writer.Write(condition_name);
         writer.Write(ElredorBuffer.TypeMarker);
         writer.Write(ElredorDataColumn.GetTypeMarker(ElredorAttributeType.Alpha));
         writer.Write(ElredorBuffer.ValueMarker);
         ElredorAlphaAttribute.WriteValue(writer, columnMarshalName);

         writer.Write(ElredorBuffer.NameMarker);
         writer.Write(condition_category);
         writer.Write(ElredorBuffer.TypeMarker);
         writer.Write(ElredorDataColumn.GetTypeMarker(ElredorAttributeType.Alpha));
         writer.Write(ElredorBuffer.ValueMarker);
         // The category travels as its enum member name. Read parses it back ignoring case, so
         // renaming a member breaks reading text that uses the old name.
         ElredorAlphaAttribute.WriteValue(writer, category.ToString());

         writer.Write(ElredorBuffer.NameMarker);
         writer.Write(condition_detail);
         writer.Write(ElredorBuffer.TypeMarker);
         // Unlike the two Alpha items, no ValueMarker follows the type marker here, and the
         // aggregate is written directly after it.
         writer.Write(ElredorDataColumn.GetTypeMarker(ElredorAttributeType.Aggregate));
         ElredorAggregateAttribute.WriteValue(writer, detail);
      }

      /// <summary>
      /// Reads the items that WriteItems writes; the reader stands after the buffer type.
      /// </summary>
      internal static new ElredorDetailCondition Read(ElredorTokenReader tr)
      {
         ElredorDetailCondition dc = new ElredorDetailCondition();

         // A status marker ahead of the buffer is optional and is skipped when present.
         if (tr.Delimiter == ElredorBuffer.StatusMarker)
            tr.Advance();

         tr.MatchDelimiter(ElredorBuffer.BeginBufferMarker);
         dc.columnMarshalName = ReadAlphaAttribute(condition_name, tr);
         dc.category = (ElredorDetailQueryCategory)Enum.Parse(typeof(ElredorDetailQueryCategory), ReadAlphaAttribute(condition_category, tr), true);

         // The aggregate item is checked by hand because it has no value marker. A wrong name
         // throws an ElredorSystemException that names both the expected and the found item.
         tr.CheckDelimiter(ElredorBuffer.NameMarker);
         string name = tr.GetToken();
         if (name != condition_detail)
            throw new ElredorSystemException("Failed to read detail condition, expected " + condition_detail + ", found " + name);
         tr.CheckDelimiter(ElredorBuffer.TypeMarker);
         tr.Advance();
         // A fresh row is passed by reference for ReadValue to fill or replace, and the result is
         // cast back to a row.
         object detail = new ElredorDataRow();
         ElredorAggregateAttribute.ReadValue(tr, null, ref detail);
         dc.detail = (ElredorDataRow)detail;

         tr.MatchDelimiter(ElredorBuffer.EndBufferMarker);
         return dc;
      }

      public override object Clone()
      {
         // The detail row must not be null here, because it is cloned; the name and the category
         // are copied as values.
         return new ElredorDetailCondition { columnMarshalName = columnMarshalName, detail = detail.Clone(), category = category };
      }
   }
}
