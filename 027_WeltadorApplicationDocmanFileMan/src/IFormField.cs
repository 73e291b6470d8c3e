/*
 * Name and value that each Request subclass sends for an added field.
 */
namespace Weltador.Application.Docman.FileManagement
{
   internal interface IFormField
   {
      string FieldName { get;}
      string FieldValue { get;}
   }
}
