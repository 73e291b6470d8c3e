/*
 * Declares the service contract for plant class relations. It covers fetching, populating,
 * preparing, saving, querying with condition and options, bulk import with a log table, and a
 * parameterless call that returns one string.
 */
using Weltador.Elredor.Data;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Provides additional services specific to PlantDesignManagement metadata.
   /// </summary>
   public interface IPlantClassRelationManagement
   {
      /// <summary>
      /// Populates and returns PlantClassRelation.
      /// </summary>
      PlantClassRelation GetPlantClassRelation(PlantClassRelation plantClassRelation);
      /// <summary>
      /// The relation table and the log table are ref, so either may be replaced during the import.
      /// </summary>
      void ImportPlantClassRelations(ref PlantClassRelationTable plantClassRelations, ref LogTable logs);
      PlantClassRelation PopulatePlantClassRelation(PlantClassRelation plantClassRelation);
      void PreparePlantClassRelation(ref PlantClassRelation plantClassRelation);
      PlantClassRelationTable QueryPlantClassRelation(PlantClassRelation condition, ElredorQueryOptions options);
      void QueryPlantClassRelation(PlantClassRelation condition, ElredorQueryOptions options, PlantClassRelationTable destination);
      void SavePlantClassRelation(ref PlantClassRelation plantClassRelation);
      /// <summary>
      /// This takes no input and returns a single string, so any structure in that list is up to
      /// the caller to parse.
      /// </summary>
      string GetStaticRelationList();
   }
}
