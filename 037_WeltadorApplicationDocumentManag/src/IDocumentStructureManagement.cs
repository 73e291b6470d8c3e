/*
 * Declares the contract for parent–child document structure records. It follows the same get,
 * populate, prepare, query and save pattern as the other document interfaces.
 */
using Weltador.Elredor.Data;

namespace Weltador.Application.DocumentManagement
{
    public interface IDocumentStructureManagement
    {
       
        DocumentStructure GetDocStructure(DocumentStructure documentStructure);

        /// <summary>
        /// All four tables are passed by ref, so the structure, sub-issue, super-issue and log
        /// tables may each be replaced.
        /// </summary>
        void ImportDocStructures(ref DocumentStructureTable docStructures, ref DocumentIssueTable subDocIssues, ref DocumentIssueTable superDocIssues, ref DocLogTable logs);

        DocumentStructure PopulateDocStructure(DocumentStructure documentStructure);

        void PrepareDocStructure(ref DocumentStructure documentStructure);

      
        DocumentStructureTable QueryDocStructure(DocumentStructure condition, ElredorQueryOptions options);

        void QueryDocStructure(DocumentStructure condition, ElredorQueryOptions options, DocumentStructureTable destination);

       

     
        void SaveDocStructure(ref DocumentStructure documentStructure);
       

    }
}
