using System;
using System.IO;

using Weltador.Elredor.Buffer;

namespace Weltador.Elredor.Data
{
   public class ElredorAggregateAttribute : ElredorAttribute
   {
      // ---------------------------------------------------------------------
      // -----                         Constructors                      -----
      // ---------------------------------------------------------------------
      public ElredorAggregateAttribute()
         : base()
      {
      }

      /// <summary>
      /// Starts with an empty row of the given type name, so the attribute holds a value from the
      /// start instead of being unset.
      /// </summary>
      public ElredorAggregateAttribute(String type)
         : this()
      {
         SetValue(new ElredorDataRow(type));
      }

      public ElredorAggregateAttribute(ElredorDataColumn column)
         : this()
      {
         // Only the column is recorded here; the value stays unset until a row is assigned.
         SetColumn(column);
      }

      public ElredorAggregateAttribute(ElredorDataRow initialValue)
         : this()
      {
         SetValue(initialValue);
      }

      /// <summary>
      /// Chains through the column constructor first, so the column is in place before the initial
      /// row is set.
      /// </summary>
      public ElredorAggregateAttribute(ElredorDataColumn column, ElredorDataRow initialValue)
         : this(column)
      {
         SetValue(initialValue);
      }

      // ---------------------------------------------------------------------
      // -----                       Private methods                     -----
      // ---------------------------------------------------------------------
      private static ElredorDataRow CreateInternalValue(ElredorDataColumn column)
      {
         // Picks how to build a fresh row for reading. No metadata gives a plain row, and metadata
         // without an ObjectType gives a row bound to that metadata. Otherwise the ObjectType is
         // created through its public parameterless constructor, which must exist and produce an
         // ElredorDataRow for the cast to succeed.
         if (column.ContainedRecordMeta == null)
            return new ElredorDataRow();

         if (column.ContainedRecordMeta.ObjectType == null)
            return new ElredorDataRow(column.ContainedRecordMeta);

         else
            return (ElredorDataRow)column.ContainedRecordMeta.ObjectType.GetConstructor(Type.EmptyTypes).Invoke(new object[] { });
      }

      // ---------------------------------------------------------------------
      // -----                         Public methods                    -----
      // ---------------------------------------------------------------------
      public ElredorDataRow GetValue()
      {
         // Null is the fallback, so an unset attribute returns null rather than an empty row.
         return (ElredorDataRow)GetInternalValue(null);
      }

      public void SetValue(ElredorDataRow newValue)
      {
         SetInternalValue(newValue, true);
      }

      /// <summary>
      /// <see cref="Weltador.Elredor.Data.ElredorAttribute.GetAttributeType()"/>
      /// </summary>
      public override ElredorAttributeType GetAttributeType()
      {
         return ElredorAttributeType.Aggregate;
      }

      /// <summary>
      /// <see cref="Weltador.Elredor.Data.ElredorAttribute.GetValueType()"/>
      /// </summary>
      public override System.Type GetValueType()
      {
         return typeof(ElredorDataRow);
      }
      // ---------------------------------------------------------------------
      // -----                       Public Static methods               -----
      // ---------------------------------------------------------------------
      internal static void WriteValue(BinaryWriter writer, Object value)
      {
         // Opening delimiter. ReadValue matches it before parsing and matches the closing one
         // after, so both sides must write and expect the same pair.
         writer.Write('\u001B');
         ((ElredorDataRow)value).InternalWrite(writer);
         writer.Write('\u001A');
      }

      internal static void ReadValue(ElredorTokenReader tr, ElredorDataColumn column, ref Object value)
      {
         tr.MatchDelimiter('\u001B');
         // A row passed in by reference is filled in place; a new one is built from the column
         // metadata only when none was given.
         if (value == null)
         {
            value = CreateInternalValue(column);
         }
         ElredorDataRow row = (ElredorDataRow)value;
         // The row reads against its own Columns, so the row's column set decides which attributes
         // are parsed.
         row.Read(tr, row.Columns, false);
         tr.MatchDelimiter('\u001A');
      }

      /// <summary>
      /// <see cref="Weltador.Elredor.Data.ElredorAttribute.ToString()"/>
      /// </summary>
      public override String ToString()
      {
         // A set value is shown by its row's type name, not by its content.
         if (IsNull)
            return "";
         else
            return GetValue().Columns.Type;
      }

      // ---------------------------------------------------------------------
      // -----                    Internal methods                       -----
      // ---------------------------------------------------------------------

      /**
       * Returns an attribute containing all the record changes of this attribute.
       *
       * 1) Inserted records will have same status
       * 3) Modified/unchanged records will have the status unchanged
       * 3) Records marked as deleted with onlyDirty==false will have the status deleted
       * 4) Records marked as deleted with onlyDirty==true will have the status unchanged and all their content as "orinal" content. 
       */
      internal ElredorAggregateAttribute GetChanges()
      {
         // A null row still yields an attribute tied to the same column, only without a value.
         ElredorDataRow row = GetValue();
         if (row == null)
            return new ElredorAggregateAttribute(Column);
         return new ElredorAggregateAttribute(Column, GetValue().GetChanges());
      }

   }
}
