/*
 * Declares the contract for technical group definitions: get, populate, prepare and save of one
 * record, a bulk import that reports through a log table, and a query either returning a new table
 * or filling one the caller supplies.
 */
using Weltador.Elredor.Data;

namespace Weltador.Application.PlantDesignManagement
{
   public interface IPlantTechnicalGroupManagement
   {
      PlantTechnicalGroupDefinition GetTechnicalGroup( PlantTechnicalGroupDefinition plantTechnicalGroup );

      void ImportTechnicalGroupDefinitions( ref PlantTechnicalGroupDefinitionTable technicalGrpDefns, 
                                            ref LogTable logs );

      PlantTechnicalGroupDefinition PopulateTechnicalGroup( PlantTechnicalGroupDefinition plantTechnicalGroup );

      void PrepareTechnicalGroup( ref PlantTechnicalGroupDefinition plantTechnicalGroup );

      PlantTechnicalGroupDefinitionTable QueryTechnicalGroup( PlantTechnicalGroupDefinition condition, ElredorQueryOptions options );

      void QueryTechnicalGroup( PlantTechnicalGroupDefinition condition, ElredorQueryOptions options, PlantTechnicalGroupDefinitionTable destination );

      void SaveTechnicalGroup( ref PlantTechnicalGroupDefinition plantTechnicalGroup );
   }
}
