/*
 * Declares the contract for plant standards: get, populate, prepare and save of one record, plus
 * list and query, each in an overload that returns a new table and one that fills a
 * caller-supplied destination.
 */
using Weltador.Elredor.Data;
using Weltador.Application.PlantDesignManagement;

namespace Weltador.Application.PlantDesignManagement
{
   public interface IPlantStandardManagement
   {
      PlantStandard GetPlantStandard( PlantStandard plantStandard );

      PlantStandardTable ListPlantStandard( PlantStandard condition, ElredorQueryOptions options );

      void ListPlantStandard( PlantStandard condition, ElredorQueryOptions options, PlantStandardTable destination );

      PlantStandard PopulatePlantStandard( PlantStandard plantStandard );

      void PreparePlantStandard( ref PlantStandard plantStandard );

      PlantStandardTable QueryPlantStandard( PlantStandard condition, ElredorQueryOptions options );

      void QueryPlantStandard( PlantStandard condition, ElredorQueryOptions options, PlantStandardTable destination );

      void SavePlantStandard( ref PlantStandard plantStandard );
   }
}
