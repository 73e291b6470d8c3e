/*
 * Names a local file to upload; its field name is always "file", and its value is the path that
 * FilePart opens and streams.
 */
namespace Weltador.Application.Docman.FileManagement
{
   internal class FileField : IFormField
   {
      private string fileName;

      public FileField(string fileName)
      {
         this.fileName = fileName;
      }

      public string FieldName
      {
         get
         {
            return "file";
         }
      }

      public string FieldValue
      {
         get
         {
            return fileName;
         }
      }
   }
}
