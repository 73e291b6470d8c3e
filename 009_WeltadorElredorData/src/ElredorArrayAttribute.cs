/*
 * Wraps an ElredorDataTable as an attribute and serializes it by handing off to the table's own
 * Write and Read. Unlike the aggregate attribute, GetValue does not return null. On first access
 * an unset value is created from the column's contained record metadata and stored with false
 * instead of the true that SetValue passes. ClearDirty, ToString and GetChanges all go through
 * GetValue, so each may create that empty table as a side effect.
 */
using System;
using System.IO;

using Weltador.Elredor.Buffer;

namespace Weltador.Elredor.Data
{
   /// <summary>
   /// Contains a ElredorDataTable.
   /// </summary>
   public class ElredorArrayAttribute : ElredorAttribute
   {
      #region Constructors

      /// <summary>
      /// Only the column is recorded; the table itself is built later by GetValue.
      /// </summary>
      public ElredorArrayAttribute(ElredorDataColumn column)
         : base()
      {
         SetColumn(column);
      }

      public ElredorArrayAttribute(ElredorDataTable initialValue)
         : base()
      {
         SetValue(initialValue);
      }

      public ElredorArrayAttribute(String type)
         : base()
      {
         SetValue(new ElredorDataTable(type));
      }
      #endregion

      // ---------------------------------------------------------------------
      // -----                       Internal methods                    -----
      // ---------------------------------------------------------------------
      internal static ElredorDataTable CreateInternalValue(ElredorDataColumn column)
      {
         // Without metadata an untyped table is returned; otherwise the metadata creates a table
         // matching its record layout.
         if (column.ContainedRecordMeta == null)
            return new ElredorDataTable();

         return column.ContainedRecordMeta.CreateTable();
      }
      // ---------------------------------------------------------------------
      // -----                         Public methods                    -----
      // ---------------------------------------------------------------------
      public ElredorDataTable GetValue()
      {
         // Lazy creation: a null stored value is replaced by a fresh table built from Column, and
         // later calls return that same instance.
         ElredorDataTable value = (ElredorDataTable)GetInternalValue(null);
         if (value == null)
         {
            value = CreateInternalValue(Column);
            SetInternalValue(value, false);
         }
         return value;
      }

      public void SetValue(ElredorDataTable newValue)
      {
         SetInternalValue(newValue, true);
      }

      /// <summary>
      /// <see cref="Weltador.Elredor.Data.ElredorAttribute.GetAttributeType()"/>
      /// </summary>
      public override ElredorAttributeType GetAttributeType()
      {
         return ElredorAttributeType.Array;
      }

      /// <summary>
      /// <see cref="Weltador.Elredor.Data.ElredorAttribute.GetValueType()"/>
      /// </summary>
      public override System.Type GetValueType()
      {
         return typeof(ElredorDataTable);
      }
      // ---------------------------------------------------------------------
      // -----                       Public Static methods               -----
      // ---------------------------------------------------------------------
      internal static void WriteValue(BinaryWriter writer, Object value)
      {
         ((ElredorDataTable)value).Write(writer);
      }

      internal static void ReadValue(ElredorTokenReader tr, ElredorDataColumn column, ref Object value)
      {
         // A table passed in by the caller is read into in place; a new one is made only when none
         // was passed.
         if (value == null)
         {
            value = CreateInternalValue(column);
         }
         ElredorDataTable v = (ElredorDataTable)value;
         v.Read(tr, column);
         tr.Advance();
      }

      /// <summary>
      /// <see cref="Weltador.Elredor.Data.ElredorAttribute.ClearDirty()"/>
      ///
      /// Also clears dirty on all records in the ElredorDataTable.
      /// </summary>
      public override void ClearDirty()
      {
         base.ClearDirty();
         // The table is asked to clear its records only when a value is present and the table
         // itself reports dirty.
         if (!IsNull && GetValue().Dirty)
         {
            GetValue().ClearDirty();
         }
      }

      /// <summary>
      /// <see cref="Weltador.Elredor.Data.ElredorAttribute.ToString()"/>
      /// </summary>
      public override String ToString()
      {
         // Goes through GetValue, so an unset attribute reports the type name of a newly created
         // table.
         return GetValue().Columns.Type;
      }

      // ---------------------------------------------------------------------
      // -----                    Internal methods                       -----
      // ---------------------------------------------------------------------

      /**
       * Returns an attribute containing all the record changes of this attribute.
       *
       * 1) Inserted records will have same status
       * 3) Modified records will have the status modified
       * 3) Records marked as deleted with onlyDirty==false will have the status deleted
       * 4) Records marked as deleted with onlyDirty==true will have the status deleted and all their content as "orinal" content.
       */
      internal ElredorArrayAttribute GetChanges()
      {
         // The table's GetChanges is called with true, and the resulting table is placed in a new
         // attribute that shares this attribute's column.
         ElredorDataTable t = GetValue().GetChanges(true);

         ElredorArrayAttribute attr = new ElredorArrayAttribute(Column);
         attr.SetValue(t);
         return attr;
      }
   }
}
