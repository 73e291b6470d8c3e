/*
 * Produces the multipart section for an uploaded file: a UTF-8 header naming the field and file,
 * followed by the file's bytes. The constructor measures the file, so Length is known before
 * anything is sent. Write then copies the file in chunks whose size may come from the registry.
 * MultipartPostRequest sums Length into Content-Length, so the file must still have the measured
 * size when Write runs.
 */
using Weltador.Elredor.Core;
using Microsoft.Win32;
using System;
using System.IO;
using System.Security.Permissions;
using System.Text;

namespace Weltador.Application.Docman.FileManagement
{
   internal class FilePart : IPart
   {
      private static string LINE_BREAK = "\r\n";
      /// <summary>
      /// Default chunk size, used when the registry holds no FileTransferChunkSize value.
      /// </summary>
      private const long CHUNK_SIZE = 1048576L; // Buffer size 1MB
      private const string KEYNAME = "HKEY_CURRENT_USER\\Software\\WELTADOR\\Document Management\\Settings";
      private FileField fileField;
      private byte[] content;
      private long fileLength;
      /// <summary>
      /// Once a valid registry value is read, it replaces the default for every later Write on this
      /// instance.
      /// </summary>
      private long chunkSizeFromRegistry = CHUNK_SIZE;
      

      public FilePart(FileField fileField)
      {
         this.fileField = fileField;

         string fileNameTemp = fileField.FieldValue;
         // Keeps only the text after the last backslash, e.g. "C:\docs\a.pdf" becomes "a.pdf".
         // With no backslash, LastIndexOf gives -1 and the whole string is kept.
         fileNameTemp = ElredorUrlParameter.UrlEncode(fileNameTemp.Substring(fileNameTemp.LastIndexOf('\\') + 1, fileNameTemp.Length - fileNameTemp.LastIndexOf('\\') - 1));

         this.content = Encoding.UTF8.GetBytes("Content-Disposition: form-data; name=\"" + fileField.FieldName + "\"; filename=\"" + fileNameTemp + "\"" + LINE_BREAK +
            "Content-Type: application/octet-stream" + LINE_BREAK + LINE_BREAK);
         // Opening the file here makes a missing or unreadable file fail while the part list is
         // built, before any request bytes are written.
         using (var fileTemp = File.Open(fileField.FieldValue, FileMode.Open, FileAccess.Read))
         {
            this.fileLength = fileTemp.Length;
         }
      }

      public long Length
      {
         get
         {
            // Header bytes plus the file size measured at construction.
            return content.Length + fileLength;
         }
      }

      public void Write(Stream stream)
      {
         stream.Write(content, 0, content.Length);

         using (FileStream file = new FileStream(fileField.FieldValue, FileMode.Open, FileAccess.Read))
         {

            // Registry.GetValue returns null when the key or value is absent, which keeps the
            // current chunk size.
            string chunkSizeInStr = (string)Registry.GetValue(KEYNAME, "FileTransferChunkSize", null);
            if (null != chunkSizeInStr)
            {
               int checkParse;
               if (int.TryParse(chunkSizeInStr, out checkParse))
               {
                  var checkSize = Convert.ToInt64(chunkSizeInStr);
                  // Accepts 1024 bytes up to 10 MB; a value outside this range, or one that is not
                  // an int, throws, so Write sends no file bytes after the header.
                  if (checkSize >= 1024 && checkSize <= 10485760) // max 10MB
                  {
                     chunkSizeFromRegistry = checkSize;
                  }
                  else
                  {
                     throw new Exception("FilePartError");
                  }
               }
               else
               {
                  throw new Exception("FilePartError");
               }
            }

            // Capped at the file length; for an empty file the buffer has length 0, the first Read
            // returns 0, and the loop writes nothing.
            byte[] buffer = new byte[Math.Min(chunkSizeFromRegistry, file.Length)];
            int readBytes = 0;
            long offset = 0;

            while ((readBytes = file.Read(buffer, 0, buffer.Length)) != 0)
            {
               stream.Write(buffer, 0, readBytes);
               offset += readBytes;

               // Repositions the file at the count of bytes already written before the next read.
               file.Seek(offset, SeekOrigin.Begin);
               Array.Clear(buffer, 0, buffer.Length);
            }
         }

      }
   }
}
