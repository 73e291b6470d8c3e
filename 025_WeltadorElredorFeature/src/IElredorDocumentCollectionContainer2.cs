/*
 * Declares a standalone contract that exposes only the count of selected documents.
 */
namespace Weltador.Elredor.Feature
{
   public interface IElredorDocumentCollectionContainer2
   {
        int SelectedDocumentsCount { get; }
   }
}
