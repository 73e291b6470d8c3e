/*
 * Packages a record tree node for drag-and-drop. The constructor writes the node's row to a
 * temporary ".rec" file and offers that path under the FileDrop format. It also offers the node
 * data object itself, keyed by its type's full name, so GetData(Type) can return it to an
 * in-process drop target. If naming or saving the file throws, the exception is swallowed and only
 * the type-name format is present. The object cannot be changed after construction, because every
 * SetData overload throws NotSupportedException.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;

using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms
{
   internal class DragDataObject : IDataObject
   {
      private Hashtable formats = new Hashtable();

      public DragDataObject(ElredorRecordTreeNodeData nodeData)
      {
         try
         {
            // For a row whose column type is "Customer", the path becomes the temp folder plus
            // "Customer.rec".
            string fileName = Path.Combine(Path.GetTempPath(), GetFileName(nodeData.Row) + ".rec");
            this.SaveRow(nodeData.Row, fileName);
            formats.Add(DataFormats.FileDrop, new string[] { fileName });
         }
         catch {}

         // The key is the runtime type's full name, which is the same string GetData(Type) and
         // GetDataPresent(Type) look up through format.FullName.
         formats.Add(nodeData.GetType().FullName, nodeData);
      }

      private string GetFileName(ElredorDataRow row)
      {
         string fileName = null;

         try
         {
            switch (row.Columns.Type)
            {
               case "ELREDOR_QUERY_CONDITION":
                  // Query-condition rows are named after the record type held in their CONDITION
                  // column, with "QueryCondition" appended.
                  fileName = row.Columns["CONDITION"].ContainedRecordMeta.Type + "QueryCondition";
                  break;

               case "ParameterList":
                  // The second ';'-separated field of the tag is used, so a tag of "a;b" gives
                  // "b". A tag without ';' throws on the index, and the catch below falls back to
                  // the column type.
                  fileName = ((string)row.Columns.Tag).Split(';')[1];
                  break;

               default:
                  fileName = row.Columns.Type;
                  break;
            }            
         }
         catch
         {
            fileName = row.Columns.Type;
         }
         return fileName;
      }

      private void SaveRow(ElredorDataRow row, string file)
      {
         // The row is wrapped in a new record that carries a Tag and the row itself as an
         // aggregate attribute, and that wrapper is what gets saved.
         ElredorDataRow rec = new ElredorDataRow("RowDescriptorRecordType");

         // changing default tag if 'ELREDOR_QUERY_CONDITION'
         if (row.Columns.Type == "ELREDOR_QUERY_CONDITION")
         {
            // For query conditions, the saved tag comes from the record metadata inside CONDITION
            // rather than from the row's own tag.
            rec.Add("Tag", new ElredorAlphaAttribute((string)row.Columns["CONDITION"].ContainedRecordMeta.Tag));
         }
         else
         {
            rec.Add("Tag", new ElredorAlphaAttribute((string)row.Columns.Tag));
         }

         rec.Add("Row", new ElredorAggregateAttribute(row));
         rec.SaveToFile(file);
      }
      #region IDataObject Members

      bool IDataObject.GetDataPresent(Type format)
      {
         return ((IDataObject)this).GetDataPresent(format.FullName);
      }

      bool IDataObject.GetDataPresent(string format)
      {
         return formats.ContainsKey(format);
      }

      bool IDataObject.GetDataPresent(string format, bool autoConvert)
      {
         return ((IDataObject)this).GetDataPresent(format);
      }

      object IDataObject.GetData(Type format)
      {
         return ((IDataObject)this).GetData(format.FullName);
      }

      object IDataObject.GetData(string format)
      {
         Console.WriteLine("GetData " + format);
         if (formats.ContainsKey(format))
         {
            return formats[format];
         }
         return null;
      }

      object IDataObject.GetData(string format, bool autoConvert)
      {
         return ((IDataObject)this).GetData(format);
      }

      string[] IDataObject.GetFormats()
      {
         // Only "FileDrop" is listed. The type-name format can still be fetched, but only by
         // asking for it by name.
         return new string[] { "FileDrop" };
      }

      string[] IDataObject.GetFormats(bool autoConvert)
      {
         return new string[] { "FileDrop" };
      }

      void IDataObject.SetData(object data)
      {
         throw new NotSupportedException();
      }

      void IDataObject.SetData(Type format, object data)
      {
         throw new NotSupportedException();
      }

      void IDataObject.SetData(string format, object data)
      {
         throw new NotSupportedException();
      }

      void IDataObject.SetData(string format, bool autoConvert, object data)
      {
         throw new NotSupportedException();
      }

      #endregion
   }
}
