/*
 * Declares the contract for technical class definitions: get, populate, prepare and save of one
 * record, a bulk import that reports through a log table, and a query that either returns a new
 * table or fills a caller-supplied one.
 */
using Weltador.Elredor.Data;

namespace Weltador.Application.PlantDesignManagement
{
   public interface IPlantTechnicalClassDefinitionManagement
   {
      PlantTechnicalClass GetTechnicalClass( PlantTechnicalClass plantTechnicalClass );

      void ImportTechnicalClasses( ref PlantTechnicalClassTable technicalClasses, 
                                   ref LogTable logs );

      PlantTechnicalClass PopulateTechnicalClass( PlantTechnicalClass plantTechnicalClass );

      void PrepareTechnicalClass( ref PlantTechnicalClass plantTechnicalClass );

      PlantTechnicalClassTable QueryTechnicalClass( PlantTechnicalClass condition, ElredorQueryOptions options );

      void QueryTechnicalClass( PlantTechnicalClass condition, ElredorQueryOptions options, PlantTechnicalClassTable destination );

      void SaveTechnicalClass( ref PlantTechnicalClass plantTechnicalClass );
   }
}
