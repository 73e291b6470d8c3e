/*
 * Declares the contract for technical attribute definitions: get, populate, prepare and save of
 * one record, a bulk import that writes to a log table, and a query in two overloads, one
 * returning a new table and one filling the destination passed in.
 */
using Weltador.Elredor.Data;
using Weltador.Application.PlantDesignManagement;

namespace Weltador.Application.PlantDesignManagement
{
   public interface IPlantTechnicalAttributeDefinitionManagement
   {
      PlantTechnicalAttributeDefinition GetTechnicalAttribStd( PlantTechnicalAttributeDefinition plantTechnicalAttributeDefinition );

      /// <summary>
      /// Both tables are ref, so the caller's variables may point at new tables after the call.
      /// </summary>
      void ImportTechnicalAttributeDefinition( ref PlantTechnicalAttributeDefinitionTable technicalAttrDefns, 
                                               ref LogTable logs );

      PlantTechnicalAttributeDefinition PopulateTechnicalAttribStd( PlantTechnicalAttributeDefinition plantTechnicalAttributeDefinition );

      void PrepareTechnicalAttribStd( ref PlantTechnicalAttributeDefinition plantTechnicalAttributeDefinition );

      PlantTechnicalAttributeDefinitionTable QueryTechnicalAttribStd( PlantTechnicalAttributeDefinition condition, ElredorQueryOptions options );

      void QueryTechnicalAttribStd( PlantTechnicalAttributeDefinition condition, ElredorQueryOptions options, PlantTechnicalAttributeDefinitionTable destination );

      void SaveTechnicalAttribStd( ref PlantTechnicalAttributeDefinition plantTechnicalAttributeDefinition );
   }
}
