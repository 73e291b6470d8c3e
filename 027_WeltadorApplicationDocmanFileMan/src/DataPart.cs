/*
 * Prebuilds one multipart text section as UTF-8: a Content-Disposition line naming the field, an
 * empty line, then the raw value. Length counts encoded bytes, not characters, so it matches
 * exactly what Write sends.
 */
using System.Text;

namespace Weltador.Application.Docman.FileManagement
{
   internal class DataPart : IPart
   {
      private static string LINE_BREAK = "\r\n";

      private byte[] content;

      public DataPart(DataField dataField)
      {
         this.content = Encoding.UTF8.GetBytes("Content-Disposition: form-data; name=\"" + dataField.FieldName + "\"" + LINE_BREAK + LINE_BREAK + dataField.FieldValue);
      }

      public long Length
      {
         get
         {
            return content.Length;
         }
      }

      public void Write(System.IO.Stream stream)
      {
         stream.Write(content, 0, content.Length);
      }
   }
}
