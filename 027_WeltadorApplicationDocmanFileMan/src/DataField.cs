/*
 * Holds one form name/value pair; DataPart turns it into a multipart text section, and PostRequest
 * turns it into a url-encoded name=value pair.
 */
namespace Weltador.Application.Docman.FileManagement
{
   internal class DataField : IFormField
   {
      private string fieldName;
      private string fieldValue;

      public DataField(string fieldName, string fieldValue)
      {
         this.fieldName = fieldName;
         this.fieldValue = fieldValue;
      }

      public string FieldName
      {
         get
         {
            return fieldName;
         }
      }

      public string FieldValue
      {
         get
         {
            return fieldValue;
         }
      }
   }
}
